using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Exceptions;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Globale
{
    /// <summary>
    /// Cette classe englobe les méthodes et propriétés communes pour le calcul de la durée de paiement abrégé.
    /// Il lui est donc possible de retrouver la durée de paiement abrégé de tout type d'option de participation (PAR, PV).
    /// </summary>
    public class DureePaimentAbrege : IDureePaimentAbrege
    {
        /// <summary>
        /// Column calculator shared by every step; the iteration workflow receives this same
        /// instance.
        /// </summary>
        private ICalculColonneProjGlobale _calculColonneProjGlobale;
        /// <summary>
        /// Resolved on first use by ObtenirFluxProjectionScenarioPAREclipseDePrimes, then reused
        /// for the life of this instance.
        /// </summary>
        private IWorkflow _workflowProjectionScenarioPAREclipseDePrimes;

        /// <summary>
        /// Constructeur de la classe DPA.
        /// </summary>
        /// <param name="calculColonneProjGlobale">Service de calcul d'une colonne utilisée dans la projection globale.</param>
        public DureePaimentAbrege(ICalculColonneProjGlobale calculColonneProjGlobale)
        {
            _calculColonneProjGlobale = calculColonneProjGlobale;
        }

        /// <summary>
        /// Obtient la durée tentative courante pour chaque scénario.
        /// </summary>
        /// <param name="scenario">Numéro du scénario.</param>
        /// <param name="iteration">Numéro de l'itération.</param>
        /// <param name="tableau">Le tableau contenant l'ensemble des colonnes.</param>
        /// <param name="donneesCouvs">Données des couvertures.</param>
        public void ObtenirDureeTentative(int scenario, int iteration, Tableau tableau, IDonneesCouvertures donneesCouvs)
        {
            // Null on the first pass for a scenario, when the table has no tentative duration
            // column yet.
            var colonneDureeTentative = ObtenirColonneDureeTentative(tableau, scenario);
            // Captured before the variable is overwritten below, because that call returns a
            // column in either case.
            var hasColonneDureeTentativeInitial = colonneDureeTentative != null;
            var colonneAjustementTentative = ObtenirColonneAjustementTentative(tableau, scenario);

            // Only the scenario number is set. The calculation reads no table or durations from
            // this context.
            var projectionGlobaleContext = new ProjectionGlobaleContext
                                                {
                                                    ScenarioEnCours = scenario
                                                };

            // Release type and maximum age come from the first coverage only. An empty coverage
            // list throws here.
            colonneDureeTentative = _calculColonneProjGlobale.DureeTentative(colonneDureeTentative
                                                                             , iteration
                                                                             , donneesCouvs.ListeCouvertures.First().DonneesCouvCourante.CodeTypeLiberation
                                                                             , donneesCouvs.FinPmtDesPrimesIllustration
                                                                             , donneesCouvs.ListeCouvertures[0].DonneesCouvCourante.AgeMaximum
                                                                             , colonneAjustementTentative
                                                                             , projectionGlobaleContext);

            // Adds the column only when it was created here, so the table never holds two columns
            // with the same scenario id.
            if (!hasColonneDureeTentativeInitial)
            {
                tableau.ColonneElements.Add(colonneDureeTentative);
            }
        }

        /// <summary>
        /// Obtient la durée de paiement abrégé lorsqu'au moins un scénario produit une éclipse de primes.
        /// </summary>
        /// <param name="tableau">Le tableau contenant l'ensemble des colonnes.</param>
        /// <param name="donneesCouvs">Données des couvertures.</param>
        public void ProjectionScenarioPAREclipseDePrimes(Tableau tableau, IDonneesCouvertures donneesCouvs)
        {
            // Participation option 4 has no premium-eclipse projection. The table is left
            // unchanged for it.
            if (donneesCouvs.OptionParticipation.ToString() != "4")
            {
                this.ObtenirFluxProjectionScenarioPAREclipseDePrimes().CalculerTableau(tableau, null, donneesCouvs);
            }
        }

        /// <summary>
        /// Calcule la projection d'un scénario PAR.
        /// </summary>
        /// <param name="tableau">Le tableau contenant l'ensemble des colonnes.</param>
        /// <param name="donneesCouvs">Données des couvertures.</param>
        public void ProjectionScenarioPAR(Tableau tableau, IDonneesCouvertures donneesCouvs)
        {
            // The workflow is chosen by the option number, so each participation option runs its
            // own projection.
            this.ObtenirFluxProjectionScenarioPAR(donneesCouvs.OptionParticipation).CalculerTableau(tableau, null, donneesCouvs);
        }

        /// <summary>
        /// Calcule la projection d'une itération pour le scénario 1 PAR.
        /// </summary>
        /// <param name="tableau">Le tableau contenant l'ensemble des colonnes de calcul.</param>
        /// <param name="tableauDestination">Le tableau de destination.</param>
        /// <param name="eclipsesPossible">Une liste contenant l'information sur les possibilités d'éclipses.</param>
        /// <param name="donneesCouvs">Données des couvertures.</param>
        public void ProjectionIterationPAR(Tableau tableau, Tableau tableauDestination, IList<bool> eclipsesPossible, IDonneesCouvertures donneesCouvs)
        {
            // Each bool becomes 1 or 0, one element per iteration, in list order.
            var colonneEclipsePossible = Colonne.Creer("EclipsePossible", donneesCouvs.ScenarioEnCours);
            colonneEclipsePossible.Elements.AddRange(eclipsesPossible.Select(Convert.ToDecimal));

            tableau.ColonneElements.Add(colonneEclipsePossible);

            // Counts columns before the workflow runs. Any column at or after this index was added
            // by the workflow.
            var compteurNombreColonnes = tableau.ColonneElements.Count;
            this.ObtenirFluxProjectionIterationPAR().CalculerTableau(tableau, null, donneesCouvs);

            if (compteurNombreColonnes != tableau.ColonneElements.Count)
            {
                // Only the newly added columns are copied to the destination. Earlier columns,
                // including EclipsePossible, stay in the source table.
                var derniereColonnes = tableau.ColonneElements.GetRange(compteurNombreColonnes, tableau.ColonneElements.Count - compteurNombreColonnes);
                tableauDestination.ColonneElements.AddRange(derniereColonnes);
            }
        }

        /// <summary>
        /// Calcule la prime annuelle versée.
        /// </summary>
        /// <param name="tableau">Le tableau contenant l'ensemble des colonnes.</param>
        /// <param name="donneesCouvs">Données des couvertures.</param>
        /// <param name="dureeEclipse">Durée de l'éclipse en cours.</param>
        /// <param name="ignorerEclipse">Indicateur pour ignorer l'éclipse.</param>
        public void CalculerPrimeAnnuelleVerseePAR(Tableau tableau, IDonneesCouvertures donneesCouvs, int dureeEclipse, bool ignorerEclipse)
        {
            var colonnePrimeModale = tableau.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuel");
            var colonnePrimeAnnuelleTotale = tableau.ColonneElements.Find(c => c.Id == "PrimeAnnuelleTotale");

            // A new context is built on each call, so nothing is shared between scenarios or
            // iterations.
            IProjectionGlobaleContext projectionGlobaleContext = new ProjectionGlobaleContext()
            {
                ScenarioEnCours = donneesCouvs.ScenarioEnCours,
                Tableau = tableau,
                Durees = new DureesProjGlobale()
                         {
                             FinProjectionIllustration = donneesCouvs.FinProjectionIllustration
                         }
            };

            // The flag is passed as 1 or 0, and the eclipse duration is passed for both duration
            // arguments.
            _calculColonneProjGlobale.PrimeAnnuelleVerseePAR(Convert.ToInt32(ignorerEclipse), colonnePrimeModale, dureeEclipse, dureeEclipse, donneesCouvs.FrequencePrime, colonnePrimeAnnuelleTotale, projectionGlobaleContext);
        }

        /// <summary>
        /// Calcule la surprime totale.
        /// </summary>
        /// <param name="tableau">Le tableau contenant l'ensemble des colonnes.</param>
        /// <param name="donneesCouvs">Données des couvertures.</param>
        /// <param name="dureeEclipse">Durée de l'éclipse en cours.</param>
        /// <param name="ignorerEclipse">Indicateur pour ignorer l'éclipse.</param>
        public void CalculerSurprimeTotalePAR(Tableau tableau, IDonneesCouvertures donneesCouvs, int dureeEclipse, bool ignorerEclipse)
        {
            var colonneSurprimeCumulAnnuelle = tableau.ColonneElements.Find(c => c.Id == "SurprimeTotaleCumulAnnuel");
            var colonneSurprimeAnnuelleTotale = tableau.ColonneElements.Find(c => c.Id == "SurprimeAnnuelleTotale");

            IProjectionGlobaleContext projectionGlobaleContext = new ProjectionGlobaleContext()
            {
                ScenarioEnCours = donneesCouvs.ScenarioEnCours,
                Tableau = tableau,
                Durees = new DureesProjGlobale()
                         {
                             FinProjectionIllustration = donneesCouvs.FinProjectionIllustration
                         }
            };

            // Same argument pattern as the paid annual premium: the flag as 1 or 0, and the
            // duration passed twice.
            _calculColonneProjGlobale.SurprimeTotalePAR(Convert.ToInt32(ignorerEclipse), colonneSurprimeCumulAnnuelle, dureeEclipse, dureeEclipse, donneesCouvs.FrequencePrime, colonneSurprimeAnnuelleTotale, projectionGlobaleContext);
        }

        /// <summary>
        /// Assigne si paiement abrégé possible.
        /// </summary>
        /// <param name="tableau">Le tableau contenant l'ensemble des colonnes.</param>
        /// <param name="scenario">Le scénario en cours.</param>
        /// <param name="finPmtDesPrimesIllustration">Fin du paiement des primes d'illustration.</param>
        /// <param name="finProjectionIllustration">Fin de la projection d'illustration.</param>
        /// <param name="eclipsesPossiblesCourante">Liste d'indicateurs de possibilité d'éclipse courant.</param>
        /// <returns><b>true</b> si le paiement abrégé est possible; <b>false</b> sinon.</returns>
        public bool AssignerPaiementAbregePossible(Tableau tableau
                                                   , int scenario
                                                   , int finPmtDesPrimesIllustration
                                                   , int finProjectionIllustration
                                                   , IList<bool> eclipsesPossiblesCourante)
        {
            // Throws if the scenario has no problem column. The check cannot silently pass.
            var colonneProblemeEclipse = ObtenirColonneProblemeEclipse(tableau, scenario);
            // Example: premiums end at 20 and the projection at 15, so the first 15 years are
            // checked. The column must hold at least that many elements, or GetRange throws.
            var minDurees = Math.Min(finPmtDesPrimesIllustration, finProjectionIllustration);

            // Shortened payment is possible only when every checked year has a zero problem value.
            var paiementAbregePossible = !colonneProblemeEclipse.Elements.GetRange(0, minDurees).Exists(x => x != 0);
            // Appended on every call, so each list position matches an iteration in call order.
            // IgnorerEclipse and ObtenirDureeEclipse depend on that order.
            eclipsesPossiblesCourante.Add(paiementAbregePossible);

            return paiementAbregePossible;
        }

        /// <summary>
        /// Vérifie si l'éclipse doit être ignorée.
        /// </summary>
        /// <param name="scenario">Numéro du scénario.</param>
        /// <param name="iteration">Numéro de l'itération.</param>
        /// <param name="eclipsesPossiblesCourante">Liste d'indicateurs de possibilité d'éclipse courant.</param>
        /// <returns><b>true</b> si l'éclipses est ignorée; <b>false</b> sinon.</returns>
        public bool IgnorerEclipse(int scenario, int iteration, IList<bool> eclipsesPossiblesCourante)
        {
            var retour = false;

            // Only the first iteration's result counts. Later iterations never raise or ignore
            // here.
            if (iteration == 1 && !eclipsesPossiblesCourante[0])
            {
                // In scenario 3, having no possible eclipse on the first iteration stops the
                // calculation with message IPA0172.
                if (scenario == 3)
                {
                    var messageCalcul = new MessageCalcul
                                        {
                                            NoMessage = "IPA0172",
                                            Severite = "B",
                                            Parametres = new List<object>()
                                        };
                    throw new CalculException(messageCalcul);
                }

                // In scenario 4, the same situation is not an error, and the eclipse is ignored
                // instead.
                if (scenario == 4)
                {
                    retour = true;
                }
            }

            return retour;
        }

        /// <summary>
        /// Obtient la durée de l'éclipse, qui est déterminée par une méthode différente selon le scénario.
        /// </summary>
        /// <param name="iteration">Numéro de l'itération en cours.</param>
        /// <param name="scenario">Le scénario en cours.</param>
        /// <param name="tableauDureeTentative">Le tableau contenant les colonnes de calcul de la durée tentative.</param>
        /// <param name="eclipsesPossible">Une liste contenant l'information sur les possibilités d'éclipses.</param>
        /// <returns>La durée de l'éclipse.</returns>
        public int ObtenirDureeEclipse(int iteration, int scenario, Tableau tableauDureeTentative, IList<bool> eclipsesPossible)
        {
            // Stays zero for the first iteration, and whenever the convergence test below fails.
            decimal dureeEclipse = default(decimal);

            if (iteration > 1)
            {
                var colonneDureeTentative = ObtenirColonneDureeTentative(tableauDureeTentative, scenario);
                var colonneDerniereBorneSuperieure = ObtenirColonneDerniereBorneSuperieure(tableauDureeTentative, scenario);
                var colonneDerniereBorneInferieure = ObtenirColonneDerniereBorneInferieure(tableauDureeTentative, scenario);
                // Example: iteration 3 gives 2. The bounds are read at index 1 and the tentative
                // duration at index 2.
                var dureeFinTentative = iteration - 1;

                var difference = colonneDerniereBorneSuperieure.Elements[dureeFinTentative - 1] - colonneDerniereBorneInferieure.Elements[dureeFinTentative - 1];
                // The mean of the last bounds is rounded to a whole year before it is compared
                // with the tentative duration.
                var moyenne = CalculHelper.RoundExacte((colonneDerniereBorneSuperieure.Elements[dureeFinTentative - 1] + colonneDerniereBorneInferieure.Elements[dureeFinTentative - 1]) / 2, 0);

                // The search has converged when the bounds are one year apart, the tentative
                // equals their rounded mean, and the previous attempt could not eclipse.
                if (difference == 1 
                    && moyenne == colonneDureeTentative.Elements[dureeFinTentative] 
                    && !eclipsesPossible[dureeFinTentative - 1])
                {
                    // If the current attempt can eclipse, its duration is used. Otherwise the
                    // duration from two positions back is used.
                    dureeEclipse = eclipsesPossible[dureeFinTentative] ? colonneDureeTentative.Elements[dureeFinTentative] : colonneDureeTentative.Elements[dureeFinTentative - 2];
                }
            }

            return Convert.ToInt32(dureeEclipse);
        }

        /// <summary>
        /// Unlike the other lookups, this one throws when the column is absent instead of returning
        /// null.
        /// </summary>
        public virtual IColonne ObtenirColonneProblemeEclipse(Tableau tableau, int scenario)
        {
            var colonne = tableau.ColonneElements.Find(c => c.Id == "ProblemeEclipse" + "_" + scenario);

            if (colonne == null)
            {
                throw new ArgumentException("Le tableau ne contient pas de colonne" + "ProblemeEclipse" + "_" + scenario);
            }

            return colonne;
        }

        /// <summary>
        /// Returns null when the column is absent. ObtenirDureeTentative relies on this to decide
        /// whether to add the column.
        /// </summary>
        public virtual IColonne ObtenirColonneDureeTentative(Tableau tableau, int scenario)
        {
            return tableau.ColonneElements.Find(c => c.Id == "DureeTentative" + "_" + scenario);
        }

        public virtual IColonne ObtenirColonneDerniereBorneSuperieure(Tableau tableau, int scenario)
        {
            return tableau.ColonneElements.Find(c => c.Id == "DerniereBorneSuperieure" + "_" + scenario);
        }

        public virtual IColonne ObtenirColonneDerniereBorneInferieure(Tableau tableau, int scenario)
        {
            return tableau.ColonneElements.Find(c => c.Id == "DerniereBorneInferieure" + "_" + scenario);
        }

        public virtual IColonne ObtenirColonneAjustementTentative(Tableau tableau, int scenario)
        {
            return tableau.ColonneElements.Find(c => c.Id == "AjustementTentative" + "_" + scenario);
        }

        /// <summary>
        /// Obtient le flux de projection scénario par éclipse de prime.
        /// </summary>
        /// <returns>Le flux de projection scénario par éclipse de prime.</returns>
        public virtual IWorkflow ObtenirFluxProjectionScenarioPAREclipseDePrimes()
        {
            // Resolved once and cached, so the same workflow instance serves every later call on
            // this object.
            if (_workflowProjectionScenarioPAREclipseDePrimes == null)
            {
                var factory = new CalculFactory();

                _workflowProjectionScenarioPAREclipseDePrimes = factory.TryResolve<IWorkflow>(1037400003, "EclipseDePrime");
            }

            return _workflowProjectionScenarioPAREclipseDePrimes;
        }

        /// <summary>
        /// Obtient le flux de projection scénario par option.
        /// </summary>
        /// <param name="optionParticipation">Numéro de l'option.</param>
        /// <returns>le flux de projection scénario par option.</returns>
        public virtual IWorkflow ObtenirFluxProjectionScenarioPAR(int optionParticipation)
        {
            // Not cached: each call resolves the workflow again for the given option.
            var factory = new CalculFactory();

            return factory.TryResolve<IWorkflow>(1037400003, optionParticipation.ToString());
        }

        /// <summary>
        /// Obtient le flux de projection d'une itération.
        /// </summary>
        /// <returns>le flux de projection scénario par itération.</returns>
        public virtual IWorkflow ObtenirFluxProjectionIterationPAR()
        {
            // A new workflow is created on each call, sharing this object's column calculator.
            return new WorkflowProjectionIterationPAR(_calculColonneProjGlobale);
        }
    }
}
