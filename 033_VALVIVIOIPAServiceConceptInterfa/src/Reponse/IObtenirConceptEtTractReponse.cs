/*
 * Abstracts the ObtenirConceptEtTract result, returned by both IConcept interfaces, as a settable
 * list of IFichierConceptTract entries.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse
{
    public interface IObtenirConceptEtTractReponse
    {
        List<IFichierConceptTract> ListeFichierConceptEtTract { get; set; }
    }
}
