    /*
     * Maps nine result column keys to output column names through a static table that Obtenir
     * reads.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieMGTemporaireGRPD : ICorrespondanceColonnes
        {
            /// <summary>
            /// "RemboursementDesPrimesAuDeces" maps to itself and
            /// "PrimeModaleBaseMGCumulAnnuelParCouv" becomes "PrimeBase". A repeated key would
            /// throw during type initialization.
            /// </summary>
            private static readonly Dictionary<string, string> _dict = new() {
            {"Annee","Annee"},
            {"AgePlusUn","Age"},
            {"Duree","Duree"},
            {"MontantAssuranceMGLiee","MontantAssuranceMG"},
            {"RemboursementDesPrimesAuDeces","RemboursementDesPrimesAuDeces"},
            {"PrimeModaleBaseMGCumulAnnuelParCouv","PrimeBase"},
            {"PrimeModaleGRPDCumulAnnuelParCouv","PrimeGRPD"},
            {"PrimeModaleCumulAnnuelParCouv","PrimeTotale"},
            {"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"},
        };

            /// <summary>
            /// Unlisted keys return false with valeur null.
            /// </summary>
            public bool Obtenir(string clef, out string valeur) => _dict.TryGetValue(clef, out valeur);
        }

    }
