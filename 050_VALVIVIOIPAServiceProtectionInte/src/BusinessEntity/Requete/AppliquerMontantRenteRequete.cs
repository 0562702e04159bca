/*
 * Input for applying an annuity amount to a policy's family; the employment insurance flag is
 * nullable so it can stay unstated.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class AppliquerMontantRenteRequete
    {
        public int PoliceId { get; set; }

        public PolicyProductType CodeFamille { get; set; }

        public bool? CouvertAssuranceEmploi { get; set; }
    }
}
