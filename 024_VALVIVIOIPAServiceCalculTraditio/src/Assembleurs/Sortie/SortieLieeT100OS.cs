    /*
     * Maps eight result column keys to output column names through a static table that Obtenir
     * reads. Any key not listed yields false.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieLieeT100OS : ICorrespondanceColonnes
        {
            /// <summary>
            /// A duplicate key here would throw during type initialization, because the initializer
            /// calls Add. For example, "MontantAssuranceOSLiee" maps to "MontantAssuranceOS".
            /// </summary>
            private static readonly Dictionary<string, string> _Dict = new()
            {
                {"Annee" , "Annee"},
                {"AgePlusUn" , "Age"},
                {"Duree" , "Duree"},
                {"MontantAssuranceVie" , "MontantAssurance"},
                {"MontantAssuranceOSLiee" ,"MontantAssuranceOS" },
                {"SurprimeTotaleModCumulAnnuelParCouvLiee" , "SurprimeTotale"},
                {"PrimeModaleCumulAnnuelParCouvLiee" , "PrimeAnnuelleVersee"},
                {"PrimeCumulativeCumulAnnuelParCouvLiee" , "PrimeVerseeCumulative"},
            };

            /// <summary>
            /// A null clef throws ArgumentNullException rather than returning false.
            /// </summary>
            public bool Obtenir(string clef, out string valeur) => _Dict.TryGetValue(clef, out valeur);
        }
    }
