using System.Xml;
using VALVIVIO.IPA.Service.Illustration.BusinessComponent;
using Xunit;

namespace Services.Tests
{
    /// <summary>
    /// 038's router: an application is simplified only when every proof of insurability says so.
    /// </summary>
    public class AiguilleurTests
    {
        [Fact]
        public void A_proof_without_an_insurability_type_is_not_simplified()
        {
            var document = new XmlDocument();
            document.LoadXml("<Preuves><Preuve TypeAssurabilite='Simplifiée'/><Preuve/></Preuves>");

            Assert.False(new Aiguilleur().EstSimplifiee(document.SelectNodes("/Preuves/Preuve")));
        }
    }
}
