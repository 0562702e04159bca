using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        /// <summary>
        /// Totals the per-coverage "DebourseAnnuelCie" columns into a single column for durations 1
        /// to the end of the projection. A coverage without that column contributes nothing. If no
        /// coverage has it, every duration sums to 0.
        /// </summary>
        public IColonne DebourseAnnuelCieTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var finProjIllustration = context.Durees.FinProjectionIllustration;
            var nouvelleColonne = Colonne.Creer(finProjIllustration, "DebourseAnnuelCieTotal");
            // The array is materialized once so the coverage columns are not searched again at
            // every duration. Column ids are matched exactly, including case.
            var couvertureDebourseAnnuelCie = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "DebourseAnnuelCie").ToArray();
            for (int iDuree = 1; iDuree <= finProjIllustration; iDuree++)
            {
                nouvelleColonne.Elements.Add(couvertureDebourseAnnuelCie.Sum(x=>GestionListeValeur.ObtenirElement(x,iDuree)));
            }

            // Each total column is also registered in the global table, so calling it twice adds a
            // duplicate column.
            context.Tableau.ColonneElements.Add(nouvelleColonne);
            return nouvelleColonne;
        }

        public IColonne DebourseActionnaireTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var finProjIllustration = context.Durees.FinProjectionIllustration;
            var nouvelleColonne = Colonne.Creer(finProjIllustration, "DebourseActionnaireTotal");
            // The per-coverage id read here is "DebourseModalActionnaire", not the monthly one. It
            // is the modal amount for each coverage.
            var couvertureDebourseMensualActionnaire = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "DebourseModalActionnaire").ToArray();
            for (int iDuree = 1; iDuree <= finProjIllustration; iDuree++)
            {
                nouvelleColonne.Elements.Add(couvertureDebourseMensualActionnaire.Sum(x=>GestionListeValeur.ObtenirElement(x,iDuree)));
            }

            context.Tableau.ColonneElements.Add(nouvelleColonne);
            return nouvelleColonne;
        }

        public IColonne DebourseCieTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var finProjIllustration = context.Durees.FinProjectionIllustration;
            var nouvelleColonne = Colonne.Creer(finProjIllustration, "DebourseCieTotal");
            var couvertureDebourseModalCie = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "DebourseModalCie").ToArray();
            for (int iDuree = 1; iDuree <= finProjIllustration; iDuree++)
            {
                nouvelleColonne.Elements.Add(couvertureDebourseModalCie.Sum(x=>GestionListeValeur.ObtenirElement(x,iDuree)));
            }

            context.Tableau.ColonneElements.Add(nouvelleColonne);
            return nouvelleColonne;
        }

        public IColonne DebourseMensuelActionnaireTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var finProjIllustration = context.Durees.FinProjectionIllustration;
            var nouvelleColonne = Colonne.Creer(finProjIllustration, "DebourseMensuelActionnaireTotal");
            var couvertureDebourseMensualActionnaire = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "DebourseMensuelActionnaire").ToArray();
            for (int iDuree = 1; iDuree <= finProjIllustration; iDuree++)
            {
                nouvelleColonne.Elements.Add(couvertureDebourseMensualActionnaire.Sum(x=>GestionListeValeur.ObtenirElement(x,iDuree)));
            }

            context.Tableau.ColonneElements.Add(nouvelleColonne);
            return nouvelleColonne;
        }

        public IColonne DebourseMensuelCieTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var finProjIllustration = context.Durees.FinProjectionIllustration;
            var nouvelleColonne = Colonne.Creer(finProjIllustration, "DebourseMensuelCieTotal");
            var couvertureDebourseModalCie = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "DebourseMensuelCie").ToArray();
            for (int iDuree = 1; iDuree <= finProjIllustration; iDuree++)
            {
                nouvelleColonne.Elements.Add(couvertureDebourseModalCie.Sum(x=>GestionListeValeur.ObtenirElement(x,iDuree)));
            }

            context.Tableau.ColonneElements.Add(nouvelleColonne);
            return nouvelleColonne;
        }

        /// <summary>
        /// Converts the modal total into an annual amount by multiplying it by the
        /// payment-frequency factor. For example, a monthly payment of 25 with a factor of 12 gives
        /// 300 per year.
        /// </summary>
        public IColonne DebourseModalActionnaireCumulAnnuel(IColonne colDebourseActionnaireTotal, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var finProjIllustration = context.Durees.FinProjectionIllustration;
            // This overload is created without the projection length; each duration is appended in
            // the loop.
            var nouvelleColonne = Colonne.Creer("DebourseModalActionnaireCumulAnnuel");
            for (int x = 1; x <= finProjIllustration; x++)
            {
                nouvelleColonne.Elements.Add(_gestOpSimple.Multiplier((GestionListeValeur.ObtenirElement(colDebourseActionnaireTotal, x)), facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(nouvelleColonne);
            return nouvelleColonne;
        }

        public IColonne DebourseModalCieCumulAnnuel(IColonne colDebourseCieTotal, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var finProjIllustration = context.Durees.FinProjectionIllustration;
            var nouvelleColonne = Colonne.Creer("DebourseModalCieCumulAnnuel");
            for (int x = 1; x <= finProjIllustration; x++)
            {
                nouvelleColonne.Elements.Add(_gestOpSimple.Multiplier((GestionListeValeur.ObtenirElement(colDebourseCieTotal, x)), facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(nouvelleColonne);
            return nouvelleColonne;
        }

        /// <summary>
        /// Lower bound of the search, mirroring the upper bound. It is 0 on the first iteration.
        /// After that, it keeps the previous lower bound when eclipse is possible and moves up to
        /// the trial duration when it is not. The bounds therefore narrow around the first duration
        /// at which dividends can carry the premiums.
        /// </summary>
        public IColonne DerniereBorneInferieure(IColonne colDerniereBorneInferieure, int iteration, IColonne colEclipsePossible, IColonne colDureeTentative, IProjectionGlobaleContext context)
        {
            colDerniereBorneInferieure = Colonne.CreerSiNull(colDerniereBorneInferieure, "DerniereBorneInferieure", context.ScenarioEnCours);
            var derniereBorneInferieure = 0m;
            // Si on est à la seconde itération et plus (au moins le second calcul), on rapporte la valeur précédente pour la dernière borne inférieure
            if (iteration != 1)
            {
                // An eclipse flag of exactly 1 means possible; any other value is treated as not
                // possible.
                if (GestionListeValeur.ObtenirElement(colEclipsePossible, iteration) == 1)
                {
                    derniereBorneInferieure = GestionListeValeur.ObtenirElement(colDerniereBorneInferieure, iteration - 1);
                }
                else
                {
                    derniereBorneInferieure = GestionListeValeur.ObtenirElement(colDureeTentative, iteration);
                }
            }
            // Exactly one value is appended per call, so element N of these search columns belongs
            // to iteration N. Iterations must be computed in order, starting at 1.
            colDerniereBorneInferieure.Elements.Add(derniereBorneInferieure);
            return colDerniereBorneInferieure;
        }

        /// <summary>
        /// Upper bound of the search. When eclipse is possible at this iteration, or on the first
        /// iteration, the bound moves down to the current trial duration. Otherwise it carries the
        /// previous upper bound forward.
        /// </summary>
        public IColonne DerniereBorneSuperieure(IColonne colDerniereBorneSuperieure, int iteration, IColonne colEclipsePossible, IColonne colDureeTentative, IProjectionGlobaleContext context)
        {
            colDerniereBorneSuperieure = Colonne.CreerSiNull(colDerniereBorneSuperieure, "DerniereBorneSuperieure", context.ScenarioEnCours);
            var derniereBorneSuperieure = 0m;
            if (GestionListeValeur.ObtenirElement(colEclipsePossible, iteration) == 1 ||
                iteration == 1)
            {
                derniereBorneSuperieure = GestionListeValeur.ObtenirElement(colDureeTentative, iteration);
            }
            else
            {
                derniereBorneSuperieure = GestionListeValeur.ObtenirElement(colDerniereBorneSuperieure, iteration - 1);
            }
            colDerniereBorneSuperieure.Elements.Add(derniereBorneSuperieure);
            return colDerniereBorneSuperieure;
        }

        /// <summary>
        /// Copies the illustration projection dates column into a new column, element by element,
        /// for the whole projection.
        /// </summary>
        public IColonne AnneeIllustration(IColonne colDateProjectionIllustration, IProjectionGlobaleContext context)
        {
            var finProjIllustration = context.Durees.FinProjectionIllustration;
            var nouvelleColonne = Colonne.Creer(finProjIllustration, "AnneeIllustration");

            for (int x = 1; x <= finProjIllustration; x++)
            {
                var valeur = GestionListeValeur.ObtenirElement(colDateProjectionIllustration, x);
                nouvelleColonne.Elements.Add(valeur);
            }

            context.Tableau.ColonneElements.Add(nouvelleColonne);
            return nouvelleColonne;
        }

        /// <summary>
        /// Computes one duration per call and appends it, so durations must be passed in increasing
        /// order. The premium paid by dividends and the T1 cost rate are read at the following
        /// duration, iDuree + 1, while the annual dividend and T1 come from the current duration.
        /// At the last projected duration the value depends on what ObtenirElement returns beyond
        /// the end of the column.
        /// </summary>
        public IColonne DividendeNetEclipseT1(IColonne colDividendeNetEclipseT1, int iDuree,
                                              IColonne colParticipationsAnnuelles, IColonne colPrimePayeeParParticipationsTotale,
                                              List<decimal> tauxCoutT1, decimal valeurUniteTaux, IColonne colT1,
                                              IProjectionGlobaleContext context)
        {
            // This overload takes the projection length as well, unlike the search-column
            // overloads that take only the name and scenario.
            colDividendeNetEclipseT1 = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colDividendeNetEclipseT1, "DividendeNetEclipseT1", context.ScenarioEnCours);


            var valeur = _formulesGlobale.DividendeNetEclipseT1(GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree),
                GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, iDuree + 1),
                GestionListeValeur.ObtenirElement(tauxCoutT1, iDuree + 1), valeurUniteTaux,
                GestionListeValeur.ObtenirElement(colT1, iDuree));

            colDividendeNetEclipseT1.Elements.Add(valeur);

            return colDividendeNetEclipseT1;
        }

        /// <summary>
        /// Fills durations 1, 2, … up to the end of the projection, so a 30-year projection holds 1
        /// through 30. The coverages are not read.
        /// </summary>
        public IColonne DureeIllustration(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var finProjIllustration = context.Durees.FinProjectionIllustration;
            var dureeIllustration = Colonne.Creer(finProjIllustration, "DureeIllustration");

            for (int x = 1; x <= finProjIllustration; x++)
            {
                dureeIllustration.Elements.Add((decimal) x);
            }

            context.Tableau.ColonneElements.Add(dureeIllustration);
            return dureeIllustration;
        }

        /// <summary>
        /// Produces one trial duration per search iteration, appended to the running column.
        /// Iteration 1 seeds the search. A code of "A" starts at the premium-payment end; any other
        /// code starts at 100 minus the maximum age of the first coverage, so age 45 gives 55.
        /// Later iterations add the previous iteration's adjustment to the previous trial, for
        /// example 55 + (-5) = 50.
        /// </summary>
        public IColonne DureeTentative(IColonne colDureeTentative, int iteration, string codeTypeLiberation, int finPmtDesPrimesIllustration, int ageMaximumCouv1, IColonne colAjustementTentative, IProjectionGlobaleContext context)
        {
            colDureeTentative = Colonne.CreerSiNull(colDureeTentative, "DureeTentative", context.ScenarioEnCours);

            var dureeTentative = 0m;
            if (iteration == 1)
            {
                if (codeTypeLiberation == "A")
                {
                    dureeTentative = finPmtDesPrimesIllustration;
                }
                else
                {
                    dureeTentative = _gestOpSimple.Soustraire(100, ageMaximumCouv1);
                }
            }
            else
            {
                // Both values are read at iteration - 1, so the caller must have already appended
                // the previous trial and its adjustment before calling for this iteration.
                dureeTentative = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colDureeTentative, iteration - 1),
                                                 GestionListeValeur.ObtenirElement(colAjustementTentative, iteration - 1));
            }

            colDureeTentative.Elements.Add(dureeTentative);
            return colDureeTentative;
        }
    }
}
