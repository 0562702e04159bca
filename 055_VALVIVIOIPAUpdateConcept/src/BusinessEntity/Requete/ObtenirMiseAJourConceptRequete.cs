/*
 * Carries a last modification date and strategy count for both concepts and comparisons, mirroring
 * two ObtenirStrategieDerniereMAJReponse results.
 */
using System;

namespace VALVIVIO.IPA.UpdateConcept.BusinessEntity.Requete
{
    public class ObtenirMiseAJourConceptRequete
    {
        public DateTime DateDerniereModificationConcept { get; set; }
        public int NombreStrategieConcept { get; set; }
        public DateTime DateDerniereModificationComparaison { get; set; }
        public int NombreStrategieComparaison { get; set; }
    }
}
