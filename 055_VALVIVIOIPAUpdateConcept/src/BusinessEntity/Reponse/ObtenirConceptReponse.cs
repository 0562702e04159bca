/*
 * Pairs a concept shell with a comparison shell in one service response.
 */
using VALVIVIO.IPA.Service.Core.Models.Models;

namespace VALVIVIO.IPA.UpdateConcept.BusinessEntity.Reponse
{
    public class ObtenirConceptReponse
    {
        public IPACoquilleConcept CoquilleConcept { get; set; }
        public IPACoquilleComparaison CoquilleComparaison { get; set; }
    }
}
