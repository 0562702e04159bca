/*
 * Asks for one insured's protections on a policy, filtered by a coverage type.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    public class ObtenirProtectionsAssureRequete : IObtenirProtectionsAssureRequete
    {
        public int PolicyId { get; set; }
        public int InsuredId { get; set; }
        public CoverageType CoverageType { get; set; }
    }
}
