    /*
     * Maps ten result column keys to output column names through a static table. Obtenir reports
     * whether a key is listed and, if it is, gives its output name.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieMGLieeGRPDGMGEGRP: ICorrespondanceColonnes
        {
            /// <summary>
            /// "PrimeModaleGRPDGMGECumulAnnuelParCouv" lacks the "Liee" suffix that most other keys
            /// carry, so it must be passed in exactly that form to give "PrimeGRPDGMGE".
            /// </summary>
            private static readonly Dictionary<string, string> _dict = new() {
            {"Annee","Annee"},
            {"AgePlusUn","Age"},
            {"Duree","Duree"},
            {"MontantAssuranceMGLiee","MontantAssuranceMG"},
            {"RemboursementDesPrimesAuDecesParCouvLiee","RemboursementDesPrimesAuDeces"},
            {"RemboursementDesPrimesParCouvLiee","RemboursementDesPrimes"},
            {"PourcentageRemboursementPrimesParCouvLiee","PourcentageRemboursementPrimes"},
            {"PrimeModaleCumulAnnuelBaseGRPParCouvLiee","PrimeBaseGRP"},
            {"PrimeModaleGRPDGMGECumulAnnuelParCouv","PrimeGRPDGMGE"},
            {"PrimeModaleCumulAnnuelParCouvLiee","PrimeTotale"},
        };

            /// <summary>
            /// A null clef throws.
            /// </summary>
            public bool Obtenir(string clef, out string valeur) => _dict.TryGetValue(clef, out valeur);
        }

    }
