namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Party
{
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.XPath;

    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

    /// <summary>
    /// The generate new business Party service.
    /// </summary>
    [Bind]
    public class GenerateNewBusinessPartyService : IGenerateNewBusinessPartyService
    {
        #region Constants

        private const string PartyXPath = "/TXLife/TXLifeRequest/OLifE/Party";

        private const string OlifeXPath = "/TXLife/TXLifeRequest/OLifE";

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Generate the new Party not available in existing request
        /// </summary>
        /// <param name="newBusinessRequest">
        /// The new business submission xml.
        /// </param>
        /// <param name="illustrationRequest">
        /// The illustration request xml.
        /// </param>
        public void Generate(XDocument newBusinessRequest, XDocument illustrationRequest)
        {
            var olifeXElement = newBusinessRequest.XPathSelectElement(OlifeXPath);
            // Every Party must carry an id attribute, or Value throws. The query is lazy and runs
            // again against the submission for each candidate.
            var existingPartyIds = newBusinessRequest.XPathSelectElements(PartyXPath).Select(x => x.Attribute("id").Value);

            var newPartyXElements = illustrationRequest.XPathSelectElements(PartyXPath).Where(
                                        p =>
                                        {
                                            // Because the ids are read again after each add, a
                                            // second illustration party with an id already copied
                                            // counts as existing and is not added twice.
                                            return !existingPartyIds.Contains(p.Attribute("id").Value);
                                        }
                                    );

            foreach (var party in newPartyXElements)
            {
                // Each new party is copied into the submission's OLifE element; the illustration
                // request itself is left unchanged.
                olifeXElement.Add(party);
            }
        }

        #endregion
    }
}
