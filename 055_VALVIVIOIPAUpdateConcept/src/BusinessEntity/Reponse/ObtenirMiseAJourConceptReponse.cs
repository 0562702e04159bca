using System.Collections.Generic;

namespace VALVIVIO.IPA.UpdateConcept.BusinessEntity.Reponse
{
    /// <summary>
    /// Carries the identifiers of concepts and comparisons that have an update available.
    /// </summary>
    public class ObtenirMiseAJourConceptReponse
    {
        /// <summary>
        /// Both lists start empty, so callers can add to them or loop over them without null
        /// checks.
        /// </summary>
        public ObtenirMiseAJourConceptReponse()
        {
            ListeIdComparaison = new List<int>();
            ListeIdConcept = new List<int>();
        }

        public List<int> ListeIdConcept { get; set; }
        public List<int> ListeIdComparaison { get; set; }
    }
}
