/*
 * Builds a ClientInformation element that lists each insured on a policy as a Client, with a party
 * id and whether to show birth date or age. It names the reference annuitant as the younger
 * client.
 */
using System.Linq;
using System.Xml.Linq;
using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Extensions;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.TalbeRio
{
    public class UnderwritingRequirementsXmlGenerator : IUnderwritingRequirementsXmlGenerator
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public UnderwritingRequirementsXmlGenerator(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public XElement GenerateXml(int policyId, Models.DatabaseContexts.IFendeVanDbContext dbContext = null)
        {
            // The passed context is replaced by one from the factory for the common schema, so a
            // caller's context is never used.
            dbContext = _dbContextFactory.Get(SchemaName.Common);

            var policy = dbContext.Policies.FirstOrDefault(c => c.PolicyId == policyId);

            var result = new XElement("ClientInformation");

            var clientsElement = new XElement("Clients");

            // A missing policy yields an empty ClientInformation with no Clients child.
            if (policy == null) return result;

            // First throws when no insured is the reference annuitant.
            var refInsured = policy.Insureds.First(rf => rf.IsReferenceAnnuitant());

            clientsElement.Add(new XElement("YoungerClient", string.Format("Insured_{0}", refInsured.InsuredId)));
            {
                foreach (var insured in policy.Insureds)
                {
                    var clientElement = new XElement("Client");
                    clientElement.Add(new XAttribute("PartyID", string.Format("Insured_{0}", insured.InsuredId)));
                    // BirthDate is written when the participant has a date of birth, and Age
                    // otherwise.
                    clientElement.Add(new XElement("DisplayAgeOrDOB", insured.Participant.HasDateOfBirth? "BirthDate":"Age"));

                    clientsElement.Add(new XElement(clientElement));
                }
            }

            result.Add(clientsElement);
             

            return result;
        }
    }
}
