<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html"/>
  <xsl:template match="/results">
    <html>
      <head><title>Intercontract Spread Credit Details</title></head>
      <body>
        <img src="logo.jpg"/>
        <h1>Intercontract Spread Credit Details</h1>
        <p>Business date: <xsl:value-of select="@businessDate"/></p>
        <table border="1">
          <tr><th>Account</th><th>Contract A</th><th>Contract B</th><th>Delta A</th><th>Delta B</th><th>Rate</th><th>Credit</th></tr>
          <xsl:for-each select="marginGroup/intercontractCredit">
            <tr><td><xsl:value-of select="../@account"/></td><td><xsl:value-of select="@contractA"/></td><td><xsl:value-of select="@contractB"/></td><td><xsl:value-of select="@deltaA"/></td><td><xsl:value-of select="@deltaB"/></td><td><xsl:value-of select="@rate"/></td><td><xsl:value-of select="@credit"/></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
