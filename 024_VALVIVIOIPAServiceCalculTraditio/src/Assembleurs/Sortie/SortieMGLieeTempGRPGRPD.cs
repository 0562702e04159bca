    /*
     * Maps ten result column keys to output column names using a static table that Obtenir
     * queries. Keys not in the table return false.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieMGLieeTempGRPGRPD: ICorrespondanceColonnes
        {
            /// <summary>
            /// Keys are matched whole. "PrimeModaleCumulAnnuelGRPGRPDParCouvLiee" gives
            /// "PrimeGRPGRPD", while "PrimeModaleCumulAnnuelGRPParCouvLiee" is not listed and gives
            /// false.
            /// </summary>
            private static readonly Dictionary<string, string> _dict = new() {
            {"Annee","Annee"},
            {"AgePlusUn","Age"},
            {"Duree","Duree"},
            {"MontantAssuranceMGLiee","MontantAssuranceMG"},
            {"RemboursementDesPrimesAuDecesParCouvLiee","RemboursementDesPrimesAuDeces"},
            {"RemboursementDesPrimesParCouvLiee","RemboursementDesPrimes"},
            {"PourcentageRemboursementPrimesParCouvLiee","PourcentageRemboursementPrimes"},
            {"PrimeModaleCumulAnnuelBaseMGParCouvLiee","PrimeBase"},
            {"PrimeModaleCumulAnnuelGRPGRPDParCouvLiee","PrimeGRPGRPD"},
            {"PrimeModaleCumulAnnuelParCouvLiee","PrimeTotale"},
        };

            /// <summary>
            /// A null clef throws instead of returning false.
            /// </summary>
            public bool Obtenir(string clef, out string valeur) => _dict.TryGetValue(clef, out valeur);
        }

    }
