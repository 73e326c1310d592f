<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html"/>
  <xsl:template match="/results">
    <html>
      <head><title>Intermonth Spread Charge Details</title></head>
      <body>
        <img src="logo.jpg"/>
        <h1>Intermonth Spread Charge Details</h1>
        <p>Business date: <xsl:value-of select="@businessDate"/></p>
        <table border="1">
          <tr><th>Account</th><th>Contract</th><th>Spread Lots</th><th>Intermonth Charge</th></tr>
          <xsl:for-each select="marginGroup/combinedContract">
            <tr><td><xsl:value-of select="../@account"/></td><td><xsl:value-of select="@contract"/></td><td><xsl:value-of select="@spreadLots"/></td><td><xsl:value-of select="@intermonthCharge"/></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
