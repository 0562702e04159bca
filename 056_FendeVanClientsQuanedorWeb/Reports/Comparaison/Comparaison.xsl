<?xml version="1.0" encoding="utf-8"?>
<!-- The comparison of illustration summaries, XSLT 1.0: the XML of XMLRapportComparaisonGenerateur
     (VuesSommaire: its labels, then one VueSommaire per illustration, whose amounts are already
     written in the user's culture) to XSL-FO, the illustrations side by side on a landscape page:
     name, messages, premium block, CPP split, the blocks of insureds with their coverages and
     premiums, the maximum annuity. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:output method="xml" encoding="utf-8" />

  <xsl:template match="/VuesSommaire">
    <fo:root font-family="Helvetica" font-size="8pt">
      <fo:layout-master-set>
        <fo:simple-page-master master-name="paysage" page-width="11in" page-height="8.5in" margin="0.5in 0.5in 0.4in 0.5in">
          <fo:region-body margin-top="0.4in" margin-bottom="0.5in" />
          <fo:region-before extent="0.3in" />
          <fo:region-after extent="0.3in" />
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="paysage">
        <fo:static-content flow-name="xsl-region-before">
          <fo:block font-size="14pt" font-weight="bold"><xsl:value-of select="TitreEntete" /></fo:block>
        </fo:static-content>
        <fo:static-content flow-name="xsl-region-after">
          <fo:block font-size="7pt" text-align-last="justify" border-top="0.5pt solid #999999" padding-top="2pt">
            <xsl:value-of select="VersionApplication" />
            <fo:leader leader-pattern="space" />
            <xsl:value-of select="TextePage" /><xsl:text> </xsl:text><fo:page-number /><xsl:text> </xsl:text>
            <xsl:value-of select="TexteDeTotalPages" /><xsl:text> </xsl:text><fo:page-number-citation ref-id="fin" />
          </fo:block>
        </fo:static-content>
        <fo:flow flow-name="xsl-region-body">
          <fo:table table-layout="fixed" width="100%">
            <xsl:for-each select="VueSommaire"><fo:table-column column-width="proportional-column-width(1)" /></xsl:for-each>
            <fo:table-body>
              <fo:table-row>
                <xsl:for-each select="VueSommaire">
                  <fo:table-cell padding="4pt" border="0.5pt solid #999999">
                    <xsl:apply-templates select="." />
                  </fo:table-cell>
                </xsl:for-each>
              </fo:table-row>
            </fo:table-body>
          </fo:table>
          <fo:block space-before="8pt" font-size="7pt"><xsl:value-of select="Note" /></fo:block>
          <fo:block id="fin" />
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>

  <xsl:template match="VueSommaire">
    <fo:block font-size="10pt" font-weight="bold"><xsl:value-of select="NomIllustration" /></fo:block>
    <fo:block font-weight="bold" space-after="4pt"><xsl:value-of select="Titre" /></fo:block>
    <xsl:if test="LibelleNoReference">
      <fo:block><xsl:value-of select="LibelleNoReference" /> : <xsl:value-of select="NoReference" /></fo:block>
    </xsl:if>
    <xsl:for-each select="BlocMessages/Message">
      <fo:block font-style="italic" space-after="2pt"><xsl:value-of select="Contenu" /></fo:block>
    </xsl:for-each>
    <xsl:apply-templates select="BlocInfoPrime" />
    <xsl:apply-templates select="BlocRepartitionCPP" />
    <xsl:apply-templates select="BlocDetail[Bloc]" />
    <xsl:for-each select="MontantRenteMax">
      <fo:block space-before="4pt"><xsl:value-of select="Libelle" /> : <xsl:value-of select="Montant" /></fo:block>
    </xsl:for-each>
  </xsl:template>

  <!-- The premium block: the premium of the payment mode (annual, tc 1, or monthly) with its unit,
       then the other one; universal life: each label with its amount. -->
  <xsl:template match="BlocInfoPrime">
    <fo:block space-before="4pt" space-after="4pt" font-weight="bold">
      <xsl:choose>
        <xsl:when test="LibellePrime">
          <fo:block>
            <xsl:value-of select="LibellePrime" /> : 
            <xsl:choose>
              <xsl:when test="ModePaiement/@tc = '1'"><xsl:value-of select="PrimeAnnuelleTotaleVS" /></xsl:when>
              <xsl:otherwise><xsl:value-of select="PrimeModaleTotaleVS" /></xsl:otherwise>
            </xsl:choose>
            <xsl:text> </xsl:text><xsl:value-of select="LibelleUniteFrequence" />
          </fo:block>
          <fo:block font-weight="normal">
            <xsl:value-of select="LibelleFrequence" /> : 
            <xsl:choose>
              <xsl:when test="ModePaiement/@tc = '1'"><xsl:value-of select="PrimeModaleTotaleVS" /></xsl:when>
              <xsl:otherwise><xsl:value-of select="PrimeAnnuelleTotaleVS" /></xsl:otherwise>
            </xsl:choose>
          </fo:block>
        </xsl:when>
        <xsl:otherwise>
          <xsl:for-each select="*[starts-with(local-name(), 'Libelle')]">
            <xsl:variable name="montant" select="../*[local-name() = concat('Montant', substring-after(local-name(current()), 'Libelle'))]" />
            <fo:block>
              <xsl:value-of select="." /> : <xsl:value-of select="$montant" />
              <xsl:if test="local-name() = 'LibelleVersementDeBase'"><xsl:text> </xsl:text><xsl:value-of select="../Periodicite" /></xsl:if>
            </fo:block>
          </xsl:for-each>
        </xsl:otherwise>
      </xsl:choose>
    </fo:block>
  </xsl:template>

  <xsl:template match="BlocRepartitionCPP">
    <fo:block space-after="4pt">
      <fo:block font-weight="bold"><xsl:value-of select="LibelleRepartition" /></fo:block>
      <fo:block><xsl:value-of select="LibelleCompagnie" /> : <xsl:value-of select="MontantDebourseCie" /> (<xsl:value-of select="PourcentageDebourseCie" />)</fo:block>
      <fo:block><xsl:value-of select="LibelleActionnaire" /> : <xsl:value-of select="MontantDebourseActionnaire" /> (<xsl:value-of select="PourcentageDebourseActionnaire" />)</fo:block>
    </fo:block>
  </xsl:template>

  <!-- The blocks: their insureds, then a line per coverage (amount and premium) and per dividend
       line, indented by NbPixelRetrait, then the block's total premium. -->
  <xsl:template match="BlocDetail">
    <fo:table table-layout="fixed" width="100%">
      <fo:table-column column-width="proportional-column-width(4)" />
      <fo:table-column column-width="proportional-column-width(2)" />
      <fo:table-column column-width="proportional-column-width(2)" />
      <fo:table-header>
        <fo:table-row font-weight="bold">
          <fo:table-cell><fo:block /></fo:table-cell>
          <fo:table-cell><fo:block text-align="end"><xsl:value-of select="LibelleMontant" /></fo:block></fo:table-cell>
          <fo:table-cell><fo:block text-align="end"><xsl:value-of select="LibellePrimeAnMois" /></fo:block></fo:table-cell>
        </fo:table-row>
      </fo:table-header>
      <fo:table-body>
        <xsl:for-each select="Bloc">
          <fo:table-row>
            <fo:table-cell number-columns-spanned="2" padding-top="4pt" border-top="0.3pt solid #cccccc">
              <fo:block font-weight="bold">
                <xsl:for-each select="Assures/Assure">
                  <xsl:if test="position() > 1">, </xsl:if><xsl:value-of select="NomAssure" />
                </xsl:for-each>
              </fo:block>
              <fo:block>
                <xsl:value-of select="Sexe" /><xsl:text> </xsl:text><xsl:value-of select="AgeEmission" /><xsl:text> </xsl:text><xsl:value-of select="Taux" />
                <xsl:value-of select="SituationFamiliale" />
              </fo:block>
            </fo:table-cell>
            <fo:table-cell padding-top="4pt" border-top="0.3pt solid #cccccc"><fo:block text-align="end" font-weight="bold"><xsl:value-of select="PrimeTotaleBloc" /></fo:block></fo:table-cell>
          </fo:table-row>
          <xsl:for-each select="Couvertures/Couverture | Participations/Participation">
            <fo:table-row>
              <fo:table-cell>
                <fo:block margin-left="{number(concat('0', NbPixelRetrait)) * 0.75 + 6}pt">
                  <xsl:value-of select="NomCouverture | Description" />
                  <xsl:if test="TypeCouverture"> (<xsl:value-of select="TypeCouverture" />)</xsl:if>
                </fo:block>
              </fo:table-cell>
              <fo:table-cell><fo:block text-align="end"><xsl:value-of select="MontantCouverture | Montant" /></fo:block></fo:table-cell>
              <fo:table-cell><fo:block text-align="end"><xsl:value-of select="PrimeCouverture | PrimeTotale" /></fo:block></fo:table-cell>
            </fo:table-row>
          </xsl:for-each>
        </xsl:for-each>
      </fo:table-body>
    </fo:table>
  </xsl:template>
</xsl:stylesheet>
