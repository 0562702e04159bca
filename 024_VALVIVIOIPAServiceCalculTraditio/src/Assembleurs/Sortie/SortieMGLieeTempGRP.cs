    /*
     * Maps ten result column keys to output column names through one static table. Obtenir returns
     * true and the name for a listed key, and false otherwise.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieMGLieeTempGRP: ICorrespondanceColonnes
        {
            /// <summary>
            /// The Prime keys map separately. For example,
            /// "PrimeModaleCumulAnnuelBaseMGParCouvLiee" maps to "PrimeBase" and
            /// "PrimeModaleCumulAnnuelGRPParCouvLiee" maps to "PrimeGRP".
            /// </summary>
            private static readonly Dictionary<string, string> _dict = new() {
            {"Annee","Annee"},
            {"AgePlusUn","Age"},
            {"Duree","Duree"},
            {"MontantAssuranceMGLiee","MontantAssuranceMG"},
            {"RemboursementDesPrimesParCouvLiee","RemboursementDesPrimes"},
            {"PourcentageRemboursementPrimesParCouvLiee","PourcentageRemboursementPrimes"},
            {"PrimeModaleCumulAnnuelBaseMGParCouvLiee","PrimeBase"},
            {"PrimeModaleCumulAnnuelGRPParCouvLiee","PrimeGRP"},
            {"PrimeModaleCumulAnnuelParCouvLiee","PrimeTotale"},
            {"PrimeCumulativeCumulAnnuelParCouvLiee","PrimeVerseeCumulative"},
        };

            /// <summary>
            /// valeur is null when false is returned.
            /// </summary>
            public bool Obtenir(string clef, out string valeur) => _dict.TryGetValue(clef, out valeur);
        }

    }
