<?xml version="1.0" encoding="utf-8"?>
<!--
  ACORD TXLife illustration request to the AdminServer AsXML that IllustrationContext.BuildFromXml
  reads: one AsPolicy whose plan is the request's ProductCode, one segment per coverage, one client
  per party, one role per relation, the illustration request, and the activity that runs the Acme
  illustration transaction. New guids come from the AGuid() extension function.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:ev="http://evrevex.tools.com/" exclude-result-prefixes="ev">
  <xsl:output method="xml" indent="yes"/>

  <xsl:variable name="request" select="/TXLife/TXLifeRequest"/>
  <xsl:variable name="policy" select="$request/OLifE/Holding/Policy"/>
  <xsl:variable name="date" select="$request/TransExeDate"/>
  <xsl:variable name="policyGuid" select="ev:AGuid()"/>
  <xsl:variable name="requestGuid" select="ev:AGuid()"/>

  <xsl:template match="/">
    <AsXML>
      <AsActivityQuote>
        <AsActivity>
          <ActivityGuid><xsl:value-of select="ev:AGuid()"/></ActivityGuid>
          <!-- transactionIllustration_Trad of the Acme engine -->
          <TransactionGuid>4c22a330-f39b-47b3-9218-5b06510d2a2e</TransactionGuid>
          <PolicyGuid><xsl:value-of select="$policyGuid"/></PolicyGuid>
          <StatusCode>01</StatusCode>
          <xsl:if test="string($date)">
            <EffectiveDate><xsl:value-of select="$date"/></EffectiveDate>
          </xsl:if>
        </AsActivity>
      </AsActivityQuote>
      <AsPolicy>
        <PolicyGuid><xsl:value-of select="$policyGuid"/></PolicyGuid>
        <StatusCode><xsl:value-of select="$policy/PolicyStatus/@tc"/></StatusCode>
        <PolicyNumber><xsl:value-of select="$policy/PolNumber"/></PolicyNumber>
        <PolicyName><xsl:value-of select="$policy/PlanName"/></PolicyName>
        <PlanGuid><xsl:value-of select="$policy/ProductCode"/></PlanGuid>
        <IssueStateCode><xsl:value-of select="$policy/Jurisdiction/@tc"/></IssueStateCode>
        <xsl:if test="string($date)">
          <CreationDate><xsl:value-of select="$date"/></CreationDate>
        </xsl:if>
        <PolicyFields>
          <xsl:call-template name="field">
            <xsl:with-param name="owner">PolicyGuid</xsl:with-param>
            <xsl:with-param name="guid" select="$policyGuid"/>
            <xsl:with-param name="element">AsPolicyField</xsl:with-param>
            <xsl:with-param name="name">PaymentMode</xsl:with-param>
            <xsl:with-param name="text" select="$policy/PaymentMode/@tc"/>
          </xsl:call-template>
          <xsl:call-template name="field">
            <xsl:with-param name="owner">PolicyGuid</xsl:with-param>
            <xsl:with-param name="guid" select="$policyGuid"/>
            <xsl:with-param name="element">AsPolicyField</xsl:with-param>
            <xsl:with-param name="name">FaceAmount</xsl:with-param>
            <xsl:with-param name="float" select="$policy/Life/FaceAmt"/>
          </xsl:call-template>
        </PolicyFields>
        <Segments>
          <xsl:for-each select="$policy/Life/Coverage">
            <xsl:variable name="segmentGuid" select="ev:AGuid()"/>
            <AsSegment>
              <SegmentGuid><xsl:value-of select="$segmentGuid"/></SegmentGuid>
              <PolicyGuid><xsl:value-of select="$policyGuid"/></PolicyGuid>
              <StatusCode>01</StatusCode>
              <SegmentFields>
                <xsl:call-template name="field">
                  <xsl:with-param name="owner">SegmentGuid</xsl:with-param>
                  <xsl:with-param name="guid" select="$segmentGuid"/>
                  <xsl:with-param name="element">AsSegmentField</xsl:with-param>
                  <xsl:with-param name="name">ProductCode</xsl:with-param>
                  <xsl:with-param name="text" select="ProductCode"/>
                </xsl:call-template>
                <xsl:call-template name="field">
                  <xsl:with-param name="owner">SegmentGuid</xsl:with-param>
                  <xsl:with-param name="guid" select="$segmentGuid"/>
                  <xsl:with-param name="element">AsSegmentField</xsl:with-param>
                  <xsl:with-param name="name">IndicatorCode</xsl:with-param>
                  <xsl:with-param name="text" select="IndicatorCode/@tc"/>
                </xsl:call-template>
                <xsl:call-template name="field">
                  <xsl:with-param name="owner">SegmentGuid</xsl:with-param>
                  <xsl:with-param name="guid" select="$segmentGuid"/>
                  <xsl:with-param name="element">AsSegmentField</xsl:with-param>
                  <xsl:with-param name="name">FaceAmount</xsl:with-param>
                  <xsl:with-param name="float" select="CurrentAmt"/>
                </xsl:call-template>
              </SegmentFields>
            </AsSegment>
          </xsl:for-each>
        </Segments>
      </AsPolicy>
      <xsl:for-each select="$request/OLifE/Party">
        <AsClient>
          <ClientGuid><xsl:value-of select="@id"/></ClientGuid>
          <FirstName><xsl:value-of select="Person/FirstName"/></FirstName>
          <LastName><xsl:value-of select="Person/LastName"/></LastName>
          <Sex><xsl:value-of select="Person/Gender/@tc"/></Sex>
          <TypeCode><xsl:value-of select="PartyTypeCode/@tc"/></TypeCode>
        </AsClient>
      </xsl:for-each>
      <xsl:for-each select="$request/OLifE/Relation">
        <AsRole>
          <RoleGuid><xsl:value-of select="@id"/></RoleGuid>
          <PolicyGuid><xsl:value-of select="$policyGuid"/></PolicyGuid>
          <ClientGuid><xsl:value-of select="@RelatedObjectID"/></ClientGuid>
          <RoleCode><xsl:value-of select="RelationRoleCode/@tc"/></RoleCode>
        </AsRole>
      </xsl:for-each>
      <AsIllustrationRequest>
        <IllustrationRequestGuid><xsl:value-of select="$requestGuid"/></IllustrationRequestGuid>
        <PolicyGuid><xsl:value-of select="$policyGuid"/></PolicyGuid>
        <xsl:if test="string($date)">
          <StartDate><xsl:value-of select="$date"/></StartDate>
        </xsl:if>
      </AsIllustrationRequest>
    </AsXML>
  </xsl:template>

  <!-- One field row: FieldTypeCode 02 with TextValue, or 04 with FloatValue. -->
  <xsl:template name="field">
    <xsl:param name="owner"/>
    <xsl:param name="guid"/>
    <xsl:param name="element"/>
    <xsl:param name="name"/>
    <xsl:param name="text"/>
    <xsl:param name="float"/>
    <xsl:element name="{$element}">
      <xsl:element name="{$owner}"><xsl:value-of select="$guid"/></xsl:element>
      <FieldName><xsl:value-of select="$name"/></FieldName>
      <xsl:choose>
        <xsl:when test="string($float)">
          <FieldTypeCode>04</FieldTypeCode>
          <FloatValue><xsl:value-of select="$float"/></FloatValue>
        </xsl:when>
        <xsl:otherwise>
          <FieldTypeCode>02</FieldTypeCode>
          <TextValue><xsl:value-of select="$text"/></TextValue>
        </xsl:otherwise>
      </xsl:choose>
    </xsl:element>
  </xsl:template>
</xsl:stylesheet>
