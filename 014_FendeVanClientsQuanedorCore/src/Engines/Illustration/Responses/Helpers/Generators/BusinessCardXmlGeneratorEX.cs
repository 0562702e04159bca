/*
 * Adds address, bilingual professional title and network code elements to the business card XML
 * when the card is an IPABusinessCardEx. The interface call first builds the inherited XML. It
 * then appends Adresse1, Adresse2, CodePostal, Province, Ville, TitreFr and TitreEn in that order,
 * and CodeReseau last. The title names come from the card's designation navigation. The network
 * code is looked up in a context taken from the injected factory, not in the one passed in.
 */
using System.Linq;
using System.Xml.Linq;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators;
using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Responses.Helpers.Generators
{
    public class BusinessCardXmlGeneratorEx : BusinessCardXmlGenerator, IBusinessCardXmlGenerator
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly IResourceTool _resourceTool;

        #region BusinessCardXmlGeneratorEx

        public BusinessCardXmlGeneratorEx(IFendeVanDbContextFactory dbContextFactory, IResourceTool resourceTool)
        {
            _resourceTool = resourceTool;
            this.dbContextFactory = dbContextFactory;
        }

        #endregion

        #region IBusinessCardXmlGenerator

        XElement IBusinessCardXmlGenerator.GenerateXml(BusinessCard businessCard, FendeVan.Core.Models.DatabaseContexts.IFendeVanDbContext fendeVanDbContext)
        {
            // This binds to the inherited public GenerateXml and not to this explicit
            // implementation, so it does not recurse.
            XElement result = GenerateXml(businessCard, fendeVanDbContext);
            var businessCardEx = businessCard as IPABusinessCardEx;

            // Any other card type gets the inherited XML unchanged.
            if (businessCardEx != null)
            {
                result.Add(new XElement("Adresse1", businessCardEx.IPA_AdresseLigne1));
                result.Add(new XElement("Adresse2", businessCardEx.IPA_AdresseLigne2));
                result.Add(new XElement("CodePostal", businessCardEx.IPA_CodePostal));
                result.Add(new XElement("Province", businessCardEx.IPA_CodeProvince));
                result.Add(new XElement("Ville", businessCardEx.IPA_Ville));
                string titreFr = string.Empty;
                string titreEn = string.Empty;

                // With no designation id, both titles stay empty, but TitreFr and TitreEn are
                // still written.
                if (businessCardEx.IPA_DesignationProId.HasValue)
                {
                    // This keeps only the designation's names whose id matches the card's; Find
                    // below takes the first one for each language code.
                    var nomDesignations = businessCardEx.IPA_DesignationPro.IPADesignationsProNoms.FindAll(c => c.IPA_DesignationProId == businessCardEx.IPA_DesignationProId.Value).ToList();

                    // Find returns null when no name exists for the language, and the title
                    // is then left empty.
                    titreFr = nomDesignations.Find(x => x.IPA_CodeLangue == "fr")?.IPA_Nom ?? string.Empty;
                    titreEn = nomDesignations.Find(x => x.IPA_CodeLangue == "en")?.IPA_Nom ?? string.Empty;
                }
                result.Add(new XElement("TitreFr", titreFr));
                result.Add(new XElement("TitreEn", titreEn));

                //add the CodeReseau node value
                var dbContext = dbContextFactory.Get() as IPAFendeVanDbContext;
                // If the factory's context is not an IPAFendeVanDbContext, no CodeReseau element
                // is written.
                if (dbContext != null)
                {
                    var reseau = dbContext.IPAReseau.FirstOrDefault(x => x.IPA_ReseauId == businessCardEx.IPA_ReseauId);
                    // An id with no matching network row also leaves CodeReseau out.
                    if (reseau != null)
                    {
                        result.Add(new XElement("CodeReseau", reseau.IPA_CodeReseau));
                    }
                }
            }
            return result;
        }

        #endregion
    }
}
