/*
 * Policy id with an optional insured type for listing protections.
 */
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ObtenirProtectionsRequete
    {
        public int PoliceId { get; set; }

        public InsuredType? TypeAssure { get; set; }
    }
}
