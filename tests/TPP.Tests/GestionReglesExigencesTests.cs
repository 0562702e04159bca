using System.Collections.Generic;
using System.Linq;
using VALVIVIO.TPP.Exceptions.Commun;
using VALVIVIO.TPP.ReglesExigences;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response;
using Xunit;

namespace TPP.Tests
{
    /// <summary>
    /// Calls the rules engine in-process, as 035's ServiceTPPLocal does, on the regles.xml that
    /// ships beside the rules assembly (XML mode, App.config).
    /// </summary>
    [Collection("GestionReglesExigences")]
    public class GestionReglesExigencesTests
    {
        private static Couverture Couverture(string typeProtection, string plan, double montant, string indTauxPref = "N")
        {
            return new Couverture { TypeProtection = typeProtection, Plan = plan, Montant = montant, IndTauxPref = indTauxPref, TypeDemande = "NA" };
        }

        private static ObtenirReglesExigencesRequest Requete(params InfoCouvertureAssure[] assures)
        {
            return new ObtenirReglesExigencesRequest { Systeme = "IPA", LigneAffaire = "IN", Reseau = "AGT", TypePreneur = "P", Assures = assures.ToList() };
        }

        private static List<string> Codes(List<Exigence> exigences)
        {
            return exigences.Select(e => e.CodeExigenceVALVIVIO).ToList();
        }

        /// <summary>Two insured persons with two coverages each, the request of both modes' tests.</summary>
        internal static ObtenirReglesExigencesRequest RequeteDeuxAssures()
        {
            return Requete(
                new InfoCouvertureAssure
                {
                    Identifiant = "A1", Age = 45,
                    Couvertures = new List<Couverture> { Couverture("Life", "T20", 250000, "O"), Couverture("CI", "C10", 100000) }
                },
                new InfoCouvertureAssure
                {
                    Identifiant = "A2", Age = 62,
                    Couvertures = new List<Couverture> { Couverture("Life", "T20", 400000), Couverture("Life", "T20", 200000) }
                });
        }

        [Fact]
        public void ObtenirReglesExigences_DeuxAssures_DonneLesExigencesDesRegles()
        {
            ObtenirReglesExigencesResponse response = new GestionReglesExigences().ObtenirReglesExigences(RequeteDeuxAssures());

            Assert.Equal(new[] { "A1", "A2" }, response.Assures.Select(a => a.Identifiant));
            // 45 years, 250 000 of life: the age-and-amount table gives QM; the CI coverage meets
            // the QCI rule and its chart is Default.
            Assert.Equal(new[] { "QM", "QCI" }, Codes(response.Assures[0].Exigences));
            // 62 years, 400 000 + 200 000 of the same type counted together: the 500 000 band above
            // 51 gives QM, EXAM and ECG, EXAM includes QM, and the amount meets the RAPINS rule.
            Assert.Equal(new[] { "EXAM", "ECG", "RAPINS" }, Codes(response.Assures[1].Exigences));
            Exigence rapins = response.Assures[1].Exigences[2];
            Assert.Equal("2", rapins.CodeExigenceAcord);
            Assert.Equal("Inspection", rapins.TypeExigence);
            Assert.True(rapins.ExigenceInterne);
            // The DEFAULT rule holds for every coverage but is a policy requirement, kept once;
            // FINENT asks for a company owner.
            Assert.Equal(new[] { "PROPOS" }, Codes(response.Police.Exigences));
        }

        [Fact]
        public void ObtenirReglesExigences_PlanAbsent_LanceErreurParamAbsent()
        {
            var request = Requete(new InfoCouvertureAssure
            {
                Identifiant = "A1", Age = 45,
                Couvertures = new List<Couverture> { Couverture("Life", null, 250000) }
            });

            var ex = Assert.Throws<TPPValidationException>(() => new GestionReglesExigences().ObtenirReglesExigences(request));

            Assert.Equal(17601, ex.NoErreur);
            Assert.Equal(new[] { "Plan" }, ex.Parametres);
        }

        [Fact]
        public void ObtenirReglesExigences_LigneAffaireHorsDomaine_LanceErreurValeurNonDansDomaine()
        {
            var request = Requete(new InfoCouvertureAssure
            {
                Identifiant = "A1", Age = 45,
                Couvertures = new List<Couverture> { Couverture("Life", "T20", 250000) }
            });
            request.LigneAffaire = "XX";

            var ex = Assert.Throws<TPPValidationException>(() => new GestionReglesExigences().ObtenirReglesExigences(request));

            Assert.Equal(17607, ex.NoErreur);
            Assert.Equal(new[] { "XX", "LigneAffaire" }, ex.Parametres);
        }
    }
}
