<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text"/>
  <xsl:template match="/results">
    <xsl:text>account,contract,expiry,strike,quantity,vl1,vl2,vl3,vl4,vl5,vl6,vl7,vl8,vl9,vl10,vl11,vl12,vl13,vl14,vl15,vl16&#10;</xsl:text>
    <xsl:for-each select="marginGroup/combinedContract/series">
      <xsl:value-of select="concat(../../@account, ',', ../@contract, ',', @expiry, ',', @strike, ',', @quantity)"/>
      <xsl:for-each select="valueLoss">
        <xsl:value-of select="concat(',', @value)"/>
      </xsl:for-each>
      <xsl:text>&#10;</xsl:text>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
