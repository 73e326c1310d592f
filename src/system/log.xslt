<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html"/>
  <xsl:template match="/log">
    <html>
      <head><title>Log File</title></head>
      <body>
        <table>
          <tr><th>Time</th><th>Severity</th><th>Message</th></tr>
          <xsl:for-each select="entry">
            <tr><td><xsl:value-of select="@time"/></td><td><xsl:value-of select="@severity"/></td><td><xsl:value-of select="."/></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
