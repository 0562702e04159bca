/*
 * Carries what is needed to create an illustration: a platform code, an optional portfolio, the
 * product family and codes, a description and an empty-policy flag.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public class CreerIllustrationRequete
    {
        public CreerIllustrationRequete()
        {
            // The index starts at 1, so a request built without setting it matches the assembler's
            // default index of 1.
            IndexeIllustration = 1;
        }

        public string CodePlateforme { get; set; }
        public int? PortfolioId { get; set; }
        public PolicyProductType Famille { get; set; }
        public int IndexeIllustration { get; set; }
        public string Description { get; set; }
        public bool CreerPoliceVide { get; set; }
        public string ProductCode { get; set; }
        public string OptionProductCode { get; set; }
    }
}
