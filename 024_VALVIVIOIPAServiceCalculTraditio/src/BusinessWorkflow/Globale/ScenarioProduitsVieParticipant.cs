using VALVIVIO.IPA.Service.Calcul.Exceptions;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Globale;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Globale;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    /// <summary>
    /// Workflow contenant les processus pouvant être utilisés lors du traitement des scénarios des produits vie participant
    /// </summary>
    public class ScenarioProduitsVieParticipant : IScenarioProduitsVieParticipant
    {
        /// <summary>
        /// Performs the participating projections for each scenario; only assigned in the
        /// constructor.
        /// </summary>
        private VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Globale.IDureePaimentAbrege _dureePaiementAbrege;

        public ScenarioProduitsVieParticipant(
            VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Globale.IDureePaimentAbrege dureePaiementAbrege)
        {
            this._dureePaiementAbrege = dureePaiementAbrege;
        }

        /// <summary>
        /// Traitement du scenarios des produits vie participant
        /// </summary>
        /// <param name="tableau">Tableau cible.</param>
        /// <param name="donneesCouvs">Donnees de couvertures.</param>
        public void Calculer(Tableau tableau, IDonneesCouvertures donneesCouvs, DureePaiementAbrege[] durees)
        {
            // Assigner les durees du paiement abrege
            this.AssignerDureesPaiementAbrege(donneesCouvs, durees);

            // Traitement des scenario 1 a 4
            for (var i = 1; i <= 4; i++)
            {
                // Scenario en cours
                donneesCouvs.ScenarioEnCours = i;

                // Scenarios 1 and 2 (base and pessimistic) always run; 3 and 4 run only when a
                // shortened payment code is set.
                if (i <= 2) // Base et Pessimiste
                {
                    this.TraiterScenariosBaseEtPessimistes(tableau, donneesCouvs, durees);
                }
                else // Service et Illustration
                {
                    if (donneesCouvs.CodePaiementAbrege != 0)
                        this.TraiterScenariosPaiementAbrege(tableau, donneesCouvs, durees);
                }
            }

            // Remettre les durees d'éclipse avant les scenarios des produits vie participant pour continuer le traitement (Chaque produit gère sa durée)
            this.AssignerDureesPaiementAbrege(donneesCouvs, durees);
        }

        /// <summary>
        /// Assigner les durees du paiement abrege
        /// </summary>
        public virtual void AssignerDureesPaiementAbrege(IDonneesCouvertures donneesCouvs, DureePaiementAbrege[] durees)
        {
            if (durees != null)
            {
                // Index 0 and 1 are the base and pessimistic scenarios, which get -1 and are never
                // ignored; indexes 2 and 3 come from durees, which must hold at least 4 entries.
                donneesCouvs.DureeEclipse = new List<int> { -1, -1, durees[2].DureeEclipse, durees[3].DureeEclipse };
                donneesCouvs.IgnorerEclipse = new List<int> { 0, 0, Convert.ToInt32(durees[2].IgnorerEclipse), Convert.ToInt32(durees[3].IgnorerEclipse) };
            }
            else
            {
                // With no computed durations, scenarios 3 and 4 are flagged to ignore the eclipse
                // (1).
                donneesCouvs.DureeEclipse = new List<int> { -1, -1, -1, -1 };
                donneesCouvs.IgnorerEclipse = new List<int> { 0, 0, 1, 1 };
            }
        }

        /// <summary>
        /// Traitement des scenarios base et pessimiste
        /// </summary>
        public virtual void TraiterScenariosBaseEtPessimistes(Tableau tableau, IDonneesCouvertures donneesCouvs, DureePaiementAbrege[] durees)
        {
            // The option is compared through its string form, so "4" must match ToString() of
            // whatever type OptionParticipation has.
            if (donneesCouvs.OptionParticipation.ToString() == "4")
            {
                // Recuperer durée d'éclipse + code d'évaluation simple si présent
                var dureeEclipse = 0;
                var ignorerEclipse = false;
                if (durees != null)
                {
                    // Scenario numbers are 1-based; the durations array is 0-based.
                    dureeEclipse = durees[donneesCouvs.ScenarioEnCours - 1].DureeEclipse;
                    ignorerEclipse = durees[donneesCouvs.ScenarioEnCours - 1].IgnorerEclipse;
                }

                // Calcul des sommes échues dans les éclipses pour Option participation = 4
                this._dureePaiementAbrege.CalculerPrimeAnnuelleVerseePAR(tableau, donneesCouvs, dureeEclipse, ignorerEclipse);
                this._dureePaiementAbrege.CalculerSurprimeTotalePAR(tableau, donneesCouvs, dureeEclipse, ignorerEclipse);
            }
            else
            {
                // Calcul des sommes échues dans les éclipses de primes
                this._dureePaiementAbrege.ProjectionScenarioPAREclipseDePrimes(tableau, donneesCouvs);
            }

            // Traitement les scénarios pessimiste et best estimate
            this._dureePaiementAbrege.ProjectionScenarioPAR(tableau, donneesCouvs);
        }

        /// <summary>
        /// Traitement des scenarios service et illustration
        /// </summary>
        public virtual void TraiterScenariosPaiementAbrege(Tableau tableau, IDonneesCouvertures donneesCouvs, DureePaiementAbrege[] durees)
        {
            // Code 2 means a duration is specified by the user; codes 1 and 3 go through the
            // default flow.
            if (donneesCouvs.CodePaiementAbrege == 2) // Spécifier la durée
                this.TraiterScenariosPaiementAbregeSpecifie(tableau, donneesCouvs, durees);
            else
                this.TraiterScenariosPaiementAbregeAutres(tableau, donneesCouvs, durees);
        }

        /// <summary>
        /// Traitement des scenarios service et illustration avec paiement abrege code 1 et 3
        /// </summary>
        public virtual void TraiterScenariosPaiementAbregeAutres(Tableau tableau, IDonneesCouvertures donneesCouvs, DureePaiementAbrege[] durees)
        {
            // Lancement des traitements des scénarios paiements abrégés 
            this.LancerFluxScenariosPaiementAbrege(tableau, donneesCouvs);

            // Un message d'avertissement si éclipse non calculée dans le scénario illustration
            if (donneesCouvs.ScenarioEnCours == 3) // Scenario illustration
                tableau.MessagesCalcul.Add(
                    new VALVIVIO.IPA.Service.Calcul.BusinessEntities.MessageCalcul
                    { NoMessage = "IPA0170", Severite = "A", Parametres = new List<object> { durees[donneesCouvs.ScenarioEnCours - 1].DureeEclipse }});
        }

        public virtual void LancerFluxScenariosPaiementAbrege(Tableau tableau, IDonneesCouvertures donneesCouvs)
        {
            // Calcul des sommes échues dans les éclipses de primes pour ABP
            this._dureePaiementAbrege.ProjectionScenarioPAREclipseDePrimes(tableau, donneesCouvs);

            // Traitement les scénarios de paiements abrégés 
            this._dureePaiementAbrege.ProjectionScenarioPAR(tableau, donneesCouvs);
        }

        /// <summary>
        /// Traitement des scenarios service et illustration avec paiement abrege code 2 - Duree specifie
        /// </summary>
        public virtual void TraiterScenariosPaiementAbregeSpecifie(Tableau tableau, IDonneesCouvertures donneesCouvs, DureePaiementAbrege[] durees)
        {
            // Branch order matters: a specified duration past the end of premium payment is
            // checked first, so the smaller-than-eclipse test only sees durations within the
            // payment period.
            if (donneesCouvs.DureeEclipseSpecifie > donneesCouvs.FinPmtDesPrimesIllustration)
            {
                this.TraiterScenariosPaiementAbregeSpecifieGrandFinPmt(tableau, donneesCouvs, durees);
            }
            else if (donneesCouvs.DureeEclipseSpecifie < durees[donneesCouvs.ScenarioEnCours - 1].DureeEclipse)
            {
                this.TraiterScenariosPaiementAbregeSpecifiePetit(tableau, donneesCouvs, durees);
            }
            else if (donneesCouvs.DureeEclipseSpecifie >= durees[donneesCouvs.ScenarioEnCours - 1].DureeEclipse)
            {
                this.TraiterScenariosPaiementAbregeSpecifieGrandEgal(tableau, donneesCouvs, durees);
            }
        }

        /// <summary>
        /// Specified duration shorter than the computed eclipse: blocking error (severity B) in
        /// scenario 3, and in scenario 4 it is raised to the eclipse duration for the run.
        /// </summary>
        public virtual void TraiterScenariosPaiementAbregeSpecifiePetit(Tableau tableau, IDonneesCouvertures donneesCouvs, DureePaiementAbrege[] durees)
        {
            // Exception dans le cas d'un paiement abrege illustration
            if (donneesCouvs.ScenarioEnCours == 3)
            {
                string message;
                int arg;

                // Assigner le message selon le type de paiement abrege
                if (donneesCouvs.TypePaiementAbrege == 1)
                {
                    message = "IPA0174";
                    arg = durees[donneesCouvs.ScenarioEnCours - 1].DureeEclipse;
                }
                else if (donneesCouvs.TypePaiementAbrege == 2)
                {
                    message = "IPA0173";
                    var ageGaranti = donneesCouvs.ListeCouvertures.First().DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "AgePlusUn");
                    // AgePlusUn is read from the first coverage; the element at eclipse duration
                    // minus 1 gives the age for the 1-based duration, e.g. duration 10 reads index
                    // 9.
                    arg = Convert.ToInt32(ageGaranti.Elements[durees[donneesCouvs.ScenarioEnCours - 1].DureeEclipse - 1]);
                }
                else
                {
                    throw new ArgumentException("TypePaiementAbrege " + donneesCouvs.TypePaiementAbrege + " non supporté.");
                }

                throw new CalculException(
                new VALVIVIO.IPA.Service.Calcul.BusinessEntities.MessageCalcul
                {
                    NoMessage = message,
                    Severite = "B",
                    Parametres = new List<object> { arg }
                }
                );
            }
            else if (donneesCouvs.ScenarioEnCours == 4)
            {
                // Restaure la duree d'éclipse pour eviter de propager le bogue dans le calcul de la participation
                var tmpDureeEclipseSpecifie = donneesCouvs.DureeEclipseSpecifie;

                // Calcul service illustration paiement abrege Specifie
                if (donneesCouvs.DureeEclipseSpecifie < durees[donneesCouvs.ScenarioEnCours - 1].DureeEclipse)
                    donneesCouvs.DureeEclipseSpecifie = durees[donneesCouvs.ScenarioEnCours - 1].DureeEclipse;

                // The specified duration is restored after the run so that later participation
                // steps see the value the user entered.
                this.TraiterScenariosPaiementAbregeAutres(tableau, donneesCouvs, durees);

                donneesCouvs.DureeEclipseSpecifie = tmpDureeEclipseSpecifie;
            }
        }

        /// <summary>
        /// Specified duration past the end of premium payment: same handling as the too-short case,
        /// but scenario 3 reports both the eclipse and the end of payment.
        /// </summary>
        public virtual void TraiterScenariosPaiementAbregeSpecifieGrandFinPmt(Tableau tableau, IDonneesCouvertures donneesCouvs, DureePaiementAbrege[] durees)
        {
            // Exception dans le cas d'un paiement abrege illustration
            if (donneesCouvs.ScenarioEnCours == 3)
            {
                string message;
                var args = new List<Object>(2);

                // Assigner le message selon le type de paiement abrege
                if (donneesCouvs.TypePaiementAbrege == 1)
                {
                    message = "IPA0183";
                    args.Add(durees[donneesCouvs.ScenarioEnCours - 1].DureeEclipse);
                    args.Add(donneesCouvs.FinPmtDesPrimesIllustration);
                }
                else if (donneesCouvs.TypePaiementAbrege == 2)
                {
                    message = "IPA0182";
                    var ageGaranti = donneesCouvs.ListeCouvertures.First().DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "AgePlusUn");
                    var arg1 = ageGaranti.Elements[durees[donneesCouvs.ScenarioEnCours - 1].DureeEclipse - 1];
                    args.Add(Convert.ToInt32(arg1));
                    // End of premium payment is also 1-based, so subtract 1 to read the matching
                    // age.
                    var arg2 = ageGaranti.Elements[donneesCouvs.FinPmtDesPrimesIllustration - 1];
                    args.Add(Convert.ToInt32(arg2));

                }
                else
                {
                    throw new ArgumentException("TypePaiementAbrege " + donneesCouvs.TypePaiementAbrege + " non supporté.");
                }

                throw new CalculException(
                new VALVIVIO.IPA.Service.Calcul.BusinessEntities.MessageCalcul
                {
                    NoMessage = message,
                    Severite = "B",
                    Parametres = args
                }
                );
            }
            else if (donneesCouvs.ScenarioEnCours == 4)
            {
                var tmpDureeEclipseSpecifie = donneesCouvs.DureeEclipseSpecifie;

                // Calcul service illustration paiement abrege Specifie
                if (donneesCouvs.DureeEclipseSpecifie < durees[donneesCouvs.ScenarioEnCours - 1].DureeEclipse)
                    donneesCouvs.DureeEclipseSpecifie = durees[donneesCouvs.ScenarioEnCours - 1].DureeEclipse;

                this.TraiterScenariosPaiementAbregeAutres(tableau, donneesCouvs, durees);

                donneesCouvs.DureeEclipseSpecifie = tmpDureeEclipseSpecifie;
            }
        }

        /// <summary>
        /// Specified duration at least the computed eclipse: it is stored for this scenario, and
        /// only a warning (severity A) is raised in scenario 3.
        /// </summary>
        public virtual void TraiterScenariosPaiementAbregeSpecifieGrandEgal(Tableau tableau, IDonneesCouvertures donneesCouvs, DureePaiementAbrege[] durees)
        {
            // Assigner la durée d'éclipse spécifiée au scénario en cours
            donneesCouvs.DureeEclipse[donneesCouvs.ScenarioEnCours - 1] = donneesCouvs.DureeEclipseSpecifie;

            // Pour illustration afficher un message non bloquant
            if (donneesCouvs.ScenarioEnCours == 3)
            {
                string message;
                int arg;

                // Assigner le message selon le type de paiement abrege
                if (donneesCouvs.TypePaiementAbrege == 1)
                {
                    message = "IPA0170";
                    arg = donneesCouvs.DureeEclipseSpecifie;
                }
                else if (donneesCouvs.TypePaiementAbrege == 2)
                {
                    message = "IPA0171";
                    var ageGaranti = donneesCouvs.ListeCouvertures.First().DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "AgePlusUn");
                    arg = Convert.ToInt32(ageGaranti.Elements[donneesCouvs.DureeEclipseSpecifie - 1]);
                }
                else
                {
                    throw new ArgumentException("TypePaiementAbrege " + donneesCouvs.TypePaiementAbrege + " non supporté.");
                }

                // Ajouter le message avertissement au tableau
                tableau.MessagesCalcul.Add(
                    new VALVIVIO.IPA.Service.Calcul.BusinessEntities.MessageCalcul
                    { NoMessage = message, Severite = "A", Parametres = new List<object> { arg } });
            }

            // Traiter scénarios paiements abrégés
            this.LancerFluxScenariosPaiementAbrege(tableau, donneesCouvs);
        }
    }
}
