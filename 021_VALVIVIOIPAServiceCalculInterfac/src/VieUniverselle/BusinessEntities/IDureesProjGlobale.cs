using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities
{
    /// <summary>
    /// Durations needed only by the global projection across all coverages.
    /// </summary>
    public interface IDureesProjGlobale
    {
        /// <summary>
        /// Durée de fin de la projection de l'illustration
        /// </summary>
        int FinProjectionIllustrationVU { get; set; }

        /// <summary>
        /// Indique la durée de lapse pour chacune des couches de fonds
        /// </summary>
        List<int> DureeLapse { get; set; }

        // Variable permettant de faire interaction avec le tableauColonne(ATTENTION: pour le projectionGlobale seulement)
        /// <summary>
        /// Indique la durée de chaque couche du tableau de fonds pour chacune des couches de fonds
        /// </summary>
        List<List<int>> DureeDepartIemeCoucheFondsVU { get; set; }
    }
}
