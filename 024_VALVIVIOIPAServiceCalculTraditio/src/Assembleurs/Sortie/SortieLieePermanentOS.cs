    /*
     * Maps result column keys, most of them ending in "Liee", to output column names through a
     * static table that Obtenir queries. Keys missing from the table have no output name.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieLieePermanentOS : ICorrespondanceColonnes
        {
            /// <summary>
            /// Several keys lose their "Liee" suffix, so "ValeurRachatGarantieAffichageLiee"
            /// becomes "ValeurRachatGarantie". "Annee", "Duree" and "AssuranceLibereeGarantie" map
            /// to themselves.
            /// </summary>
            private static readonly Dictionary<string, string> _Dict = new()
            {
                {"Annee" , "Annee"},
                {"AgePlusUn" , "Age"},
                {"Duree" , "Duree"},
                {"MontantAssuranceVie" , "MontantAssurance"},
                {"MontantAssuranceOSLiee" ,"MontantAssuranceOS" },
                {"SurprimeTotaleModCumulAnnuelParCouvLiee" , "SurprimeTotale"},
                {"ValeurRachatGarantieAffichageLiee" ,"ValeurRachatGarantie"},
                {"AssuranceLibereeGarantie" , "AssuranceLibereeGarantie"},
                {"PrimeModaleCumulAnnuelParCouvLiee" , "PrimeAnnuelleVersee"},
                {"PrimeCumulativeCumulAnnuelParCouvLiee" , "PrimeVerseeCumulative"},
                {"ValeurRachatEnPctPrimeCumulativeLiee" , "ValeurRachatEnPctPrimeCumulative"},
            };

            /// <summary>
            /// TryGetValue leaves valeur null when it returns false.
            /// </summary>
            public bool Obtenir(string clef, out string valeur) => _Dict.TryGetValue(clef, out valeur);
        }
    }
