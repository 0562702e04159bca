/*
 * Policy id and the product code naming the protection regime to switch to.
 */
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ModifierRegimeProtectionRequete
    {
        public int PoliceId { get; set; }

        public CoverageProductCode RegimeProtection { get; set; }
    }
}
