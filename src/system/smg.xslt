<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html"/>
  <xsl:template match="/results">
    <html>
      <head><title>Summary By Margin Group</title></head>
      <body>
        <img src="logo.jpg"/>
        <h1>Summary By Margin Group</h1>
        <p>Business date: <xsl:value-of select="@businessDate"/></p>
        <table border="1">
          <tr><th>Account</th><th>Margin</th><th>Credit</th></tr>
          <xsl:for-each select="marginGroup">
            <tr><td><xsl:value-of select="@account"/></td><td><xsl:value-of select="@margin"/></td><td><xsl:value-of select="@credit"/></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
