<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html"/>
  <xsl:template match="/results">
    <html>
      <head><title>Prompt Date Charge Details</title></head>
      <body>
        <img src="logo.jpg"/>
        <h1>Prompt Date Charge Details</h1>
        <p>Business date: <xsl:value-of select="@businessDate"/></p>
        <table border="1">
          <tr><th>Account</th><th>Contract</th><th>Earliest Expiry</th><th>Delta</th><th>Prompt Date Charge</th></tr>
          <xsl:for-each select="marginGroup/combinedContract">
            <tr><td><xsl:value-of select="../@account"/></td><td><xsl:value-of select="@contract"/></td><td><xsl:value-of select="expiryGroup[1]/@expiry"/></td><td><xsl:value-of select="expiryGroup[1]/@delta"/></td><td><xsl:value-of select="@promptDateCharge"/></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
