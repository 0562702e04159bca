<?xml version="1.0" encoding="utf-8"?>
<!-- The calculation reply as the report data carries it under TXLifeResponse (ReportDataProvider).
     The Quanedor calculation answers in one form only (its Illustration reply), so the reply is
     copied as it stands. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="no" />

  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()" />
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
