namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Relation
{
    using System.Xml.Linq;
    using System.Xml.XPath;

    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

    /// <summary>
    /// The generate new business relation service.
    /// </summary>
    [Bind]
    public class GenerateNewBusinessRelationService : IGenerateNewBusinessRelationService
    {
        #region Constants

        private const string RelationXPath = "/TXLife/TXLifeRequest/OLifE/Relation";

        private const string OlifeXPath = "/TXLife/TXLifeRequest/OLifE";

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The generate.
        /// </summary>
        /// <param name="newBusinessRequest">
        /// The new business submission xml.
        /// </param>
        /// <param name="illustrationRequest">
        /// The illustration request xml.
        /// </param>
        public void Generate(XDocument newBusinessRequest, XDocument illustrationRequest)
        {
            // Throws if the new-business document has no OLifE element and the illustration has
            // relations to copy.
            var olifeXElement = newBusinessRequest.XPathSelectElement(OlifeXPath);
            var illustrationOlifeRelations = illustrationRequest.XPathSelectElements(RelationXPath);
            
            foreach (var olifeRelation in illustrationOlifeRelations)
            {
                // Adding an element that already has a parent copies it, so the illustration
                // request keeps its relations. Relations already in the submission are not
                // checked, so calling this twice adds duplicates.
                olifeXElement.Add(olifeRelation);
            }
        }

        #endregion
    }
}
