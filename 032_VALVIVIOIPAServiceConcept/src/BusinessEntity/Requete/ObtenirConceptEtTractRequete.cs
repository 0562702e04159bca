/*
 * Request for ObtenirConceptEtTract. An empty or null Langue makes that method throw.
 */
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Concept.BusinessEntity.Requete {
    public class ObtenirConceptEtTractRequete : IObtenirConceptEtTractRequete {
        public string Langue { get; set; }
    }
}
