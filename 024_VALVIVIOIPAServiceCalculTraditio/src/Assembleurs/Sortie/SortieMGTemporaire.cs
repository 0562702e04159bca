    /*
     * Maps six result column keys to output column names in a static table that Obtenir reads.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieMGTemporaire: ICorrespondanceColonnes
        {
            /// <summary>
            /// "MontantAssuranceMGLiee" keeps its suffix here, but the Prime keys have none, so
            /// "PrimeModaleCumulAnnuelParCouvLiee" would return false.
            /// </summary>
            private static readonly Dictionary<string, string> _dict = new() {
            {"Annee","Annee"},
            {"AgePlusUn","Age"},
            {"Duree","Duree"},
            {"MontantAssuranceMGLiee","MontantAssuranceMG"},
            {"PrimeModaleCumulAnnuelParCouv","PrimeTotale"},
            {"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"},
        };

            public bool Obtenir(string clef, out string valeur) => _dict.TryGetValue(clef, out valeur);
        }

    }
