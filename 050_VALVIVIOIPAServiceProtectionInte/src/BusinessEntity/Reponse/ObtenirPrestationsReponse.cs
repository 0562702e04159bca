/*
 * Describes one benefit on a policy: its family as text, product code, lives type and the insured
 * it belongs to.
 */
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class ObtenirPrestationsReponse
    {
        public string Famille { get; set; }

        public CoverageProductCode ProductCode { get; set; }

        public CoverageLivesType CoverageLivesType { get; set; }

        public int AssureId { get; set; }
    }
}
