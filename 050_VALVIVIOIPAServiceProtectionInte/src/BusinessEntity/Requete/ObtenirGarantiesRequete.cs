/*
 * Identifies the policy both by id and by entity, with an optional special-quotation flag.
 */
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ObtenirGarantiesRequete
    {
        public int PoliceId { get; set; }

        public IPAPolicyEx Police { get; set; }

        public bool? EstCotationSpeciale { get; set; }
    }
}
