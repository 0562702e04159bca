/*
 * Policy and protection ids, a cascade flag and an optional product code for deleting a guarantee.
 */
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class SupprimerGarantieRequete
    {
        public int PoliceId { get; set; }
        public int ProtectionId { get; set; }
        public bool Cascade { get; set; }
        public CoverageProductCode? CoverageProductCode { get; set; }
    }
}
