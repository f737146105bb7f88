<?xml version="1.0"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/cube">
    <dimensions cube="{@name}">
      <xsl:for-each select="dimension"><name><xsl:value-of select="."/></name></xsl:for-each>
    </dimensions>
  </xsl:template>
</xsl:stylesheet>
