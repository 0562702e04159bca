    /*
     * Maps ten result column keys to output column names through one static table shared by every
     * instance. Obtenir looks keys up in it and reports whether they are listed.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieMGLieeGAVGMGEGRP: ICorrespondanceColonnes
        {
            /// <summary>
            /// For example, "MontantGAV" becomes "GAV" and "PrimeModaleCumulAnnuelParCouvLiee"
            /// becomes "PrimeTotale". A repeated key would throw at type initialization.
            /// </summary>
            private static readonly Dictionary<string, string> _dict = new() {
            {"Annee","Annee"},
            {"AgePlusUn","Age"},
            {"Duree","Duree"},
            {"MontantAssuranceMGLiee","MontantAssuranceMG"},
            {"MontantGAV","GAV"},
            {"RemboursementDesPrimesParCouvLiee","RemboursementDesPrimes"},
            {"PourcentageRemboursementPrimesParCouvLiee","PourcentageRemboursementPrimes"},
            {"PrimeModaleCumulAnnuelBaseGRPParCouvLiee","PrimeBaseGRP"},
            {"PrimeModaleGAVGMGECumulAnnuelParCouv","PrimeGAVGMGE"},
            {"PrimeModaleCumulAnnuelParCouvLiee","PrimeTotale"},
        };

            public bool Obtenir(string clef, out string valeur) => _dict.TryGetValue(clef, out valeur);
        }

    }
