    /*
     * Maps eight result column keys to output column names in one static table that Obtenir reads.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieMGLieePermGRP: ICorrespondanceColonnes
        {
            /// <summary>
            /// "PrimeCumulativeCumulAnnuelParCouvLiee" becomes "PrimeVerseeCumulative". The
            /// initializer's Add calls reject duplicate keys during type initialization.
            /// </summary>
            private static readonly Dictionary<string, string> _dict = new() {
            {"Annee","Annee"},
            {"AgePlusUn","Age"},
            {"Duree","Duree"},
            {"MontantAssuranceMGLiee","MontantAssuranceMG"},
            {"RemboursementDesPrimesParCouvLiee","RemboursementDesPrimes"},
            {"PourcentageRemboursementPrimesParCouvLiee","PourcentageRemboursementPrimes"},
            {"PrimeModaleCumulAnnuelParCouvLiee","PrimeTotale"},
            {"PrimeCumulativeCumulAnnuelParCouvLiee","PrimeVerseeCumulative"},
        };

            /// <summary>
            /// The lookup is case-sensitive. "AgePlusUn" gives true and "Age", but "ageplusun"
            /// gives false with valeur null.
            /// </summary>
            public bool Obtenir(string clef, out string valeur) => _dict.TryGetValue(clef, out valeur);
        }

    }
