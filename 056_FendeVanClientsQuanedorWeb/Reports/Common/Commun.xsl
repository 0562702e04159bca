<?xml version="1.0" encoding="utf-8"?>
<!-- What the report stylesheets share (included by Trad/Main.xsl, Uni/Main.xsl and
     Commission/Main.xsl), XSLT 1.0: from the report XML the generators build (TXLife: the request
     TXLifeRequest, the labels ReportsResources, the calculation's reply TXLifeResponse/Illustration,
     OLifEExtension with ReportOptions) to XSL-FO: the page, its footer, the labels, the amounts, the
     insureds, the coverage details, the projection table and the sections the options show. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">

  <xsl:decimal-format name="fr" decimal-separator="," grouping-separator="&#160;" />

  <xsl:variable name="requete" select="/TXLife/TXLifeRequest" />
  <xsl:variable name="police" select="$requete/OLifE/Holding/Policy" />
  <xsl:variable name="reponse" select="/TXLife/TXLifeResponse/Illustration" />
  <xsl:variable name="extension" select="/TXLife/OLifEExtension" />
  <xsl:variable name="options" select="$extension/ReportOptions" />
  <xsl:variable name="culture">
    <xsl:choose>
      <xsl:when test="starts-with($options/Culture, 'en')">en-CA</xsl:when>
      <xsl:otherwise>fr-CA</xsl:otherwise>
    </xsl:choose>
  </xsl:variable>
  <!-- The colon after a label: spaced in French. -->
  <xsl:variable name="deuxPoints">
    <xsl:choose>
      <xsl:when test="$culture = 'en-CA'">: </xsl:when>
      <xsl:otherwise> : </xsl:otherwise>
    </xsl:choose>
  </xsl:variable>
  <!-- The insureds: the parties the coverages' participants name. -->
  <xsl:variable name="assures" select="$requete/OLifE/Party[@id = $police/Life/Coverage/LifeParticipant/@PartyID]" />

  <!-- The label of a key in the report's culture; a family's file, added last, stands over Common's. -->
  <xsl:template name="libelle">
    <xsl:param name="cle" />
    <xsl:variable name="valeurs" select="/TXLife/ReportsResources/Resource[@key = $cle]/value" />
    <xsl:choose>
      <xsl:when test="$valeurs[@culture = $culture]"><xsl:value-of select="$valeurs[@culture = $culture][last()]" /></xsl:when>
      <xsl:otherwise><xsl:value-of select="$cle" /></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- An amount in dollars, two decimals, written as the culture writes it; nothing for a missing value. -->
  <xsl:template name="montant">
    <xsl:param name="valeur" />
    <xsl:if test="string(number($valeur)) != 'NaN'">
      <xsl:choose>
        <xsl:when test="$culture = 'en-CA'">$<xsl:value-of select="format-number($valeur, '#,##0.00')" /></xsl:when>
        <xsl:otherwise><xsl:value-of select="format-number($valeur, '#&#160;##0,00', 'fr')" />&#160;$</xsl:otherwise>
      </xsl:choose>
    </xsl:if>
  </xsl:template>

  <!-- A whole number with its thousands grouped (ages, years and the projection's values). -->
  <xsl:template name="nombre">
    <xsl:param name="valeur" />
    <xsl:if test="string(number($valeur)) != 'NaN'">
      <xsl:choose>
        <xsl:when test="$culture = 'en-CA'"><xsl:value-of select="format-number($valeur, '#,##0')" /></xsl:when>
        <xsl:otherwise><xsl:value-of select="format-number($valeur, '#&#160;##0', 'fr')" /></xsl:otherwise>
      </xsl:choose>
    </xsl:if>
  </xsl:template>

  <xsl:template name="nom-partie">
    <xsl:param name="partie" />
    <xsl:choose>
      <xsl:when test="normalize-space($partie/FullName) != ''"><xsl:value-of select="$partie/FullName" /></xsl:when>
      <xsl:otherwise><xsl:value-of select="normalize-space(concat($partie/Person/FirstName, ' ', $partie/Person/LastName))" /></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- A coverage's name: its marketing name, else its short name (the product code), else the plan's. -->
  <xsl:template name="nom-protection">
    <xsl:param name="couverture" />
    <xsl:choose>
      <xsl:when test="normalize-space($couverture/MarketingName) != ''"><xsl:value-of select="$couverture/MarketingName" /></xsl:when>
      <xsl:when test="normalize-space($couverture/ShortName) != ''"><xsl:value-of select="$couverture/ShortName" /></xsl:when>
      <xsl:otherwise><xsl:value-of select="$couverture/PlanName" /></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template name="participants">
    <xsl:param name="couverture" />
    <xsl:for-each select="$couverture/LifeParticipant">
      <xsl:if test="position() > 1">, </xsl:if>
      <xsl:call-template name="nom-partie">
        <xsl:with-param name="partie" select="$requete/OLifE/Party[@id = current()/@PartyID]" />
      </xsl:call-template>
    </xsl:for-each>
  </xsl:template>

  <xsl:template name="pages">
    <fo:layout-master-set>
      <fo:simple-page-master master-name="page" page-width="8.5in" page-height="11in" margin="0.6in 0.6in 0.4in 0.6in">
        <fo:region-body margin-bottom="0.5in" />
        <fo:region-after extent="0.3in" />
      </fo:simple-page-master>
    </fo:layout-master-set>
  </xsl:template>

  <!-- The footer: the version (the application.version label), the illustration number (when shown) and the page. -->
  <xsl:template name="pied">
    <fo:static-content flow-name="xsl-region-after">
      <fo:block font-size="7pt" text-align-last="justify" border-top="0.5pt solid #999999" padding-top="2pt">
        <xsl:value-of select="$extension/Version" />
        <xsl:if test="translate($options/showIllustrationNumber, 'TRUE', 'true') = 'true' and normalize-space($extension/IllustrationNumber) != ''">
          <xsl:text> - </xsl:text><xsl:value-of select="$extension/IllustrationNumber" />
        </xsl:if>
        <fo:leader leader-pattern="space" />
        <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'pied.page'" /></xsl:call-template>
        <xsl:text> </xsl:text><fo:page-number /><xsl:text> </xsl:text>
        <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'pied.de'" /></xsl:call-template>
        <xsl:text> </xsl:text><fo:page-number-citation ref-id="fin" />
      </fo:block>
    </fo:static-content>
  </xsl:template>

  <!-- The title block that opens every report: the report's title, the insureds, the product. -->
  <xsl:template name="entete">
    <xsl:param name="titre" />
    <fo:block font-size="16pt" font-weight="bold" space-after="4pt"><xsl:value-of select="$titre" /></fo:block>
    <fo:block font-size="10pt" space-after="2pt">
      <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'rapport.prepare_pour'" /></xsl:call-template>
      <xsl:value-of select="$deuxPoints" />
      <xsl:for-each select="$assures">
        <xsl:if test="position() > 1">, </xsl:if>
        <xsl:call-template name="nom-partie"><xsl:with-param name="partie" select="." /></xsl:call-template>
      </xsl:for-each>
    </fo:block>
    <xsl:if test="$extension/BusinessCard">
      <fo:block font-size="10pt" space-after="2pt">
        <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'rapport.prepare_par'" /></xsl:call-template>
        <xsl:value-of select="$deuxPoints" />
        <xsl:value-of select="normalize-space(concat($extension/BusinessCard/FirstName, ' ', $extension/BusinessCard/LastName))" />
      </fo:block>
    </xsl:if>
    <fo:block font-size="10pt" space-after="8pt">
      <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'rapport.produit'" /></xsl:call-template>
      <xsl:value-of select="$deuxPoints" />
      <xsl:value-of select="$police/PlanName" />
      <xsl:text> (</xsl:text><xsl:value-of select="$police/ProductCode" /><xsl:text>)</xsl:text>
    </fo:block>
  </xsl:template>

  <xsl:template name="titre-section">
    <xsl:param name="cle" />
    <fo:block font-size="12pt" font-weight="bold" space-before="10pt" space-after="4pt" border-bottom="0.5pt solid #333333">
      <xsl:call-template name="libelle"><xsl:with-param name="cle" select="$cle" /></xsl:call-template>
    </fo:block>
  </xsl:template>

  <xsl:template name="cellule">
    <xsl:param name="texte" />
    <xsl:param name="alignement" select="'start'" />
    <xsl:param name="gras" select="'normal'" />
    <fo:table-cell padding="2pt" border-bottom="0.3pt solid #cccccc">
      <fo:block text-align="{$alignement}" font-weight="{$gras}"><xsl:value-of select="$texte" /></fo:block>
    </fo:table-cell>
  </xsl:template>

  <!-- The coverage summary (showCoverageSummary): each coverage of the request with its insureds,
       its amount and the two amounts the calculation's reply gives it (Couverture of its id), named
       by the report set (premiums for Trad, costs of insurance for Uni). -->
  <xsl:template name="section-sommaire">
    <xsl:param name="annuel" />
    <xsl:param name="mensuel" />
    <xsl:param name="cleAnnuel" />
    <xsl:param name="cleMensuel" />
    <xsl:call-template name="titre-section"><xsl:with-param name="cle" select="'sommaire.titre'" /></xsl:call-template>
    <fo:table table-layout="fixed" width="100%">
      <fo:table-column column-width="proportional-column-width(3)" />
      <fo:table-column column-width="proportional-column-width(3)" />
      <fo:table-column column-width="proportional-column-width(2)" />
      <fo:table-column column-width="proportional-column-width(2)" />
      <fo:table-column column-width="proportional-column-width(2)" />
      <fo:table-header>
        <fo:table-row font-weight="bold">
          <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="libelle"><xsl:with-param name="cle" select="'sommaire.protection'" /></xsl:call-template></xsl:with-param></xsl:call-template>
          <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="libelle"><xsl:with-param name="cle" select="'sommaire.assure'" /></xsl:call-template></xsl:with-param></xsl:call-template>
          <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="libelle"><xsl:with-param name="cle" select="'sommaire.montant'" /></xsl:call-template></xsl:with-param><xsl:with-param name="alignement" select="'end'" /></xsl:call-template>
          <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="libelle"><xsl:with-param name="cle" select="$cleAnnuel" /></xsl:call-template></xsl:with-param><xsl:with-param name="alignement" select="'end'" /></xsl:call-template>
          <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="libelle"><xsl:with-param name="cle" select="$cleMensuel" /></xsl:call-template></xsl:with-param><xsl:with-param name="alignement" select="'end'" /></xsl:call-template>
        </fo:table-row>
      </fo:table-header>
      <fo:table-body>
        <xsl:for-each select="$police/Life/Coverage">
          <xsl:variable name="resultat" select="$reponse/Couvertures/Couverture[@CouvertureID = current()/@id]" />
          <fo:table-row>
            <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="nom-protection"><xsl:with-param name="couverture" select="." /></xsl:call-template></xsl:with-param></xsl:call-template>
            <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="participants"><xsl:with-param name="couverture" select="." /></xsl:call-template></xsl:with-param></xsl:call-template>
            <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="montant"><xsl:with-param name="valeur" select="(InitCovAmt | CurrentAmt)[1]" /></xsl:call-template></xsl:with-param><xsl:with-param name="alignement" select="'end'" /></xsl:call-template>
            <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="montant"><xsl:with-param name="valeur" select="$resultat/*[local-name() = $annuel]" /></xsl:call-template></xsl:with-param><xsl:with-param name="alignement" select="'end'" /></xsl:call-template>
            <xsl:call-template name="cellule"><xsl:with-param name="texte"><xsl:call-template name="montant"><xsl:with-param name="valeur" select="$resultat/*[local-name() = $mensuel]" /></xsl:call-template></xsl:with-param><xsl:with-param name="alignement" select="'end'" /></xsl:call-template>
          </fo:table-row>
        </xsl:for-each>
      </fo:table-body>
    </fo:table>
  </xsl:template>

  <!-- A line of totals: a label and an amount of the reply's ValeursGlobales. -->
  <xsl:template name="total">
    <xsl:param name="cle" />
    <xsl:param name="valeur" />
    <xsl:if test="$valeur">
      <fo:block font-size="10pt" font-weight="bold">
        <xsl:call-template name="libelle"><xsl:with-param name="cle" select="$cle" /></xsl:call-template>
        <xsl:value-of select="$deuxPoints" />
        <xsl:call-template name="montant"><xsl:with-param name="valeur" select="$valeur" /></xsl:call-template>
      </fo:block>
    </xsl:if>
  </xsl:template>

  <!-- The illustration (Trad and Uni): the title block and the totals, then the sections the
       report options show. -->
  <xsl:template name="illustration">
    <xsl:param name="annuel" />
    <xsl:param name="mensuel" />
    <xsl:param name="cleAnnuel" />
    <xsl:param name="cleMensuel" />
    <xsl:param name="totaux" />
    <fo:root font-family="Helvetica" font-size="9pt">
      <xsl:call-template name="pages" />
      <fo:page-sequence master-reference="page">
        <xsl:call-template name="pied" />
        <fo:flow flow-name="xsl-region-body">
          <xsl:call-template name="entete">
            <xsl:with-param name="titre">
              <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'rapport.illustration'" /></xsl:call-template>
              <xsl:text> - </xsl:text>
              <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'rapport.famille'" /></xsl:call-template>
            </xsl:with-param>
          </xsl:call-template>
          <xsl:copy-of select="$totaux" />
          <!-- The cover page holds the title block and the totals alone. -->
          <fo:block>
            <xsl:if test="translate($options/showCoverPage, 'TRUE', 'true') = 'true'"><xsl:attribute name="break-after">page</xsl:attribute></xsl:if>
          </fo:block>
          <xsl:if test="translate($options/showCoverageSummary, 'TRUE', 'true') = 'true'">
            <xsl:call-template name="section-sommaire">
              <xsl:with-param name="annuel" select="$annuel" />
              <xsl:with-param name="mensuel" select="$mensuel" />
              <xsl:with-param name="cleAnnuel" select="$cleAnnuel" />
              <xsl:with-param name="cleMensuel" select="$cleMensuel" />
            </xsl:call-template>
          </xsl:if>
          <xsl:if test="translate($options/showCoverageDetails, 'TRUE', 'true') = 'true'">
            <xsl:call-template name="section-details" />
          </xsl:if>
          <xsl:if test="translate($options/showProjectionsFinancieres, 'TRUE', 'true') = 'true' or translate($options/showProjectionsGlobales, 'TRUE', 'true') = 'true' or translate($options/showProjectionPersonnalisee, 'TRUE', 'true') = 'true'">
            <xsl:call-template name="section-projection" />
          </xsl:if>
          <xsl:if test="translate($options/showRequisSiegeSocial, 'TRUE', 'true') = 'true'">
            <xsl:call-template name="section-siege-social" />
          </xsl:if>
          <xsl:if test="translate($options/showAvisDivulgation, 'TRUE', 'true') = 'true'">
            <xsl:call-template name="section-avis" />
          </xsl:if>
          <xsl:if test="translate($options/showDeclarationSignature, 'TRUE', 'true') = 'true'">
            <xsl:call-template name="section-declaration" />
          </xsl:if>
          <fo:block id="fin" />
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>

  <!-- Each coverage's insureds: their issue age, sex and tobacco use (showCoverageDetails). -->
  <xsl:template name="section-details">
    <xsl:call-template name="titre-section"><xsl:with-param name="cle" select="'details.titre'" /></xsl:call-template>
    <xsl:for-each select="$police/Life/Coverage">
      <fo:block font-weight="bold" space-before="4pt" keep-with-next="always">
        <xsl:call-template name="nom-protection"><xsl:with-param name="couverture" select="." /></xsl:call-template>
      </fo:block>
      <xsl:for-each select="LifeParticipant">
        <fo:block margin-left="12pt">
          <xsl:call-template name="nom-partie"><xsl:with-param name="partie" select="$requete/OLifE/Party[@id = current()/@PartyID]" /></xsl:call-template>
          <xsl:text> - </xsl:text>
          <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'details.age'" /></xsl:call-template>
          <xsl:value-of select="$deuxPoints" /><xsl:value-of select="IssueAge" />
          <xsl:if test="IssueGender/@tc">
            <xsl:text>, </xsl:text>
            <xsl:call-template name="libelle"><xsl:with-param name="cle" select="concat('details.sexe.', IssueGender/@tc)" /></xsl:call-template>
          </xsl:if>
          <xsl:if test="TobaccoPremiumBasis/@tc">
            <xsl:text>, </xsl:text>
            <xsl:call-template name="libelle"><xsl:with-param name="cle" select="concat('details.tabac.', TobaccoPremiumBasis/@tc)" /></xsl:call-template>
          </xsl:if>
        </fo:block>
      </xsl:for-each>
    </xsl:for-each>
  </xsl:template>

  <!-- The projection table: one column per Colonne of the reply's global projection (with the custom
       projection on, only the policy's chosen columns, in their order), one row per year (the values
       of the first column give the rows). -->
  <xsl:template name="section-projection">
    <xsl:variable name="choisies" select="$options/ColonnesProjectionPersonnalisee/Colonne" />
    <xsl:variable name="colonnes" select="$reponse/ProjectionGlobale/Colonnes/Colonne[translate($options/showProjectionPersonnalisee, 'TRUE', 'true') != 'true' or @NomColonne = $choisies]" />
    <xsl:if test="$colonnes">
      <xsl:call-template name="titre-section"><xsl:with-param name="cle" select="'projection.titre'" /></xsl:call-template>
      <fo:table table-layout="fixed" width="100%" font-size="7pt">
        <xsl:for-each select="$colonnes"><fo:table-column column-width="proportional-column-width(1)" /></xsl:for-each>
        <fo:table-header>
          <fo:table-row font-weight="bold">
            <xsl:for-each select="$colonnes">
              <xsl:sort select="count($choisies[. = current()/@NomColonne]/preceding-sibling::Colonne)" data-type="number" />
              <xsl:variable name="cle" select="concat('colonne.', @NomColonne)" />
              <xsl:call-template name="cellule">
                <xsl:with-param name="texte">
                  <xsl:choose>
                    <xsl:when test="/TXLife/ReportsResources/Resource[@key = $cle]"><xsl:call-template name="libelle"><xsl:with-param name="cle" select="$cle" /></xsl:call-template></xsl:when>
                    <xsl:otherwise><xsl:value-of select="@NomColonne" /></xsl:otherwise>
                  </xsl:choose>
                </xsl:with-param>
                <xsl:with-param name="alignement" select="'end'" />
              </xsl:call-template>
            </xsl:for-each>
          </fo:table-row>
        </fo:table-header>
        <fo:table-body>
          <xsl:for-each select="$colonnes[1]/Valeurs/Valeur">
            <xsl:variable name="rang" select="position()" />
            <fo:table-row>
              <xsl:for-each select="$colonnes">
                <xsl:sort select="count($choisies[. = current()/@NomColonne]/preceding-sibling::Colonne)" data-type="number" />
                <xsl:call-template name="cellule">
                  <xsl:with-param name="texte"><xsl:call-template name="nombre"><xsl:with-param name="valeur" select="Valeurs/Valeur[$rang]" /></xsl:call-template></xsl:with-param>
                  <xsl:with-param name="alignement" select="'end'" />
                </xsl:call-template>
              </xsl:for-each>
            </fo:table-row>
          </xsl:for-each>
        </fo:table-body>
      </fo:table>
    </xsl:if>
  </xsl:template>

  <!-- The head office table: each insured's retained age, total coverage and the underwriting
       requirements (UnderwritingRequirementsXmlGenerator's ClientInformation), and the note. -->
  <xsl:template name="section-siege-social">
    <xsl:call-template name="titre-section"><xsl:with-param name="cle" select="'siege.titre'" /></xsl:call-template>
    <xsl:for-each select="$extension/ClientInformation/Clients/Client">
      <fo:block font-weight="bold" space-before="4pt">
        <xsl:call-template name="nom-partie"><xsl:with-param name="partie" select="$requete/OLifE/Party[@id = current()/@PartyID]" /></xsl:call-template>
      </fo:block>
      <fo:block margin-left="12pt">
        <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'siege.age'" /></xsl:call-template>
        <xsl:value-of select="$deuxPoints" /><xsl:value-of select="RetainedAge" />
        <xsl:if test="TotalAmount">
          <xsl:text> - </xsl:text>
          <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'siege.montant'" /></xsl:call-template>
          <xsl:value-of select="$deuxPoints" />
          <xsl:call-template name="montant"><xsl:with-param name="valeur" select="TotalAmount" /></xsl:call-template>
        </xsl:if>
      </fo:block>
      <xsl:if test="Requirements/Requirement">
        <fo:block margin-left="12pt">
          <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'siege.exigences'" /></xsl:call-template>
          <xsl:value-of select="$deuxPoints" />
          <xsl:for-each select="Requirements/Requirement">
            <xsl:if test="position() > 1">, </xsl:if><xsl:value-of select="." />
          </xsl:for-each>
        </fo:block>
      </xsl:if>
    </xsl:for-each>
    <xsl:if test="normalize-space($options/NoteRequisSiegeSocial) != ''">
      <fo:block space-before="6pt" font-style="italic"><xsl:value-of select="$options/NoteRequisSiegeSocial" /></fo:block>
    </xsl:if>
  </xsl:template>

  <xsl:template name="section-avis">
    <xsl:call-template name="titre-section"><xsl:with-param name="cle" select="'avis.titre'" /></xsl:call-template>
    <fo:block><xsl:call-template name="libelle"><xsl:with-param name="cle" select="'avis.texte'" /></xsl:call-template></fo:block>
  </xsl:template>

  <!-- The declaration, and a signature and date line for each insured. -->
  <xsl:template name="section-declaration">
    <xsl:call-template name="titre-section"><xsl:with-param name="cle" select="'declaration.titre'" /></xsl:call-template>
    <fo:block space-after="12pt"><xsl:call-template name="libelle"><xsl:with-param name="cle" select="'declaration.texte'" /></xsl:call-template></fo:block>
    <xsl:for-each select="$assures">
      <fo:block space-before="18pt" text-align-last="justify">
        <fo:leader leader-pattern="rule" leader-length="3in" /><fo:leader leader-pattern="space" /><fo:leader leader-pattern="rule" leader-length="1.5in" />
      </fo:block>
      <fo:block text-align-last="justify" font-size="8pt">
        <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'declaration.signature'" /></xsl:call-template>
        <xsl:value-of select="$deuxPoints" /><xsl:call-template name="nom-partie"><xsl:with-param name="partie" select="." /></xsl:call-template>
        <fo:leader leader-pattern="space" />
        <xsl:call-template name="libelle"><xsl:with-param name="cle" select="'declaration.date'" /></xsl:call-template>
      </fo:block>
    </xsl:for-each>
  </xsl:template>

</xsl:stylesheet>
