using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Sortie;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Sortie
{
    /// <summary>
    /// Ne supporte pas la notion de génération donc utilise des clés manquantes.
    /// </summary>
    public class CorrespondanceProjectionsCGA00Colonnes : ICorrespondanceColonnes
    {
        /// <summary>
        /// Lookups are exact and case-sensitive; an unlisted key makes Obtenir return false with a
        /// null value, and only these five columns are exported.
        /// </summary>
        private static readonly Dictionary<string, string> _dict =
            new Dictionary<string, string>
            {
                { "DateProjectionVU", "DateEtablissement" },
                { "CoutGAVUCumulAnnuelParCouv", "CoutGA" },
                { "MontantAssuranceVUCumulAnnuelParCouv", "MontantAssurance" },
                { "DateFinPrimesVU", "DateFinPaiementCouverture" },
                { "DateExpirationVU", "DateExpiration" }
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
