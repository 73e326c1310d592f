<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html"/>
  <xsl:template match="/results">
    <html>
      <head><title>Expiry Group Delta Details</title></head>
      <body>
        <img src="logo.jpg"/>
        <h1>Expiry Group Delta Details</h1>
        <p>Business date: <xsl:value-of select="@businessDate"/></p>
        <table border="1">
          <tr><th>Account</th><th>Contract</th><th>Expiry</th><th>Delta</th></tr>
          <xsl:for-each select="marginGroup/combinedContract/expiryGroup">
            <tr><td><xsl:value-of select="../../@account"/></td><td><xsl:value-of select="../@contract"/></td><td><xsl:value-of select="@expiry"/></td><td><xsl:value-of select="@delta"/></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
