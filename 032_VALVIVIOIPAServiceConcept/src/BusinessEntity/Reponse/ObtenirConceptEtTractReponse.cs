/*
 * Payload of ObtenirConceptEtTract. That method always assigns the list, which is empty when no
 * shell matches the language.
 */
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Concept.BusinessEntity.Reponse {
    public class ObtenirConceptEtTractReponse : IObtenirConceptEtTractReponse {
        public List<IFichierConceptTract> ListeFichierConceptEtTract { get; set; }
    }
}
