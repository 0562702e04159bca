using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities
{
    /// <summary>
    /// Durations shared by the global projection across all coverages.
    /// </summary>
    public class DureesProjGlobale : IDureesProjGlobale
    {
        //Permet d'associer le nombre de mois total pour les projections d'illustration.
        public int FinProjectionIllustrationVU { get; set; }
        public List<int> DureeLapse { get; set; }
        public List<List<int>> DureeDepartIemeCoucheFondsVU { get; set; }

        public DureesProjGlobale()
        {
        }
    }
}
