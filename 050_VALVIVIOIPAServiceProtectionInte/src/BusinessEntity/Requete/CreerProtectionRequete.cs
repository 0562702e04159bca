/*
 * Input for creating a protection: the policy entity, the ACORD2 coverage product, a product
 * family and a waiting period as text.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class CreerProtectionRequete
    {
        public IPAPolicyEx PoliceEntite { get; set; }

        public CoverageProduct CoverageProduct { get; set; }

        public PolicyProductType TypeProduit { get; set; }

        public string PeriodeAttente { get; set; }
    }
}
