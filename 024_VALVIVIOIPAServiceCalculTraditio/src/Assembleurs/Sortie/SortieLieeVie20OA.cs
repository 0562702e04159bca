    /*
     * Maps result column keys to output column names through a static table that Obtenir queries.
     * Each listed key gives exactly one name, and any unlisted key gives false.
     */
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
    using System.Collections.Generic;

    namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
    {
        public class SortieLieeVie20OA : ICorrespondanceColonnes
        {
            /// <summary>
            /// The keys "ValeurRachatGarantieAffichage" and "ValeurRachatEnPctPrimeCumulative" have
            /// no "Liee" suffix, so a lookup of "ValeurRachatGarantieAffichageLiee" returns false
            /// here.
            /// </summary>
            private static readonly Dictionary<string, string> _Dict = new()
            {
                {"Annee" , "Annee"},
                {"AgePlusUn" , "Age"},
                {"Duree" , "Duree"},
                {"MontantAssuranceVie" , "MontantAssurance"},
                {"RenteMensuelleAutonomieLiee" ,"RenteMensuelleAutonomie" },
                {"ValeurRachatGarantieAffichage","ValeurRachatGarantie"},
                {"AssuranceLibereeGarantie" , "AssuranceLibereeGarantie"},
                {"PrimeModaleCumulAnnuelParCouvLiee" , "PrimeAnnuelleVersee"},
                {"PrimeCumulativeCumulAnnuelParCouvLiee" , "PrimeVerseeCumulative"},
                {"ValeurRachatEnPctPrimeCumulative" , "ValeurRachatEnPctPrimeCumulative"},
            };

            /// <summary>
            /// Matching is ordinal and case-sensitive.
            /// </summary>
            public bool Obtenir(string clef, out string valeur) => _Dict.TryGetValue(clef, out valeur);
        }
    }
