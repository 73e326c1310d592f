<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html"/>
  <xsl:template match="/results">
    <html>
      <head><title>Series Value Losses</title></head>
      <body>
        <img src="logo.jpg"/>
        <h1>Series Value Losses</h1>
        <p>Business date: <xsl:value-of select="@businessDate"/></p>
        <table border="1">
          <tr><th>Account</th><th>Contract</th><th>Expiry</th><th>Strike</th><th>Quantity</th><th>VL 1</th><th>VL 2</th><th>VL 3</th><th>VL 4</th><th>VL 5</th><th>VL 6</th><th>VL 7</th><th>VL 8</th><th>VL 9</th><th>VL 10</th><th>VL 11</th><th>VL 12</th><th>VL 13</th><th>VL 14</th><th>VL 15</th><th>VL 16</th></tr>
          <xsl:for-each select="marginGroup/combinedContract/series">
            <tr><td><xsl:value-of select="../../@account"/></td><td><xsl:value-of select="../@contract"/></td><td><xsl:value-of select="@expiry"/></td><td><xsl:value-of select="@strike"/></td><td><xsl:value-of select="@quantity"/></td><xsl:for-each select="valueLoss"><td><xsl:value-of select="@value"/></td></xsl:for-each></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
