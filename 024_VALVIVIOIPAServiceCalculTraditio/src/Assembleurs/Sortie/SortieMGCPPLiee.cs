    /*
     * Maps ten result column keys to output column names in a static table that Obtenir reads. A
     * false return means the key has no output column.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieMGCPPLiee: ICorrespondanceColonnes
        {
            /// <summary>
            /// Output names do not follow the keys' wording. For example,
            /// "RemboursementDesPrimesParCouvLiee" becomes "PrestationSante" and
            /// "PrimeModaleCumulAnnuelParCouv" becomes "DebourseTotal".
            /// </summary>
            private static readonly Dictionary<string, string> _dict = new() {
            {"Annee","Annee"},
            {"AgePlusUn","Age"},
            {"Duree","Duree"},
            {"MontantAssuranceMGLiee","MontantAssuranceMG"},
            {"RemboursementDesPrimesAuDeces","PrestationAuDeces"},
            {"RemboursementDesPrimesParCouvLiee","PrestationSante"},
            {"PourcentagePrestationSanteParCouvLiee","PourcentagePrestationSante"},
            {"DebourseModalCieCumulAnnuelParCouv","DebourseCompagnie"},
            {"DebourseModalActionnaireCumulAnnuelParCouv","DebourseActionnaire"},
            {"PrimeModaleCumulAnnuelParCouv","DebourseTotal"},
        };

            /// <summary>
            /// valeur is null when false is returned.
            /// </summary>
            public bool Obtenir(string clef, out string valeur) => _dict.TryGetValue(clef, out valeur);
        }
    }
