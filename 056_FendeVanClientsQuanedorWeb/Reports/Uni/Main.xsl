<?xml version="1.0" encoding="utf-8"?>
<!-- The illustration report of the Uni set (platform 1037400002, universal life), XSLT 1.0: the
     report XML of GenerateurXMLIllustration to XSL-FO. Each coverage's annual and monthly costs of
     insurance (Couverture/CoutAssuranceAnnuel, CoutAssuranceMensuel of the calculation's reply) and
     the policy's deposits, costs, taxes and savings (ValeursGlobales); the rest is
     Common/Commun.xsl. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:include href="../Common/Commun.xsl" />
  <xsl:output method="xml" encoding="utf-8" />

  <xsl:template match="/">
    <xsl:variable name="globales" select="$reponse/ValeursGlobales" />
    <xsl:call-template name="illustration">
      <xsl:with-param name="annuel" select="'CoutAssuranceAnnuel'" />
      <xsl:with-param name="mensuel" select="'CoutAssuranceMensuel'" />
      <xsl:with-param name="cleAnnuel" select="'sommaire.cout_annuel'" />
      <xsl:with-param name="cleMensuel" select="'sommaire.cout_mensuel'" />
      <xsl:with-param name="totaux">
        <xsl:call-template name="total"><xsl:with-param name="cle" select="'rapport.versement_annuel'" /><xsl:with-param name="valeur" select="$globales/DepotAnnuel" /></xsl:call-template>
        <xsl:call-template name="total"><xsl:with-param name="cle" select="'rapport.versement_mensuel'" /><xsl:with-param name="valeur" select="$globales/DepotMensuel" /></xsl:call-template>
        <xsl:call-template name="total"><xsl:with-param name="cle" select="'sommaire.cout_annuel'" /><xsl:with-param name="valeur" select="$globales/CoutAssuranceAnnuel" /></xsl:call-template>
        <xsl:call-template name="total"><xsl:with-param name="cle" select="'sommaire.taxes'" /><xsl:with-param name="valeur" select="$globales/TaxesAnnuelles" /></xsl:call-template>
        <xsl:call-template name="total"><xsl:with-param name="cle" select="'sommaire.epargne'" /><xsl:with-param name="valeur" select="$globales/EpargneAnnuelle" /></xsl:call-template>
      </xsl:with-param>
    </xsl:call-template>
  </xsl:template>
</xsl:stylesheet>
