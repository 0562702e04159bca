<?xml version="1.0" encoding="utf-8"?>
<!-- The commission report, XSLT 1.0: the report XML of GenerateurXMLCommission to XSL-FO. One line
     per coverage of the commission calculation's reply (Couverture: PrimeCommissionable,
     TauxDeCommission, MontantCommission, BoniCommission, CommissionTotale), shaded where
     CouleurFondTableauCommission names it; universal life's deposit line (ValeursGlobales/*Depot);
     the total (ValeursGlobales/CommissionTotale); the commission options and the numbered notes
     (NotesRapport/Commission). The title block and the footer are Common/Commun.xsl's. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:include href="../Common/Commun.xsl" />
  <xsl:output method="xml" encoding="utf-8" />

  <xsl:variable name="notes" select="$extension/NotesRapport/Commission" />

  <xsl:template name="pourcentage">
    <xsl:param name="valeur" />
    <xsl:if test="string(number($valeur)) != 'NaN'">
      <xsl:choose>
        <xsl:when test="$culture = 'en-CA'"><xsl:value-of select="format-number($valeur, '0.00')" />%</xsl:when>
        <xsl:otherwise><xsl:value-of select="format-number($valeur, '0,00', 'fr')" />&#160;%</xsl:otherwise>
      </xsl:choose>
    </xsl:if>
  </xsl:template>

  <xsl:template name="entete-colonne">
    <xsl:param name="cle" />
    <xsl:param name="note" select="/.." />
    <fo:table-cell padding="2pt" border-bottom="0.3pt solid #cccccc">
      <fo:block text-align="end">
        <xsl:call-template name="libelle"><xsl:with-param name="cle" select="$cle" /></xsl:call-template>
        <xsl:if test="$note/@tc"><fo:inline baseline-shift="super" font-size="6pt"><xsl:value-of select="$note/@tc" /></fo:inline></xsl:if>
      </fo:block>
    </fo:table-cell>
  </xsl:template>

  <xsl:template name="ligne">
    <xsl:param name="nom" />
    <xsl:param name="prime" />
    <xsl:param name="taux" />
    <xsl:param name="commission" />
    <xsl:param name="boni" />
    <xsl:param name="totale" />
    <xsl:param name="fond" select="false()" />
    <fo:table-row>
      <xsl:if test="$fond"><xsl:attribute name="background-color">#e8e8e8</xsl:attribute></xsl:if>
      <xsl:call-template name="cellule"><xsl:with-param name="texte" select="$nom" /></xsl:call-template>
      <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="montant"><xsl:with-param name="valeur" select="$prime" /></xsl:call-template></xsl:with-param><xsl:with-param name="alignement" select="'end'" /></xsl:call-template>
      <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="pourcentage"><xsl:with-param name="valeur" select="$taux" /></xsl:call-template></xsl:with-param><xsl:with-param name="alignement" select="'end'" /></xsl:call-template>
      <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="montant"><xsl:with-param name="valeur" select="$commission" /></xsl:call-template></xsl:with-param><xsl:with-param name="alignement" select="'end'" /></xsl:call-template>
      <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="montant"><xsl:with-param name="valeur" select="$boni" /></xsl:call-template></xsl:with-param><xsl:with-param name="alignement" select="'end'" /></xsl:call-template>
      <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="montant"><xsl:with-param name="valeur" select="$totale" /></xsl:call-template></xsl:with-param><xsl:with-param name="alignement" select="'end'" /></xsl:call-template>
    </fo:table-row>
  </xsl:template>

  <xsl:template match="/">
    <xsl:variable name="globales" select="$reponse/ValeursGlobales" />
    <fo:root font-family="Helvetica" font-size="9pt">
      <xsl:call-template name="pages" />
      <fo:page-sequence master-reference="page">
        <xsl:call-template name="pied" />
        <fo:flow flow-name="xsl-region-body">
          <xsl:call-template name="entete">
            <xsl:with-param name="titre"><xsl:call-template name="libelle"><xsl:with-param name="cle" select="'commission.titre'" /></xsl:call-template></xsl:with-param>
          </xsl:call-template>
          <xsl:if test="translate($options/CommissionAcceleree, 'TRUE', 'true') = 'true'">
            <fo:block><xsl:call-template name="libelle"><xsl:with-param name="cle" select="'commission.acceleree'" /></xsl:call-template></fo:block>
          </xsl:if>
          <xsl:if test="translate($options/CommissionCarriere, 'TRUE', 'true') = 'true'">
            <fo:block><xsl:call-template name="libelle"><xsl:with-param name="cle" select="'commission.carriere'" /></xsl:call-template></fo:block>
          </xsl:if>
          <xsl:if test="$options/CommissionBoni">
            <fo:block>
              <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'commission.boni_pourcentage'" /></xsl:call-template>
              <xsl:value-of select="$deuxPoints" />
              <xsl:call-template name="pourcentage"><xsl:with-param name="valeur" select="$options/CommissionBoni" /></xsl:call-template>
            </fo:block>
          </xsl:if>
          <fo:table table-layout="fixed" width="100%" space-before="8pt">
            <fo:table-column column-width="proportional-column-width(3)" />
            <fo:table-column column-width="proportional-column-width(2)" />
            <fo:table-column column-width="proportional-column-width(2)" />
            <fo:table-column column-width="proportional-column-width(2)" />
            <fo:table-column column-width="proportional-column-width(2)" />
            <fo:table-column column-width="proportional-column-width(2)" />
            <fo:table-header>
              <fo:table-row font-weight="bold">
                <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="libelle"><xsl:with-param name="cle" select="'sommaire.protection'" /></xsl:call-template></xsl:with-param></xsl:call-template>
                <xsl:call-template name="entete-colonne"><xsl:with-param name="cle" select="'commission.prime'" /></xsl:call-template>
                <xsl:call-template name="entete-colonne"><xsl:with-param name="cle" select="'commission.taux'" /><xsl:with-param name="note" select="$notes/AjustCommission" /></xsl:call-template>
                <xsl:call-template name="entete-colonne"><xsl:with-param name="cle" select="'commission.montant'" /><xsl:with-param name="note" select="$notes/CommPremiereAn" /></xsl:call-template>
                <xsl:call-template name="entete-colonne"><xsl:with-param name="cle" select="'commission.boni'" /></xsl:call-template>
                <xsl:call-template name="entete-colonne"><xsl:with-param name="cle" select="'commission.totale'" /></xsl:call-template>
              </fo:table-row>
            </fo:table-header>
            <fo:table-body>
              <xsl:for-each select="$reponse/Couvertures/Couverture">
                <xsl:call-template name="ligne">
                  <xsl:with-param name="nom"><xsl:call-template name="nom-protection"><xsl:with-param name="couverture" select="$police/Life/Coverage[@id = current()/@CouvertureID]" /></xsl:call-template></xsl:with-param>
                  <xsl:with-param name="prime" select="PrimeCommissionable" />
                  <xsl:with-param name="taux" select="TauxDeCommission" />
                  <xsl:with-param name="commission" select="MontantCommission" />
                  <xsl:with-param name="boni" select="BoniCommission" />
                  <xsl:with-param name="totale" select="CommissionTotale" />
                  <xsl:with-param name="fond" select="boolean($extension/CouleurFondTableauCommission/Couvertures[@CouvertureID = current()/@CouvertureID])" />
                </xsl:call-template>
              </xsl:for-each>
              <xsl:if test="$globales/MontantCommissionDepot">
                <xsl:call-template name="ligne">
                  <xsl:with-param name="nom"><xsl:call-template name="libelle"><xsl:with-param name="cle" select="'commission.depot'" /></xsl:call-template></xsl:with-param>
                  <xsl:with-param name="prime" select="$globales/PrimeCommissionableDepot" />
                  <xsl:with-param name="taux" select="$globales/TauxDeCommissionDepot" />
                  <xsl:with-param name="commission" select="$globales/MontantCommissionDepot" />
                  <xsl:with-param name="boni" select="$globales/BoniCommissionDepot" />
                  <xsl:with-param name="totale" select="$globales/CommissionTotaleDepot" />
                </xsl:call-template>
              </xsl:if>
              <fo:table-row font-weight="bold">
                <fo:table-cell number-columns-spanned="5" padding="2pt"><fo:block><xsl:call-template name="libelle"><xsl:with-param name="cle" select="'commission.totale'" /></xsl:call-template></fo:block></fo:table-cell>
                <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="montant"><xsl:with-param name="valeur" select="$globales/CommissionTotale" /></xsl:call-template></xsl:with-param><xsl:with-param name="alignement" select="'end'" /><xsl:with-param name="gras" select="'bold'" /></xsl:call-template>
              </fo:table-row>
            </fo:table-body>
          </fo:table>
          <xsl:for-each select="$notes/*[@tc]">
            <xsl:sort select="@tc" data-type="number" />
            <fo:block font-size="7pt" space-before="4pt">
              <xsl:value-of select="@tc" /><xsl:text>. </xsl:text>
              <xsl:call-template name="libelle"><xsl:with-param name="cle" select="concat('commission.note.', local-name())" /></xsl:call-template>
            </fo:block>
          </xsl:for-each>
          <fo:block id="fin" />
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>
</xsl:stylesheet>
