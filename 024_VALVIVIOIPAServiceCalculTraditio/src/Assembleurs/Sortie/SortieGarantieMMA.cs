    /*
     * Maps calculation result column keys to output column names. A static table shared by every
     * instance holds the pairs, and Obtenir reports whether a key is listed.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieGarantieMMA : ICorrespondanceColonnes
        {
            private static readonly Dictionary<string, string> _dict = new() {
            {"Annee","Annee"},
            {"DateFinPrimes","DateFinPaiementCouverture"},
            {"DateExpiration","DateExpiration"},
            {"AgePlusUn","Age"},
            {"Duree","Duree"},
            {"MontantAssurance","MontantAssurance"},
            {"PrimeModaleCumulAnnuelParCouv", "PrimeAnnuelleVersee"},
            {"PrimeModaleMMACumulAnnuelParCouv","PrimeMMA"},
            {"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"},
        };

            /// <summary>
            /// The match is exact and case-sensitive. For example, "AgePlusUn" returns true with
            /// "Age", while "Age" returns false and leaves valeur null.
            /// </summary>
            public bool Obtenir(string clef, out string valeur) => _dict.TryGetValue(clef, out valeur);
        }
    }
