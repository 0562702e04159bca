<?xml version="1.0" encoding="utf-8"?>
<!-- The illustration report of the Trad set (platforms 1037400001, 003, 004, 005), XSLT 1.0: the
     report XML of GenerateurXMLIllustration to XSL-FO. Each coverage's annual and monthly premiums
     (Couverture/PrimeAnnuelle, PrimeModale of the calculation's reply) and the policy's totals
     (ValeursGlobales/PrimeAnnuelleTotaleVS, PrimeModaleTotaleVS); the rest is Common/Commun.xsl. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:include href="../Common/Commun.xsl" />
  <xsl:output method="xml" encoding="utf-8" />

  <xsl:template match="/">
    <xsl:call-template name="illustration">
      <xsl:with-param name="annuel" select="'PrimeAnnuelle'" />
      <xsl:with-param name="mensuel" select="'PrimeModale'" />
      <xsl:with-param name="cleAnnuel" select="'sommaire.prime_annuelle'" />
      <xsl:with-param name="cleMensuel" select="'sommaire.prime_mensuelle'" />
      <xsl:with-param name="totaux">
        <xsl:call-template name="total">
          <xsl:with-param name="cle" select="'rapport.prime_annuelle_totale'" />
          <xsl:with-param name="valeur" select="$reponse/ValeursGlobales/PrimeAnnuelleTotaleVS" />
        </xsl:call-template>
        <xsl:call-template name="total">
          <xsl:with-param name="cle" select="'rapport.prime_mensuelle_totale'" />
          <xsl:with-param name="valeur" select="$reponse/ValeursGlobales/PrimeModaleTotaleVS" />
        </xsl:call-template>
      </xsl:with-param>
    </xsl:call-template>
  </xsl:template>
</xsl:stylesheet>
