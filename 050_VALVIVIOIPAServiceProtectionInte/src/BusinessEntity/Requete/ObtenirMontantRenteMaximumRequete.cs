/*
 * Policy id and an optional product family for the maximum annuity lookup.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ObtenirMontantRenteMaximumRequete
    {
        public int PolicyId { get; set; }

        public PolicyProductType? CodeFamille { get; set; }
    }
}
