<?xml version="1.0" encoding="utf-8"?>
<!-- Cleans the metadata XML (MetaData.xsd): copies it as it is, less whitespace-only text, comments and processing instructions. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:strip-space elements="*"/>
  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()"/></xsl:copy>
  </xsl:template>
  <xsl:template match="comment()|processing-instruction()" priority="1"/>
</xsl:stylesheet>
