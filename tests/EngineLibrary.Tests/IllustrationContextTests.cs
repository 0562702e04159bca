/*
 * Checks that IllustrationContext.BuildFromXml turns a flat AsXML document into one Policy graph.
 * The graph holds policy fields keyed by policy guid and field name, plus segments, clients,
 * roles, activities, illustration requests, their bases and their transactions. Top-level elements
 * are joined to the policy by the guids they carry, not by nesting. Each test first calls
 * NoAdminDatabase.UseLibraryKernel, then parses an inline document and inspects the built Policy.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using Xunit;

namespace EngineLibrary.Tests
{
    public class IllustrationContextTests
    {
        [Fact]
        public void BuildFromXml_reads_policy_segments_roles_and_request()
        {
            // Every test here calls this before BuildFromXml.
            NoAdminDatabase.UseLibraryKernel();
            // The value element read for a field follows its FieldTypeCode: 02 with TextValue, 04
            // with FloatValue, 03 with IntValue. The role joins client C1 to policy P1, the
            // request names P1, and both bases name request I1.
            var doc = XDocument.Parse(@"
<AsXML>
  <AsActivityQuote>
    <AsActivity><ActivityGuid>A1</ActivityGuid><TransactionGuid>T1</TransactionGuid><PolicyGuid>P1</PolicyGuid></AsActivity>
  </AsActivityQuote>
  <AsPolicy>
    <PolicyGuid>P1</PolicyGuid><PolicyNumber>N-42</PolicyNumber><PlanGuid>PLAN</PlanGuid><IssueStateCode>QC</IssueStateCode>
    <CreationDate>2024-03-05</CreationDate>
    <PolicyFields>
      <AsPolicyField><PolicyGuid>P1</PolicyGuid><FieldName>PaymentMode</FieldName><FieldTypeCode>02</FieldTypeCode><TextValue>12</TextValue></AsPolicyField>
      <AsPolicyField><PolicyGuid>P1</PolicyGuid><FieldName>FaceAmount</FieldName><FieldTypeCode>04</FieldTypeCode><FloatValue>250000</FloatValue></AsPolicyField>
    </PolicyFields>
    <Segments>
      <AsSegment><SegmentGuid>S1</SegmentGuid><PolicyGuid>P1</PolicyGuid>
        <SegmentFields><AsSegmentField><SegmentGuid>S1</SegmentGuid><FieldName>IssueAge</FieldName><FieldTypeCode>03</FieldTypeCode><IntValue>45</IntValue></AsSegmentField></SegmentFields>
      </AsSegment>
    </Segments>
  </AsPolicy>
  <AsClient><ClientGuid>C1</ClientGuid><FirstName>Ann</FirstName><Sex>2</Sex><DateOfBirth>1980-05-01</DateOfBirth></AsClient>
  <AsRole><RoleGuid>R1</RoleGuid><PolicyGuid>P1</PolicyGuid><ClientGuid>C1</ClientGuid><RoleCode>32</RoleCode></AsRole>
  <AsIllustrationRequest><IllustrationRequestGuid>I1</IllustrationRequestGuid><PolicyGuid>P1</PolicyGuid><StartDate>2024-03-05</StartDate></AsIllustrationRequest>
  <AsIllustrationBasis><IllustrationBasisGuid>B1</IllustrationBasisGuid><IllustrationRequestGuid>I1</IllustrationRequestGuid><InterestAssumptionRate>4</InterestAssumptionRate></AsIllustrationBasis>
  <AsIllustrationBasis><IllustrationBasisGuid>B2</IllustrationBasisGuid><IllustrationRequestGuid>I1</IllustrationRequestGuid><InterestAssumptionRate>6</InterestAssumptionRate></AsIllustrationBasis>
</AsXML>");

            var policy = IllustrationContext.BuildFromXml(doc).Policy;

            Assert.Equal("N-42", policy.PolicyNumber);
            Assert.Equal("PLAN", policy.PlanGuid);
            Assert.Equal(new DateTime(2024, 3, 5), policy.CreationDate);
            // The key pairs the policy guid with the field name, and a text field comes back as
            // the string "12", not as a number.
            Assert.Equal("12", policy.Fields[new PolicyFieldPk { PolicyGuid = "P1", FieldName = "PaymentMode" }].FieldValue);
            // The expected value is a double, so the comparison only holds if the float field is
            // stored as a double; a decimal 250000 would not be equal to it.
            Assert.Equal(250000.0, policy.Fields[new PolicyFieldPk { PolicyGuid = "P1", FieldName = "FaceAmount" }].FieldValue);
            // The segment field with type code 03 must come back as the int 45 to be equal.
            Assert.Equal(45, policy.Segments.Single().GetField("IssueAge"));
            // The client sits outside AsPolicy and reaches the policy only through the role that
            // names both C1 and P1.
            Assert.Equal("Ann", policy.Clients.Single().FirstName);
            Assert.Equal(new DateTime(1980, 5, 1), policy.Clients.Single().DateOfBirth);
            Assert.Equal("C1", policy.Roles.Single().ClientGuid);
            // The activity is read from inside AsActivityQuote and keeps its TransactionGuid T1.
            Assert.Equal("T1", policy.Activities.Single().TransactionGuid);
            var request = policy.IllustrationRequests.Single();
            // The date-only text 2024-03-05 is read as midnight of that day.
            Assert.Equal(new DateTime(2024, 3, 5), request.StartDate);
            // Each basis is read from its own element.
            Assert.Equal(new[] { "B1:4", "B2:6" }, request.IllustrationBases.Select(b => b.IllustrationBasisGuid + ":" + b.InterestAssumptionRate));
        }

        /// <summary>
        /// The request and its nested transaction each carry their own start and end dates. The
        /// request must keep 2024-03-05 to 2044-03-05 while the transaction keeps 2030-01-01, so
        /// neither one's dates overwrite the other's.
        /// </summary>
        [Fact]
        public void BuildFromXml_keeps_the_request_dates_when_its_transactions_carry_their_own()
        {
            NoAdminDatabase.UseLibraryKernel();
            // The transaction lies inside the request element and also names request I1 by its
            // guid.
            var doc = XDocument.Parse(@"
<AsXML>
  <AsPolicy><PolicyGuid>P1</PolicyGuid></AsPolicy>
  <AsIllustrationRequest><IllustrationRequestGuid>I1</IllustrationRequestGuid><PolicyGuid>P1</PolicyGuid>
    <StartDate>2024-03-05</StartDate><EndDate>2044-03-05</EndDate>
    <IllustrationTransactions>
      <AsIllustrationTransaction><IllustrationTransactionGuid>T1</IllustrationTransactionGuid><IllustrationRequestGuid>I1</IllustrationRequestGuid>
        <StartDate>2030-01-01</StartDate><EndDate>2035-01-01</EndDate></AsIllustrationTransaction>
    </IllustrationTransactions>
  </AsIllustrationRequest>
</AsXML>");

            var request = IllustrationContext.BuildFromXml(doc).Policy.IllustrationRequests.Single();

            Assert.Equal(new DateTime(2024, 3, 5), request.StartDate);
            Assert.Equal(new DateTime(2044, 3, 5), request.EndDate);
            Assert.Equal(new DateTime(2030, 1, 1), request.IllustrationTransactions.Single().StartDate);
        }

        /// <summary>
        /// Two requests naming the same policy guid must both be kept, not collapsed into one.
        /// </summary>
        [Fact]
        public void BuildFromXml_keeps_every_illustration_request_of_the_policy()
        {
            NoAdminDatabase.UseLibraryKernel();
            var doc = XDocument.Parse(@"
<AsXML>
  <AsPolicy><PolicyGuid>P1</PolicyGuid></AsPolicy>
  <AsIllustrationRequest><IllustrationRequestGuid>I1</IllustrationRequestGuid><PolicyGuid>P1</PolicyGuid></AsIllustrationRequest>
  <AsIllustrationRequest><IllustrationRequestGuid>I2</IllustrationRequestGuid><PolicyGuid>P1</PolicyGuid></AsIllustrationRequest>
</AsXML>");

            var requests = IllustrationContext.BuildFromXml(doc).Policy.IllustrationRequests;

            // The guids are compared as a sequence, so the requests must also keep their document
            // order, I1 then I2.
            Assert.Equal(new[] { "I1", "I2" }, requests.Select(r => r.IllustrationRequestGuid));
        }
    }
}
