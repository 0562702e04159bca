    /*
     * Translates result column keys to output column names through one static table that all
     * instances share and Obtenir reads.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieGarantieMU : ICorrespondanceColonnes
        {
            /// <summary>
            /// The collection initializer calls Add for each pair, so a repeated key would make
            /// type initialization throw. Here "PrimeModaleMUCumulAnnuelParCouv" is renamed to
            /// "PrimeMU".
            /// </summary>
            private static readonly Dictionary<string, string> _dict = new()
        {
            { "Annee", "Annee" },
            { "DateFinPrimes", "DateFinPaiementCouverture" },
            { "DateExpiration", "DateExpiration" },
            { "AgePlusUn", "Age" },
            { "Duree", "Duree" },
            { "MontantAssurance", "MontantAssurance" },
            { "PrimeModaleCumulAnnuelParCouv", "PrimeAnnuelleVersee" },
            { "PrimeModaleMUCumulAnnuelParCouv", "PrimeMU" },
            { "PrimeCumulativeCumulAnnuelParCouv", "PrimeVerseeCumulative" },
        };

            /// <summary>
            /// Returns false and a null valeur for any key that is not listed.
            /// </summary>
            public bool Obtenir(string clef, out string valeur) => _dict.TryGetValue(clef, out valeur);
        }
    }
