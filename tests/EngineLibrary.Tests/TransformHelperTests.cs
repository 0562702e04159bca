/*
 * Checks that TransformHelper turns a TXLife request into XML that
 * IllustrationContext.BuildFromXml reads back as a policy. The library kernel is set first, so any
 * row lookup made during the transform gets no rows. The request holds one holding with two
 * coverages, one party and one relation. The assertions follow each of these through to the
 * policy's number, plan, segments, roles and activity.
 */
using System.Linq;
using System.Xml.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.XSL;
using Xunit;

namespace EngineLibrary.Tests
{
    public class TransformHelperTests
    {
        [Fact]
        public void TransformTXRequest_turns_an_Acme_term_request_into_the_context_xml()
        {
            // Runs first, so the kernel shared through NinjectKernelHelper is in place before the
            // transform runs.
            NoAdminDatabase.UseLibraryKernel();
            var txLife = XDocument.Parse(@"
<TXLife><TXLifeRequest><TransExeDate>2024-03-05</TransExeDate><OLifE>
  <Holding id='H1'><Policy>
    <PolNumber>N-7</PolNumber><ProductCode>D2EE04F3-8B2B-4745-8AFC-770CAFA8F5EA</ProductCode>
    <Life><FaceAmt>100000</FaceAmt>
      <Coverage id='Cov1'><ProductCode>T10</ProductCode><CurrentAmt>100000</CurrentAmt></Coverage>
      <Coverage id='Cov2'><ProductCode>ADB</ProductCode><CurrentAmt>50000</CurrentAmt></Coverage>
    </Life>
  </Policy></Holding>
  <Party id='Party1'><Person><FirstName>Ann</FirstName></Person></Party>
  <Relation id='Rel1' RelatedObjectID='Party1'><RelationRoleCode tc='32'/></Relation>
</OLifE></TXLifeRequest></TXLife>");

            var asXml = new TransformHelper().TransformTXRequest(txLife);
            var policy = IllustrationContext.BuildFromXml(asXml).Policy;

            Assert.Equal("N-7", policy.PolicyNumber);
            Assert.Equal("D2EE04F3-8B2B-4745-8AFC-770CAFA8F5EA", policy.PlanGuid);
            // Guids come from the AGuid() extension function: one per policy, a new one per coverage.
            Assert.StartsWith("AGUID-", policy.PolicyGuid);
            // There are two coverages, so there must be two distinct segment guids; equal guids
            // would bring the count down to 1.
            Assert.Equal(2, policy.Segments.Select(s => s.SegmentGuid).Distinct().Count());
            Assert.Equal(new object[] { "T10", "ADB" }, policy.Segments.Select(s => s.GetField("ProductCode")));
            // The second coverage's CurrentAmt of 50000 is expected as that segment's FaceAmount,
            // read as a double.
            Assert.Equal(50000.0, policy.Segments[1].GetField("FaceAmount"));
            Assert.Equal("Party1", policy.Roles.Single().ClientGuid);
            Assert.Equal("4c22a330-f39b-47b3-9218-5b06510d2a2e", policy.Activities.Single().TransactionGuid);
        }
    }
}
