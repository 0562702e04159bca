/*
 * One concept shell in the list ObtenirConceptEtTract returns, with Categorie taken from the
 * shell's market.
 */
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity;
using System;

namespace VALVIVIO.IPA.Service.Concept.BusinessEntity {
    public class FichierConceptTract : IFichierConceptTract {
        public String NomFichier { get; set; }
        public String Description { get; set; }
        public int IdCoquilleConcept { get; set; }
        public String Categorie { get; set; }
    }
}
