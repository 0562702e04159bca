using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Sortie;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Sortie
{
    /// <summary>
    /// Ne supporte pas la notion de génération donc utilise des clés manquantes.
    /// </summary>
    public class CorrespondanceProjectionsVUColonnes : ICorrespondanceColonnes
    {
        /// <summary>
        /// Unlike the other coverage mappings this one carries duration, age and cost columns but
        /// no dates. Unlisted keys return false with a null value.
        /// </summary>
        private static readonly Dictionary<string, string> _dict =
            new Dictionary<string, string>
            {
                { "DureeVU", "Duree" },
                { "AgePlusUnVU", "Age" },
                { "DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv", "CoutAssurance" },
                { "DeductionMensuelleSurprimeVUCumulAnnuelParCouv", "Surprime" },
                { "MontantAssuranceVUCumulAnnuelParCouv", "MontantAssurance" }
            };

        /// <summary>
        /// Correspond à la clé de dictionnaire ou l’interface devait acceder pour obtenir la valeur correspondant à la clé demandée.
        /// </summary>
        /// <param name="clef">Valeur interne</param>
        /// <param name="valeur">Valeur à sortir par une interface</param>
        /// <returns>Est-ce que la correspondance a été trouvée?</returns>
        public virtual bool Obtenir(string clef, out string valeur)
        {
            // A null key throws ArgumentNullException from the dictionary.
            return _dict.TryGetValue(clef, out valeur);
        }
    }
}
