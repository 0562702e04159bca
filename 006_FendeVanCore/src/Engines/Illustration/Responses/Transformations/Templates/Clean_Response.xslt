<?xml version="1.0" encoding="utf-8"?>
<!-- Cleans a calculation reply before it is read into the calculation results (setting
     illustrationServer:CleanUpXmlResponse): the same elements, attributes and text, without their
     namespaces (the reply's xsi/xsd declarations), comments, processing instructions or the
     whitespace between elements. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="no" />

  <xsl:template match="*">
    <xsl:element name="{local-name()}">
      <xsl:apply-templates select="@*|node()" />
    </xsl:element>
  </xsl:template>

  <xsl:template match="@*">
    <xsl:attribute name="{local-name()}">
      <xsl:value-of select="." />
    </xsl:attribute>
  </xsl:template>

  <xsl:template match="text()[normalize-space() = '']|comment()|processing-instruction()" />
</xsl:stylesheet>
