/*
 * Computes the contract-wide columns of an illustration table. Each column is a list of yearly
 * values that is read with ObtenirElement and grown with Elements.Add. Aggregator methods look up,
 * in every coverage's own table, the columns with a given Id and sum them year by year.
 * Whole-column methods take earlier totals and scale, accumulate or copy them from year 1 to
 * FinProjectionIllustration, then add the result to context.Tableau, where later methods such as
 * PrimeGCTotale search for it by Id. Step methods take a column (created when null) and one year
 * or iteration index, and each call appends one value. They must be called in increasing index
 * order, because many of them read their own column or another step column at the previous index.
 * PrimePayeeParParticipationsReduction and PrimePayeeParParticipationsTotale are the exception:
 * they overwrite positions, including the next year, through MettreAJourElement.
 */
using Common.Logging;
using Ninject;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessComponent;
using System;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Tableau;
using System.Linq.Expressions;
using VALVIVIO.IPA.Service.Calcul.Interfaces;
using IColonne = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne;
using IFormulesHelper = VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessWorkflow.IFormulesHelper;
using TypeProtection = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits.FamilleProtection;
using FamillesProtection = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits.FamilleProtection;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    /// <summary>
    /// Keeps no data between calls other than the injected services and the logger, so every column
    /// it builds lives either in the caller's variables or in context.Tableau.
    /// </summary>
    public class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        /// <summary>
        /// Logger used only by T1 and its two part helpers to trace the intermediate values A, B, C
        /// and D for each year and scenario at Debug level.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger<CalculColonneProjGlobale>();

        /// <summary>
        /// Used only for CalculIRR, by the four internal-rate-of-return methods TriAuRachat,
        /// TriAuRachatPAR, TriAuDeces and TriAuDecesPAR.
        /// </summary>
        private readonly IFormulesHelper _formuleHelperBase;
        /// <summary>
        /// Elementary decimal operations (add, subtract, multiply, divide, minimum, maximum) that
        /// most methods call instead of raw operators; a few cumulative methods still use + and *
        /// directly.
        /// </summary>
        private readonly IGestionOperationSimple _gestOpSimple;
        /// <summary>
        /// Holds the business formulas for the participating columns; the methods here only collect
        /// the inputs at the right indexes and store the result.
        /// </summary>
        private readonly IFormulesGlobale _formulesGlobale;

        /// <summary>
        /// Stores the three services as given, without null checks; a missing service fails only
        /// when the first method that uses it runs.
        /// </summary>
        public CalculColonneProjGlobale(IFormulesHelper formuleHelperBase, IGestionOperationSimple gestOpSimple, IFormulesGlobale formulesGlobale)
        {
            _formuleHelperBase = formuleHelperBase;
            _gestOpSimple = gestOpSimple;
            _formulesGlobale = formulesGlobale;
        }

        /// <summary>
        /// One step of the iterative search for the tentative duration. It appends the adjustment
        /// for this iteration, computed from the direction and from the upper and lower bounds
        /// stored for the same iteration, so ChangementDirection, DerniereBorneSuperieure and
        /// DerniereBorneInferieure must already hold iteration n. DureeTentative for iteration n +
        /// 1 then adds this value to the current tentative duration.
        /// </summary>
        public IColonne AjustementTentative(IColonne colAjustementTentative, int iteration, IColonne colChangementDirection, IColonne colDerniereBorneSuperieure, IColonne colDerniereBorneInferieure, IProjectionGlobaleContext context)
        {
            // This overload takes no length; values pile up across iterations only if the caller
            // passes back the column returned by the previous call.
            colAjustementTentative = Colonne.CreerSiNull(colAjustementTentative, "AjustementTentative", context.ScenarioEnCours);

            var ajustementTentative = _formulesGlobale.AjustementTentative(colChangementDirection.ObtenirElement(iteration), colDerniereBorneSuperieure.ObtenirElement(iteration), colDerniereBorneInferieure.ObtenirElement(iteration));

            colAjustementTentative.Elements.Add(ajustementTentative);

            return colAjustementTentative;
        }

        /// <summary>
        /// Builds the age column from the youngest insured across all coverages, one year older per
        /// projection year. Example: insured aged 42 and 38 with FinProjectionIllustration 3 gives
        /// 38, 39, 40.
        /// </summary>
        public IColonne AgeIllustration(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var longueurColonne = context.Durees.FinProjectionIllustration;
            // SelectMany flattens the insured of every coverage, so the minimum is taken over the
            // whole contract rather than per coverage.
            var ageInitial = couvertures.SelectMany(x => x.DonneesCouvCourante.Assures).Min(x => x.Age);

            var colAgeIllustration = Colonne.Creer(longueurColonne, "AgeIllustration");
            for (var iDuree = 1; iDuree <= longueurColonne; iDuree++)
            {
                // Year 1 shows the starting age itself, which is why one is removed from the year
                // index.
                var ageIllustration = ageInitial + (iDuree - 1);

                colAgeIllustration.Elements.Add(ageIllustration);
            }

            // The column goes into the shared table for output; AgeIllustrationPlusUn receives the
            // returned instance directly instead of searching the table.
            context.Tableau.ColonneElements.Add(colAgeIllustration);
            return colAgeIllustration;
        }

        /// <summary>
        /// Adds one to each age of the column built by AgeIllustration, which must hold at least
        /// FinProjectionIllustration values. Example: 38, 39, 40 gives 39, 40, 41.
        /// </summary>
        public IColonne AgeIllustrationPlusUn(IColonne colAgeIllustration, IProjectionGlobaleContext context)
        {
            var longueurColonne = context.Durees.FinProjectionIllustration;

            var colAgeIllustrationPlusUn = Colonne.Creer(longueurColonne, "AgeIllustrationPlusUn");
            for (var iDuree = 1; iDuree <= longueurColonne; iDuree++)
            {
                var ageIllustrationPlusUn = _gestOpSimple.Additionner(colAgeIllustration.ObtenirElement(iDuree), 1);

                colAgeIllustrationPlusUn.Elements.Add(ageIllustrationPlusUn);
            }

            context.Tableau.ColonneElements.Add(colAgeIllustrationPlusUn);
            return colAgeIllustrationPlusUn;
        }


        /// <summary>
        /// Appends this year's BAL value. A positive net dividend in year 1 uses the year-1
        /// formula, which has no prior balance. A positive dividend in a later year carries last
        /// year's BAL forward with the cost rate. A zero or negative dividend after year 1 carries
        /// it forward with the surrender-value rate. Year 1 with no positive dividend stays at 0.
        /// </summary>
        public IColonne BAL(IColonne colBal, int iDuree, IColonne colDividendeNetEclipseT1, List<decimal> tauxCoutBAL, List<decimal> tauxDeValeurRachatBAL, decimal valeurUniteTaux, IProjectionGlobaleContext context)
        {
            // Calls must come for iDuree 1, 2, 3 in order: the appended value lands at position
            // iDuree only when iDuree - 1 values are already there, and later years read colBal at
            // iDuree - 1.
            colBal = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colBal, "BAL", context.ScenarioEnCours);

            decimal balDuree;
            // Default that survives only in year 1 when the dividend is zero or negative; no
            // formula runs in that case.
            balDuree = 0;
            // DividendeNetEclipseT1 must already hold this year's value, so it is computed before
            // BAL in each year.
            var dividendeNetEclipseT1Duree = colDividendeNetEclipseT1.ObtenirElement(iDuree);

            if (dividendeNetEclipseT1Duree > 0)
            {
                if (iDuree == 1)
                {
                    // The rate list is read one position ahead of the year (iDuree + 1), as most
                    // List<decimal> rate lookups in this class are, so it needs at least
                    // FinProjectionIllustration + 1 entries.
                    balDuree = _formulesGlobale.BALDividendeNetEclipseT1Duree1(dividendeNetEclipseT1Duree, tauxCoutBAL.ObtenirElement(iDuree + 1), valeurUniteTaux);
                }
                else
                {
                    balDuree = _formulesGlobale.BAL(colBal.ObtenirElement(iDuree - 1), dividendeNetEclipseT1Duree, tauxCoutBAL.ObtenirElement(iDuree + 1), valeurUniteTaux);
                }
            }
            else if (iDuree > 1)
            {
                // The surrender-value rate takes the place of the cost rate here, so a
                // non-positive dividend still rolls the balance forward from last year's value.
                balDuree = _formulesGlobale.BAL(colBal.ObtenirElement(iDuree - 1), dividendeNetEclipseT1Duree, tauxDeValeurRachatBAL.ObtenirElement(iDuree + 1), valeurUniteTaux);
            }


            colBal.Elements.Add(balDuree);
            return colBal;
        }

        /// <summary>
        /// Appends the death benefit for the year from four same-year values: the insured amount of
        /// coverage 1, the capitalised participations, BAL and T1. All four columns must already
        /// hold element iDuree.
        /// </summary>
        public IColonne BeneficePayableAuDeces(IColonne colBeneficePayableAuDeces, int iDuree, IColonne colMontantAssuranceCouv1, IColonne colParticipationsCapitalisees, IColonne colBal, IColonne colT1, IProjectionGlobaleContext context)
        {
            colBeneficePayableAuDeces = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colBeneficePayableAuDeces, "BeneficePayableAuDeces", context.ScenarioEnCours);


            var beneficePayableAuDeces = _formulesGlobale.BeneficePayableAuDeces(
                colMontantAssuranceCouv1.ObtenirElement(iDuree),
                colParticipationsCapitalisees.ObtenirElement(iDuree),
                colBal.ObtenirElement(iDuree),
                colT1.ObtenirElement(iDuree)
                );

            colBeneficePayableAuDeces.Elements.Add(beneficePayableAuDeces);
            return colBeneficePayableAuDeces;
        }

        /// <summary>
        /// Builds the whole 0/1 column that marks the years from which premiums are eclipsed. Every
        /// year is 0 in scenarios 1 and 2, or when ignorerEclipse is 1. Otherwise years from the
        /// start year onward are 1. PrimePayeeParParticipationsArgentBALT1Depot multiplies by this
        /// flag, and ProblemeEclipse requires it.
        /// </summary>
        public IColonne EclipseDePrimes(int ignorerEclipse, int codePaiementAbrege, int dureeEclipse, int dureeEclipseSpecifie, decimal dureeTentative, IProjectionGlobaleContext context)
        {
            var longureur = context.Durees.FinProjectionIllustration;
            var colEclipseDePrimes = Colonne.Creer(longureur, "EclipseDePrimes", context.ScenarioEnCours);

            for (var iDuree = 1; iDuree <= longureur; iDuree++)
            {
                decimal eclipseDePrimes;
                eclipseDePrimes = 0;

                // Eclipse applies only from scenario 3 upward, and ignorerEclipse equal to 1
                // switches it off even there.
                if (context.ScenarioEnCours >= 3 && ignorerEclipse != 1)
                {
                    int dureeEclipseVerif;
                    // A zero eclipse duration means none was fixed, so the tentative duration from
                    // the iterative search is used. The int cast truncates toward zero, so 12.7
                    // becomes 12.
                    if (dureeEclipse == 0)
                    {
                        dureeEclipseVerif = (int)dureeTentative;
                    }
                    else
                    {
                        dureeEclipseVerif = dureeEclipse;
                    }
                    // The start year itself is flagged. Example: start 12 over 15 years gives 0
                    // for years 1 to 11 and 1 for years 12 to 15.
                    if (iDuree >= dureeEclipseVerif)
                    {
                        eclipseDePrimes = 1;
                    }
                }
                colEclipseDePrimes.Elements.Add(eclipseDePrimes);
            }
            context.Tableau.ColonneElements.Add(colEclipseDePrimes);
            return colEclipseDePrimes;
        }

        /// <summary>
        /// Appends 1 when a problem is detected with the eclipse in this year, 0 otherwise. Only
        /// scenarios 3 and up after year 1 are tested. The flag needs the year to be in the eclipse
        /// period and at least one of four tests to hold: last year's death benefit below this
        /// year's improved insured amount, last year's BAL negative, the ProblemeEclipse formula
        /// below this year's total annual premium, or last year's capitalised participations
        /// negative.
        /// </summary>
        public IColonne ProblemeEclipse(IColonne colProblemeEclipse, int iDuree, IColonne colBeneficePayableAuDeces, IColonne colMontantAssuranceAmelioreCouv1, IColonne colBAL, IColonne colParticipationsAnnuelles, List<decimal> tauxDeValeurRachatBALCouv1, decimal valeurUniteTaux, IColonne colParticipationsCapitalisees, IColonne colPrimeAnnuelleTotale, IColonne colEclipseDePrimes, IProjectionGlobaleContext context)
        {
            colProblemeEclipse = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colProblemeEclipse, "ProblemeEclipse", context.ScenarioEnCours);

            decimal problemeEclipse;
            problemeEclipse = 0;
            // Détermination de la problématique d'éclipse
            if (context.ScenarioEnCours >= 3 && iDuree > 1)
            {
                // The || chain stops at the first true test, so the formula and the reads two
                // years back run only when the first two tests fail. At iDuree 2 those reads point
                // at position 0.
                if (colBeneficePayableAuDeces.ObtenirElement(iDuree - 1) < colMontantAssuranceAmelioreCouv1.ObtenirElement(iDuree) ||
                    colBAL.ObtenirElement(iDuree - 1) < 0 ||
                    _formulesGlobale.ProblemeEclipse(
                        colParticipationsAnnuelles.ObtenirElement(iDuree - 1),
                        colBAL.ObtenirElement(iDuree - 2),
                        tauxDeValeurRachatBALCouv1.ObtenirElement(iDuree - 2),
                        valeurUniteTaux,
                        colParticipationsCapitalisees.ObtenirElement(iDuree - 1)) < colPrimeAnnuelleTotale.ObtenirElement(iDuree) ||
                    colParticipationsCapitalisees.ObtenirElement(iDuree - 1) < 0)
                {
                    // Failing tests alone do not raise the flag: EclipseDePrimes must also mark
                    // this year.
                    if (colEclipseDePrimes.ObtenirElement(iDuree) == 1)
                    {
                        problemeEclipse = 1;
                    }
                }
            }

            colProblemeEclipse.Elements.Add(problemeEclipse);
            return colProblemeEclipse;
        }

        /// <summary>
        /// Appends 1 when both formula tests hold for the year: IndicateurRachatBALC1 exceeds this
        /// year's annual participations and IndicateurRachatBALC2 is positive. Otherwise it appends
        /// 0. T1_ObtenirPartieB reads this flag to choose between the two T1 rate vectors.
        /// </summary>
        public IColonne IndicateurRachatBAL(IColonne colIndicateurRachatBAL, int iDuree, IColonne colSupplementAssuranceCouv1, IColonne colBAL, IColonne colParticipationsCapitalisees, List<decimal> tauxCoutT1Couv1, IColonne colPrimePayeeParParticipationsTotale, decimal valeurUniteTaux, IColonne colParticipationsAnnuelles, IProjectionGlobaleContext context)
        {
            colIndicateurRachatBAL = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colIndicateurRachatBAL, "IndicateurRachatBAL", context.ScenarioEnCours);

            decimal indicateurRachatBAL;
            indicateurRachatBAL = 0;
            // BAL and capitalised participations are read two years back, the supplement and the
            // premium paid by participations for the current year, and the T1 cost rate one
            // position ahead.
            var indicateurBAL = _formulesGlobale.IndicateurRachatBALC1(
                colSupplementAssuranceCouv1.ObtenirElement(iDuree),
                colBAL.ObtenirElement(iDuree - 2),
                colParticipationsCapitalisees.ObtenirElement(iDuree - 2),
                                   tauxCoutT1Couv1.ObtenirElement(iDuree + 1),
                                   valeurUniteTaux,
                                   colPrimePayeeParParticipationsTotale.ObtenirElement(iDuree));
            // Both conditions must hold; && skips IndicateurRachatBALC2 when the first comparison
            // already fails.
            if (
                                   indicateurBAL >
                                   colParticipationsAnnuelles.ObtenirElement(iDuree) &&
                                   _formulesGlobale.IndicateurRachatBALC2(
                                       colSupplementAssuranceCouv1.ObtenirElement(iDuree),
                                       colBAL.ObtenirElement(iDuree - 2),
                                       colParticipationsCapitalisees.ObtenirElement(iDuree - 2)) > 0)
            {
                indicateurRachatBAL = 1;
            }

            colIndicateurRachatBAL.Elements.Add(indicateurRachatBAL);
            return colIndicateurRachatBAL;
        }

        /// <summary>
        /// Appends CBRApresParticipations for the year from three same-year values:
        /// CBRAvantParticipations, the disposition on participations and their taxable part. All
        /// three must be computed for the year before this call.
        /// </summary>
        public IColonne CBRApresParticipations(IColonne colCBRApresParticipations, int iDuree, IColonne colCBRAvantParticipations, IColonne colDispositionSurParticipations, IColonne colPartieImposableDesParticipations, IProjectionGlobaleContext context)
        {
            colCBRApresParticipations = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colCBRApresParticipations, "CBRApresParticipations", context.ScenarioEnCours);

            var cbrApresParticipations = _formulesGlobale.CBRApresParticipations(
                colCBRAvantParticipations.ObtenirElement(iDuree),
                colDispositionSurParticipations.ObtenirElement(iDuree),
                colPartieImposableDesParticipations.ObtenirElement(iDuree));

            colCBRApresParticipations.Elements.Add(cbrApresParticipations);
            return colCBRApresParticipations;
        }

        /// <summary>
        /// Year 1 starts from the premium base minus CNAP, with nothing carried over; for example
        /// 1000 - 150 = 850. Later years carry last year's CBRApresParticipations through the
        /// formula. CBRAvant(n) needs CBRApres(n - 1) and CBRApres(n) needs CBRAvant(n), so the two
        /// must be computed year by year in turn, not column by column.
        /// </summary>
        public IColonne CBRAvantParticipations(IColonne colCBRAvantParticipations, int iDuree, IColonne colPrimeDeBasePourCBRPAR, IColonne colCNAPPAR, IColonne colCBRApresParticipations, IProjectionGlobaleContext context)
        {
            colCBRAvantParticipations = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colCBRAvantParticipations, "CBRAvantParticipations", context.ScenarioEnCours);

            decimal cbrAvantParticipations;
            if (iDuree == 1)
            {
                cbrAvantParticipations = _gestOpSimple.Soustraire(
                    colPrimeDeBasePourCBRPAR.ObtenirElement(iDuree),
                    colCNAPPAR.ObtenirElement(iDuree));
            }
            else
            {
                cbrAvantParticipations = _formulesGlobale.CBRAvantParticipations(
                    colCBRApresParticipations.ObtenirElement(iDuree - 1),
                    colPrimeDeBasePourCBRPAR.ObtenirElement(iDuree),
                    colCNAPPAR.ObtenirElement(iDuree));
            }

            colCBRAvantParticipations.Elements.Add(cbrAvantParticipations);
            return colCBRAvantParticipations;
        }

        /// <summary>
        /// Floors the same-year CBRApresParticipations at zero: -40 becomes 0 and 120 stays 120.
        /// </summary>
        public IColonne CBRPAR(IColonne colCBRPAR, int iDuree, IColonne colCBRApresParticipations, IProjectionGlobaleContext context)
        {
            colCBRPAR = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colCBRPAR, "CBRPAR", context.ScenarioEnCours);

            var cbrPar = _gestOpSimple.Maximum(0, colCBRApresParticipations.ObtenirElement(iDuree));

            colCBRPAR.Elements.Add(cbrPar);
            return colCBRPAR;
        }

        /// <summary>
        /// Running sum of CNAPPAR. Example: 10, 12, 15 gives 10, 22, 37. Each year reads this same
        /// column at n - 1, so calls must follow year order.
        /// </summary>
        public IColonne CNAPCumulatifPAR(IColonne colCNAPCumulatifPAR, int iDuree, IColonne colCNAPPAR, IProjectionGlobaleContext context)
        {
            colCNAPCumulatifPAR = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colCNAPCumulatifPAR, "CNAPCumulatifPAR", context.ScenarioEnCours);

            decimal cnapCumulatifPar;
            if (iDuree == 1)
            {
                //la courbe du CNAP suppose une prime payable à chaque fin de mois(non anticipée)
                cnapCumulatifPar = colCNAPPAR.ObtenirElement(iDuree);
            }
            else
            {
                cnapCumulatifPar = _gestOpSimple.Additionner(
                        colCNAPCumulatifPAR.ObtenirElement(iDuree - 1),
                        colCNAPPAR.ObtenirElement(iDuree));
            }

            colCNAPCumulatifPAR.Elements.Add(cnapCumulatifPar);
            return colCNAPCumulatifPAR;
        }

        /// <summary>
        /// Appends the colQX value at iDuree + 1 multiplied by this year's MNARPAR, then rounded.
        /// Example: 0.002 × 50000 = 100. MNARPAR must already hold this year's value.
        /// </summary>
        public IColonne CNAPPAR(IColonne colCNAPPAR, int iDuree, IColonne colQX, IColonne colMNARPAR, IProjectionGlobaleContext context)
        {
            colCNAPPAR = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colCNAPPAR, "CNAPPAR", context.ScenarioEnCours);

            //la courbe du CNAP suppose une prime payable à chaque fin de mois(non anticipée)
            var cnapPar = _gestOpSimple.Multiplier(
                    colQX.ObtenirElement(iDuree + 1),
                    colMNARPAR.ObtenirElement(iDuree)).Round();


            colCNAPPAR.Elements.Add(cnapPar);
            return colCNAPPAR;
        }

        /// <summary>
        /// Numbers the calendar years of the illustration from the year of DateDepartIllustration.
        /// A start year Y over 3 years gives Y, Y + 1, Y + 2, stored as numbers rather than dates.
        /// </summary>
        public IColonne DateProjectionIllustration(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var longueurColonne = context.Durees.FinProjectionIllustration;

            var anneeInitiale = context.DateDepartIllustration.Year;

            var colDateProjectionIllustration = Colonne.Creer(longueurColonne, "DateProjectionIllustration");
            for (var iDuree = 1; iDuree <= longueurColonne; iDuree++)
            {
                var anneeProjectionIllustration = anneeInitiale + (iDuree - 1);

                colDateProjectionIllustration.Elements.Add(anneeProjectionIllustration);
            }

            // AnneeIllustration later copies this column value by value.
            context.Tableau.ColonneElements.Add(colDateProjectionIllustration);
            return colDateProjectionIllustration;
        }

        /// <summary>
        /// Sums, for each year, every coverage column whose Id is DebourseAnnuelActionnaire. Sum
        /// over an empty array is 0, so with no match the result is all zeros and is still
        /// registered.
        /// </summary>
        public IColonne DebourseAnnuelActionnaireTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var longueurColonne = context.Durees.FinProjectionIllustration;

            var colDebourseAnnuelActionnaireTotal = Colonne.Creer(longueurColonne, "DebourseAnnuelActionnaireTotal");

            // ToArray runs the lookup once instead of once per year inside the loop.
            var colDebourseAnnuelActionnaireTemps = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(y => y.ColonneElements)
                .Where(y => y.Id == "DebourseAnnuelActionnaire")
                .ToArray();

            for (var iDuree = 1; iDuree <= longueurColonne; iDuree++)
            {
                colDebourseAnnuelActionnaireTotal.Elements.Add(
                    colDebourseAnnuelActionnaireTemps
                    .Sum(x => x.ObtenirElement(iDuree))
                    );

            }

            context.Tableau.ColonneElements.Add(colDebourseAnnuelActionnaireTotal);
            return colDebourseAnnuelActionnaireTotal;
        }

        /// <summary>
        /// Same pattern for the Id DebourseAnnuelCie. The column is always created and registered,
        /// and holds zeros when no coverage carries that Id.
        /// </summary>
        public IColonne DebourseAnnuelCieTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var finProjIllustration = context.Durees.FinProjectionIllustration;
            var nouvelleColonne = Colonne.Creer(finProjIllustration, "DebourseAnnuelCieTotal");
            var couvertureDebourseAnnuelCie = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "DebourseAnnuelCie").ToArray();
            for (int iDuree = 1; iDuree <= finProjIllustration; iDuree++)
            {
                nouvelleColonne.Elements.Add(couvertureDebourseAnnuelCie.Sum(x=>GestionListeValeur.ObtenirElement(x,iDuree)));
            }

            context.Tableau.ColonneElements.Add(nouvelleColonne);
            return nouvelleColonne;
        }

        /// <summary>
        /// The Id summed is DebourseModalActionnaire, while the result is stored under
        /// DebourseActionnaireTotal; a search by output Id must use the latter.
        /// </summary>
        public IColonne DebourseActionnaireTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var finProjIllustration = context.Durees.FinProjectionIllustration;
            var nouvelleColonne = Colonne.Creer(finProjIllustration, "DebourseActionnaireTotal");
            var couvertureDebourseMensualActionnaire = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "DebourseModalActionnaire").ToArray();
            for (int iDuree = 1; iDuree <= finProjIllustration; iDuree++)
            {
                nouvelleColonne.Elements.Add(couvertureDebourseMensualActionnaire.Sum(x=>GestionListeValeur.ObtenirElement(x,iDuree)));
            }

            context.Tableau.ColonneElements.Add(nouvelleColonne);
            return nouvelleColonne;
        }

        /// <summary>
        /// Sums the DebourseModalCie columns of all coverages into DebourseCieTotal, year by year,
        /// with zeros when none match.
        /// </summary>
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

        /// <summary>
        /// Sums the DebourseMensuelActionnaire columns of all coverages year by year; always
        /// registered.
        /// </summary>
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

        /// <summary>
        /// Sums the DebourseMensuelCie columns of all coverages year by year; always registered.
        /// </summary>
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
        /// Scales each year of the shareholder disbursement column by facteurFrequence. Example: 25
        /// per period with a factor of 12 gives 300. The input must hold FinProjectionIllustration
        /// values.
        /// </summary>
        public IColonne DebourseModalActionnaireCumulAnnuel(IColonne colDebourseActionnaireTotal, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var finProjIllustration = context.Durees.FinProjectionIllustration;
            var nouvelleColonne = Colonne.Creer("DebourseModalActionnaireCumulAnnuel");
            for (int x = 1; x <= finProjIllustration; x++)
            {
                nouvelleColonne.Elements.Add(_gestOpSimple.Multiplier((GestionListeValeur.ObtenirElement(colDebourseActionnaireTotal, x)), facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(nouvelleColonne);
            return nouvelleColonne;
        }

        /// <summary>
        /// Same scaling for the company disbursement column. The result can feed PctDebourseCie,
        /// which reads only its first year.
        /// </summary>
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
        /// Appends the lower bound for this iteration. Iteration 1 gives 0. After that, last
        /// iteration's lower bound is kept when EclipsePossible is 1 for this iteration, and
        /// otherwise the current tentative duration becomes the new lower bound. EclipsePossible
        /// and DureeTentative must already hold this iteration.
        /// </summary>
        public IColonne DerniereBorneInferieure(IColonne colDerniereBorneInferieure, int iteration, IColonne colEclipsePossible, IColonne colDureeTentative, IProjectionGlobaleContext context)
        {
            colDerniereBorneInferieure = Colonne.CreerSiNull(colDerniereBorneInferieure, "DerniereBorneInferieure", context.ScenarioEnCours);
            var derniereBorneInferieure = 0m;
            // Si on est à la seconde itération et plus (au moins le second calcul), on rapporte la valeur précédente pour la dernière borne inférieure
            if (iteration != 1)
            {
                if (GestionListeValeur.ObtenirElement(colEclipsePossible, iteration) == 1)
                {
                    derniereBorneInferieure = GestionListeValeur.ObtenirElement(colDerniereBorneInferieure, iteration - 1);
                }
                else
                {
                    derniereBorneInferieure = GestionListeValeur.ObtenirElement(colDureeTentative, iteration);
                }
            }
            colDerniereBorneInferieure.Elements.Add(derniereBorneInferieure);
            return colDerniereBorneInferieure;
        }

        /// <summary>
        /// Mirror of the lower bound. On iteration 1, or whenever EclipsePossible is 1, the current
        /// tentative duration becomes the upper bound; otherwise the previous one is kept. Example:
        /// tentative 20 possible, then 30 not possible, gives upper bounds 20, 20 and lower bounds
        /// 0, 30.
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
        /// Copies DateProjectionIllustration element by element into a column under its own Id, so
        /// both Ids can be found in the table.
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
        /// Appends the net dividend for the year from this year's annual participations and T1, and
        /// from the premium paid by participations and the T1 cost rate at iDuree + 1. The
        /// next-year premium exists because PrimePayeeParParticipationsTotale writes one position
        /// ahead in each year.
        /// </summary>
        public IColonne DividendeNetEclipseT1(IColonne colDividendeNetEclipseT1, int iDuree,
                                              IColonne colParticipationsAnnuelles, IColonne colPrimePayeeParParticipationsTotale,
                                              List<decimal> tauxCoutT1, decimal valeurUniteTaux, IColonne colT1,
                                              IProjectionGlobaleContext context)
        {
            colDividendeNetEclipseT1 = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colDividendeNetEclipseT1, "DividendeNetEclipseT1", context.ScenarioEnCours);


            var valeur = _formulesGlobale.DividendeNetEclipseT1(GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree),
                GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, iDuree + 1),
                GestionListeValeur.ObtenirElement(tauxCoutT1, iDuree + 1), valeurUniteTaux,
                GestionListeValeur.ObtenirElement(colT1, iDuree));

            colDividendeNetEclipseT1.Elements.Add(valeur);

            return colDividendeNetEclipseT1;
        }

        /// <summary>
        /// Policy years 1 to FinProjectionIllustration, stored as decimals so the column matches
        /// the others.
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
        /// The first iteration seeds the search. Code "A" uses the end of premium payment; any
        /// other code uses 100 minus ageMaximumCouv1, so 45 gives 55. Each later iteration adds the
        /// previous adjustment to the previous tentative duration: 55 and -10 give 45.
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
                dureeTentative = _gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colDureeTentative, iteration - 1),
                                                 GestionListeValeur.ObtenirElement(colAjustementTentative, iteration - 1));
            }

            colDureeTentative.Elements.Add(dureeTentative);
            return colDureeTentative;
        }

        #region méthodes

        #region coütAssurance modalité totale collection
        /// <summary>
        /// Sums the CoutAssuranceModal columns of all coverages year by year. This overload of
        /// Creer takes no length; the column is always registered, with zeros when no coverage
        /// matches.
        /// </summary>
        public IColonne CoutAssuranceModalTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var dureeFin = context.Durees.FinProjectionIllustration;

            var coul = Colonne.Creer("CoutAssuranceModalTotal");

            var listeColonne = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "CoutAssuranceModal").ToArray();

            for (var iDuree = 1; iDuree <= dureeFin; iDuree++)
                coul.Elements.Add(listeColonne.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

            context.Tableau.ColonneElements.Add(coul);
            return coul;
        }
        #endregion coütAssurance modalité totale collection

        #region FraisDeCouverTotal
        /// <summary>
        /// Sums the FraisCouvertureModal columns of all coverages year by year.
        /// RabaisFraisModalTotal subtracts this total from the main-coverage fees.
        /// </summary>
        public IColonne FraisDeCouvertureTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var dureeFin = context.Durees.FinProjectionIllustration;

            var coulFraisDeCouvertureTotal = Colonne.Creer("FraisDeCouvertureTotal");

            var listeColonne = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "FraisCouvertureModal").ToArray();

            for (var iDuree = 1; iDuree <= dureeFin; iDuree++)
                coulFraisDeCouvertureTotal.Elements.Add(listeColonne.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

            context.Tableau.ColonneElements.Add(coulFraisDeCouvertureTotal);
            return coulFraisDeCouvertureTotal;
        }
        #endregion FraisDeCouverTotal

        #region impotSurParticipations
        /// <summary>
        /// Tax rate times the taxable part of the participations for the year, rounded with
        /// CalculHelper.Round: 0.265 × 200 = 53. TauxImposition and
        /// PartieImposableDesParticipations must hold this year first.
        /// </summary>
        public IColonne ImpotSurParticipations(IColonne colImpotSurParticipations, int iDuree, IColonne colTauxImposition, IColonne colPartieImposableDesParticipations, IProjectionGlobaleContext context)
        {
            colImpotSurParticipations = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colImpotSurParticipations, "ImpotSurParticipations", context.ScenarioEnCours);

            var impotSurParticipations = CalculHelper.Round(_gestOpSimple.Multiplier(
                GestionListeValeur.ObtenirElement(colTauxImposition, iDuree),
                GestionListeValeur.ObtenirElement(colPartieImposableDesParticipations, iDuree)));

            colImpotSurParticipations.Elements.Add(impotSurParticipations);

            return colImpotSurParticipations;
        }
        #endregion impotSurParticipations

        #region ImpotPayableAuRachat
        /// <summary>
        /// Tax rate times the taxable part on surrender for the year, rounded.
        /// ValeurRachatTotaleApresImpot subtracts it from the total surrender value.
        /// </summary>
        public IColonne ImpotPayableAuRachat(IColonne colImpotPayableAuRachat, int iDuree, IColonne colTauxImposition, IColonne colPartieImposableAuRachat, IProjectionGlobaleContext context)
        {
            colImpotPayableAuRachat = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colImpotPayableAuRachat, "ImpotPayableAuRachat", context.ScenarioEnCours);

            var impotPayableAuRachat = CalculHelper.Round(_gestOpSimple.Multiplier(
                GestionListeValeur.ObtenirElement(colTauxImposition, iDuree),
                GestionListeValeur.ObtenirElement(colPartieImposableAuRachat, iDuree)));

            colImpotPayableAuRachat.Elements.Add(impotPayableAuRachat);

            return colImpotPayableAuRachat;
        }
        #endregion ImpotPayableAuRachat

        #region ImpotSurInteretDesParticipationsCapitalisees
        /// <summary>
        /// Tax rate times this year's interest on the capitalised participations, rounded;
        /// InteretSurParticipationsCapitalisees must run first for the year.
        /// </summary>
        public IColonne ImpotSurInteretDesParticipationsCapitalisees(IColonne colImpotSurInteretDesParticipationsCapitalisees, int iDuree, IColonne colTauxImposition, IColonne colInteretSurParticipationsCapitalisees, IProjectionGlobaleContext context)
        {
            colImpotSurInteretDesParticipationsCapitalisees = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colImpotSurInteretDesParticipationsCapitalisees, "ImpotSurInteretDesParticipationsCapitalisees", context.ScenarioEnCours);

            var impotSurInteretDesParticipationsCapitalisees = CalculHelper.Round(_gestOpSimple.Multiplier(
                GestionListeValeur.ObtenirElement(colTauxImposition, iDuree),
                GestionListeValeur.ObtenirElement(colInteretSurParticipationsCapitalisees, iDuree)));

            colImpotSurInteretDesParticipationsCapitalisees.Elements.Add(impotSurInteretDesParticipationsCapitalisees);

            return colImpotSurInteretDesParticipationsCapitalisees;
        }
        #endregion ImpotSurInteretDesParticipationsCapitalisees

        #region InteretSurParticipationsCapitalisees
        /// <summary>
        /// Interest for this year on the capitalised participations at the end of last year, at
        /// this year's rate, rounded: 1000 at 0.04 gives 40. Unlike most rate lists, this one is
        /// read at iDuree rather than iDuree + 1. ParticipationsCapitalisees adds this interest in
        /// the same year, so this call comes before it.
        /// </summary>
        public IColonne InteretSurParticipationsCapitalisees(IColonne colInteretSurParticipationsCapitalisees, int iDuree, IColonne colParticipationsCapitalisees, List<decimal> tauxInteretSurCapitalisation, IProjectionGlobaleContext context)
        {
            if (colInteretSurParticipationsCapitalisees == null)
                colInteretSurParticipationsCapitalisees = Colonne.Creer("InteretSurParticipationsCapitalisees", context.ScenarioEnCours);

            var interetSurParticipationsCapitalisees = CalculHelper.Round(_gestOpSimple.Multiplier(
                GestionListeValeur.ObtenirElement(colParticipationsCapitalisees, iDuree - 1),
                GestionListeValeur.ObtenirElement(tauxInteretSurCapitalisation, iDuree)));

            colInteretSurParticipationsCapitalisees.Elements.Add(interetSurParticipationsCapitalisees);

            return colInteretSurParticipationsCapitalisees;
        }
        #endregion InteretSurParticipationsCapitalisees

        #region FraisDeCouverturePrincipaleTotal
        /// <summary>
        /// Sums the FraisCouverturePrincipaleModal columns year by year; RabaisFraisModalTotal
        /// starts from this total.
        /// </summary>
        public IColonne FraisDeCouverturePrincipaleTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var dureeFin = context.Durees.FinProjectionIllustration;

            var coulFraisDeCouverturePrincipaleTotal = Colonne.Creer(dureeFin, "FraisDeCouverturePrincipaleTotal");

            var listeColonne = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "FraisCouverturePrincipaleModal").ToArray();

            for (var iDuree = 1; iDuree <= dureeFin; iDuree++)
                coulFraisDeCouverturePrincipaleTotal.Elements.Add(listeColonne.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

            context.Tableau.ColonneElements.Add(coulFraisDeCouverturePrincipaleTotal);
            return coulFraisDeCouverturePrincipaleTotal;
        }

        #endregion FraisDeCouverturePrincipaleTotal

        #region MontantAssuranceVieTotal
        /// <summary>
        /// Sums the MontantAssuranceVie columns of all coverages year by year. TriAuDeces can use
        /// the result as its benefit stream.
        /// </summary>
        public IColonne MontantAssuranceVieTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var dureeFin = context.Durees.FinProjectionIllustration;

            var coulMontantAssuranceVieTotal = Colonne.Creer(dureeFin, "MontantAssuranceVieTotal");

            var listeColonne = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "MontantAssuranceVie").ToArray();

            for (var iDuree = 1; iDuree <= dureeFin; iDuree++)
                coulMontantAssuranceVieTotal.Elements.Add(listeColonne.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

            context.Tableau.ColonneElements.Add(coulMontantAssuranceVieTotal);
            return coulMontantAssuranceVieTotal;
        }
        #endregion MontantAssuranceVieTotal

        #region MontantGAVTotal
        /// <summary>
        /// Returns null and registers nothing when no coverage has a MontantGAV column, so callers
        /// must handle a null result.
        /// </summary>
        public IColonne MontantGAVTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var dureeFin = context.Durees.FinProjectionIllustration;

            IColonne coulMontantGAVTotal = null;

            var listeColonne = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "MontantGAV").ToArray();

            if (listeColonne.Any())
            {
                coulMontantGAVTotal = Colonne.Creer(dureeFin, "MontantGAVTotal");

                for (var iDuree = 1; iDuree <= dureeFin; iDuree++)
                    coulMontantGAVTotal.Elements.Add(listeColonne.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(coulMontantGAVTotal);
            }

            return coulMontantGAVTotal;
        }
        #endregion MontantGAVTotal

        #region MontantRenteTotale
        /// <summary>
        /// Only coverages of type Rente or ReversionIndexee count. Their MontantAssurance columns
        /// are summed, halved and passed to CalculHelper.Round; 1000 and 501 give 750.5 before
        /// rounding. Returns null when none match.
        /// </summary>
        public IColonne MontantRenteTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var dureeFin = context.Durees.FinProjectionIllustration;

            IColonne coulMontantGAVTotal = null;

            var listeColonne = couvertures.Select(couv => couv.DonneesCouvCourante).Where(d => d.CodeTypeProduit.Equals(Enumerations.CodeBO.CodeSousGammeBO.Rente) || d.CodeTypeProduit.Equals(Enumerations.CodeBO.CodeSousGammeBO.ReversionIndexee)).Select(x => x.TableauColonne).SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "MontantAssurance").ToArray();

            if (listeColonne.Any())
            {
                coulMontantGAVTotal = Colonne.Creer(dureeFin, "MontantRenteTotale");

                for (var iDuree = 1; iDuree <= dureeFin; iDuree++)
                    coulMontantGAVTotal.Elements.Add(CalculHelper.Round(_gestOpSimple.Diviser(listeColonne.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)), 2)));

                context.Tableau.ColonneElements.Add(coulMontantGAVTotal);
            }
            return coulMontantGAVTotal;
        }
        #endregion MontantRenteTotale

        #endregion methodes

        /// <summary>
        /// Total of the PrimeModaleGAV columns year by year, or null with nothing registered when
        /// no coverage has one.
        /// </summary>
        public IColonne PrimeGAVTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colPrimeGAVTotale = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleGAV").ToArray();

            if (Colonnes.Any())
            {

                colPrimeGAVTotale = Colonne.Creer(dureeFinProj, "PrimeGAVTotale");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colPrimeGAVTotale.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colPrimeGAVTotale);
            }

            return colPrimeGAVTotale;
        }


        /// <summary>
        /// Total of the PrimeModaleGMGE columns, or null when absent; PrimeModaleGMGECumulAnnuel
        /// scales the result.
        /// </summary>
        public IColonne PrimeGMGETotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colPrimeGMGETotale = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleGMGE").ToArray();

            if (Colonnes.Any())
            {

                colPrimeGMGETotale = Colonne.Creer(dureeFinProj, "PrimeGMGETotale");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colPrimeGMGETotale.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colPrimeGMGETotale);
            }

            return colPrimeGMGETotale;
        }

        /// <summary>
        /// Total of the PrimeModaleGRPD columns, or null when absent.
        /// </summary>
        public IColonne PrimeGRPDTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colPrimeGRPDTotale = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleGRPD").ToArray();

            if (Colonnes.Any())
            {

                colPrimeGRPDTotale = Colonne.Creer(dureeFinProj, "PrimeGRPDTotale");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colPrimeGRPDTotale.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colPrimeGRPDTotale);
            }

            return colPrimeGRPDTotale;
        }

        /// <summary>
        /// Total of the PrimeModaleGRP columns, or null when absent.
        /// </summary>
        public IColonne PrimeGRPTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colPrimeGRPTotale = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleGRP").ToArray();

            if (Colonnes.Any())
            {

                colPrimeGRPTotale = Colonne.Creer(dureeFinProj, "PrimeGRPTotale");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colPrimeGRPTotale.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colPrimeGRPTotale);
            }

            return colPrimeGRPTotale;
        }

        /// <summary>
        /// Total of the RemboursementDesPrimesParCouvLiee columns of all coverages year by year, or
        /// null when none exist.
        /// </summary>
        public IColonne RemboursementDesPrimesTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colRemboursementDesPrimesTotal = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "RemboursementDesPrimesParCouvLiee").ToArray();

            if (Colonnes.Any())
            {

                colRemboursementDesPrimesTotal = Colonne.Creer(dureeFinProj, "RemboursementDesPrimesTotal");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colRemboursementDesPrimesTotal.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colRemboursementDesPrimesTotal);
            }

            return colRemboursementDesPrimesTotal;
        }

        /// <summary>
        /// Total of the MontantAssuranceOS columns, or null with nothing registered when no
        /// coverage carries them.
        /// </summary>
        public IColonne MontantAssuranceOSTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colMontantAssuranceOSTotal = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "MontantAssuranceOS").ToArray();

            if (Colonnes.Any())
            {

                colMontantAssuranceOSTotal = Colonne.Creer(dureeFinProj, "MontantAssuranceOSTotal");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colMontantAssuranceOSTotal.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colMontantAssuranceOSTotal);
            }

            return colMontantAssuranceOSTotal;
        }

        /// <summary>
        /// Copies a single guaranteed-amount column rather than summing coverages; the input must
        /// hold FinProjectionIllustration values.
        /// </summary>
        public IColonne MontantAssuranceVieGarantiTotal(IColonne colMontantAssuranceVieGaranti, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;

            IColonne colMontantAssuranceVieGarantiTotal = Colonne.Creer(dureeFinProj, "MontantAssuranceVieGarantiTotal");
            for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                colMontantAssuranceVieGarantiTotal.Elements.Add(GestionListeValeur.ObtenirElement(colMontantAssuranceVieGaranti, iDuree));

            context.Tableau.ColonneElements.Add(colMontantAssuranceVieGarantiTotal);

            return colMontantAssuranceVieGarantiTotal;
        }

        /// <summary>
        /// Total of the MontantAssuranceEPI columns, or null when none exist.
        /// </summary>
        public IColonne MontantAssuranceEPITotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int dureeFinProj = context.Durees.FinProjectionIllustration;
            IColonne colMontantAssuranceEPITotal = null;

            IColonne[] Colonnes = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "MontantAssuranceEPI").ToArray();

            if (Colonnes.Any())
            {

                colMontantAssuranceEPITotal = Colonne.Creer(dureeFinProj, "MontantAssuranceEPITotal");
                for (int iDuree = 1; iDuree <= dureeFinProj; iDuree++)
                    colMontantAssuranceEPITotal.Elements.Add(Colonnes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                context.Tableau.ColonneElements.Add(colMontantAssuranceEPITotal);
            }

            return colMontantAssuranceEPITotal;
        }

        /// <summary>
        /// Total of the MontantAssuranceMGLiee columns, or null when absent. The direct cast to
        /// Tableau throws InvalidCastException if a coverage's table is of another type.
        /// </summary>
        public IColonne MontantAssuranceMGLieeTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int findureeProjection = context.Durees.FinProjectionIllustration;

            IColonne colMontantAssuranceMGLieeTotal = null;

            IColonne[] colsAssuranceMGLiee = couvertures
                                   .Select(x => (Tableau)x.DonneesCouvCourante.TableauColonne)
                                   .SelectMany(x => x.ColonneElements)
                                   .Where(x => x.Id == "MontantAssuranceMGLiee")
                                   .ToArray();

            if (colsAssuranceMGLiee.Any())
            {
                colMontantAssuranceMGLieeTotal = Colonne.Creer(findureeProjection, "MontantAssuranceMGLieeTotal");
                {
                    for (int iDuree = 1; iDuree <= findureeProjection; iDuree++)
                    {
                        decimal valeur = colsAssuranceMGLiee.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                        colMontantAssuranceMGLieeTotal.Elements.Add(valeur);
                    }
                }

				context.Tableau.ColonneElements.Add(colMontantAssuranceMGLieeTotal);
            }

            return colMontantAssuranceMGLieeTotal;
        }

        /// <summary>
        /// Taxable part on surrender for the year, from the total surrender value,
        /// CBRApresParticipations and the surrender value of the capitalised participations, then
        /// rounded. ImpotPayableAuRachat multiplies it by the tax rate.
        /// </summary>
        public IColonne PartieImposableAuRachat(IColonne colPartieImposableAuRachat, int iDuree, 
                                                IColonne colValeurRachatTotale, IColonne colCBRApresParticipations,
                                                IColonne colValeurRachatParticipationsCapitalisees, IProjectionGlobaleContext context)
        {
            colPartieImposableAuRachat = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colPartieImposableAuRachat,
                                            "PartieImposableAuRachat", context.ScenarioEnCours);

            decimal valeur = CalculHelper.Round(_formulesGlobale.PartieImposableAuRachat(GestionListeValeur.ObtenirElement(colValeurRachatTotale, iDuree),
                                           GestionListeValeur.ObtenirElement(colCBRApresParticipations, iDuree),
                                           GestionListeValeur.ObtenirElement(colValeurRachatParticipationsCapitalisees, iDuree)));
            colPartieImposableAuRachat.Elements.Add(valeur); 
            return colPartieImposableAuRachat;
        }

        /// <summary>
        /// Taxable part of the participations from this year's disposition and
        /// CBRAvantParticipations. CBRApresParticipations and ImpotSurParticipations read it for
        /// the same year, so it sits between CBRAvant and CBRApres in the yearly order.
        /// </summary>
        public IColonne PartieImposableDesParticipations(IColonne colPartieImposableDesParticipations, int iDuree, IColonne colDispositionSurParticipations,
                                                         IColonne colCBRAvantParticipations, IProjectionGlobaleContext context)
        {
            colPartieImposableDesParticipations = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colPartieImposableDesParticipations,
                                                                        "PartieImposableDesParticipations", context.ScenarioEnCours);

            decimal valeur = _formulesGlobale.PartieImposableDesParticipations(GestionListeValeur.ObtenirElement(colDispositionSurParticipations,iDuree),
                                                                               GestionListeValeur.ObtenirElement(colCBRAvantParticipations, iDuree));
            colPartieImposableDesParticipations.Elements.Add(valeur);
            return colPartieImposableDesParticipations;
        }

        /// <summary>
        /// Produces one element only, for year 1: 100 minus the company's percentage, so 35 gives
        /// 65.
        /// </summary>
        public IColonne PctDebourseActionnaire(IColonne colPctDebourseCie, IProjectionGlobaleContext context)
        {
            int dureeProjection = 1;
            IColonne colPctDebourseActionnaire = Colonne.Creer(dureeProjection, "PctDebourseActionnaire");

            for (int i = 1; i <= dureeProjection; i++)
            {
                decimal valeur = _gestOpSimple.Soustraire(100m, GestionListeValeur.ObtenirElement(colPctDebourseCie, i));
                colPctDebourseActionnaire.Elements.Add(valeur);
            }
			context.Tableau.ColonneElements.Add(colPctDebourseActionnaire);
			return colPctDebourseActionnaire;
        }

        /// <summary>
        /// Company percentage for year 1 only, taken by the formula from the first annualised
        /// company disbursement and the first annualised premium. PctDebourseActionnaire takes the
        /// complement of this result.
        /// </summary>
        public IColonne PctDebourseCie(IColonne colDebourseModalCieCumulAnnuel, IColonne colPrimeModaleCumulAnnuel, IProjectionGlobaleContext context)
        {
            int dureeProjection = 1;
            IColonne colPctDebourseCie = Colonne.Creer(dureeProjection, "PctDebourseCie");

            for (int i = 1; i <= dureeProjection; i++)
            {
                decimal valeur = _formulesGlobale.PctDebourseCie(GestionListeValeur.ObtenirElement(colDebourseModalCieCumulAnnuel, i), 
                                                                 GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuel, i));
                colPctDebourseCie.Elements.Add(valeur);
            }
			context.Tableau.ColonneElements.Add(colPctDebourseCie);
			return colPctDebourseCie;
        }

        /// <summary>
        /// Sums the PourcentagePrestationSanteParCouvLiee columns year by year. Unlike its
        /// neighbours, it always creates and registers the column, with zeros when nothing matches.
        /// </summary>
        public IColonne PourcentagePrestationSanteTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int findureeProjection = context.Durees.FinProjectionIllustration;

            IColonne colPourcentagePrestationSanteTotal = Colonne.Creer(findureeProjection, "PourcentagePrestationSanteTotal");

            var colsPourcentagePrestationSante = couvertures.Select(x => (Tableau)x.DonneesCouvCourante.TableauColonne)
                                                   .SelectMany(x => x.ColonneElements)
                                                   .Where(x => x.Id == "PourcentagePrestationSanteParCouvLiee")
                                                   .ToArray();
            {
                for (int iDuree = 1; iDuree <= findureeProjection; iDuree++)
                    colPourcentagePrestationSanteTotal.Elements.Add(colsPourcentagePrestationSante.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

			context.Tableau.ColonneElements.Add(colPourcentagePrestationSanteTotal);
			return colPourcentagePrestationSanteTotal;
        }

        /// <summary>
        /// Sums the RenteMensuelleAutonomie columns, or returns null without registering when no
        /// coverage has one.
        /// </summary>
        public IColonne RenteMensuelleAutonomieTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int findureeProjection = context.Durees.FinProjectionIllustration;
            IColonne colRenteMensuelleAutonomieTotale = null;

            IColonne[] colsRenteMensuelleAutonomie = couvertures.Select(x => (Tableau)x.DonneesCouvCourante.TableauColonne)
                                                    .SelectMany(x => x.ColonneElements)
                                                    .Where(x => x.Id == "RenteMensuelleAutonomie")
                                                    .ToArray();

            if (colsRenteMensuelleAutonomie.Any())
            {
                colRenteMensuelleAutonomieTotale = Colonne.Creer("RenteMensuelleAutonomieTotale");
                {
                    for (int iDuree = 1; iDuree <= findureeProjection; iDuree++)
                    {
                        colRenteMensuelleAutonomieTotale.Elements.Add(colsRenteMensuelleAutonomie.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                    }
                }

				context.Tableau.ColonneElements.Add(colRenteMensuelleAutonomieTotale);
			}

            return colRenteMensuelleAutonomieTotale;
        }

        /// <summary>
        /// Sums every coverage's PrimeAnnuelle column year by year; always registered. The cast to
        /// Tableau throws InvalidCastException on a table of another type.
        /// </summary>
        public IColonne PrimeAnnuelleTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int findureeProjection =  context.Durees.FinProjectionIllustration;

            IColonne[] colsPrimeAnnuelleToutes = couvertures.Select(x => (Tableau)x.DonneesCouvCourante.TableauColonne)
                                       .SelectMany(x => x
                                       .ColonneElements)
                                       .Where(x => x.Id == "PrimeAnnuelle")
                                       .ToArray();

            IColonne colPrimeAnnuelleTotale = Colonne.Creer(findureeProjection, "PrimeAnnuelleTotale");
            {
                for (int iDuree = 1; iDuree <= findureeProjection; iDuree++)
                {
                    colPrimeAnnuelleTotale.Elements.Add(colsPrimeAnnuelleToutes.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                }
            }

			context.Tableau.ColonneElements.Add(colPrimeAnnuelleTotale);
			return colPrimeAnnuelleTotale;
        }

        /// <summary>
        /// For each distinct product type code among the full funeral coverages (CodeTypeProduit
        /// above 0, with the two named products left out), builds one column summing the
        /// PrimeAnnuelle columns year by year. Each column is tagged with its type code.
        /// </summary>
        public IEnumerable<IColonne> PrimeAnnuelleTotaleAvenant(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int findureeProjection = context.Durees.FinProjectionIllustration;
            List<IColonne> colsPrimeAnnuelleTotaleAvenant = new List<IColonne>();

            // GroupBy followed by First yields each type code once, in the order first met.
            foreach (var codeTypeProduit in couvertures.Where(x => x.DonneesCouvCourante.FamilleProtection == FamillesProtection.ObsèquesComplètes
                                                             && x.DonneesCouvCourante.CodeProduit != ProduitsDisponible.Souveraine.ToString()
                                                             && x.DonneesCouvCourante.CodeProduit != ProduitsDisponible.Splendide.ToString()
                                                             && x.DonneesCouvCourante.CodeTypeProduit > 0)
                                                            
                                                      .GroupBy(x => x.DonneesCouvCourante.CodeTypeProduit)
                                                      .Select(x => x.First().DonneesCouvCourante.CodeTypeProduit))
            {
                IColonne colPrimeAnnuelleTotaleAvenant = Colonne.Creer(findureeProjection, "PrimeAnnuelleTotaleAvenant", codeTypeProduit);
                // This inner filter matches on type code only, so a coverage with the same code
                // also contributes even when the outer filter left it out for its family or
                // product.
                IColonne[] colsPrimeAnnuelleTotale = couvertures.Select(couv => couv.DonneesCouvCourante)
                                                                .Where(d => d.CodeTypeProduit.Equals(codeTypeProduit))
                                                                .Select(x => (Tableau)x.TableauColonne)
                                                                .SelectMany(x => x.ColonneElements)
                                                                .Where(x => x.Id == "PrimeAnnuelle")                                       
                                                                .ToArray();
                {
                    for (int iDuree = 1; iDuree <= findureeProjection; iDuree++)
                    {
                        colPrimeAnnuelleTotaleAvenant.Elements.Add(colsPrimeAnnuelleTotale.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                    }
                }

                colsPrimeAnnuelleTotaleAvenant.Add(colPrimeAnnuelleTotaleAvenant);
            }

            // The list is returned even when empty; nothing is added to the table in that case.
            if (colsPrimeAnnuelleTotaleAvenant.Count > 0)
            {
                context.Tableau.ColonneElements.AddRange(colsPrimeAnnuelleTotaleAvenant);
			}

            return colsPrimeAnnuelleTotaleAvenant;
        }

    // <summary>
    // Builds projection-wide total columns from the per-coverage columns of each coverage. Every
    // method appends its result to context.Tableau, so calling a method twice stores a duplicate
    // column.
    // </summary>
        /// <summary>
        /// Sums the yearly premiums of health and medical expense coverages, year by year, from
        /// year 1 to FinProjectionIllustration.
        /// </summary>
        public IColonne PrimeAnnuelleTotaleBaseSante(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Obtenir les durées
            int dureeMaximale = context.Durees.FinProjectionIllustration;

            // Récupérer les colonnes PrimeAnnuelle dans le contexte crée et stockée dans les couvertures
            IColonne[] colInfo =
                couvertures
                    .Select(couv => couv.DonneesCouvCourante)
                    .Where(d => d.FamilleProtection == TypeProtection.Sante_Frais_Medicaux)
                    .Select(x => x.TableauColonne)
                    .SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeAnnuelle")
                    .ToArray();

            // Créer nouvelle colonne
            IColonne colPrimeAnnuelleTotale = Colonne.Creer(dureeMaximale, "PrimeAnnuelleTotaleBaseSante");

            // Calcule et stocke la somme des primes annual pour toutes les couvertures
            // dans la nouvelle colonne
            for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
            {
                // Only coverages whose FamilleProtection is Sante_Frais_Medicaux contribute. With
                // none, every year is 0 and the column is still registered.
                colPrimeAnnuelleTotale.Elements.Add(colInfo.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            // Ajouter la nouvelle colonne dans le contexte
            context.Tableau.ColonneElements.Add(colPrimeAnnuelleTotale);
            return colPrimeAnnuelleTotale;
        }


        /// <summary>
        /// Running total of colPrimeTotal over the projection. Example: 100, 100, 120 gives 100,
        /// 200, 320. Each year reads the new column at i - 1, which exists because values are
        /// appended in order.
        /// </summary>
        public IColonne PrimeCumulativeTotale(IColonne colPrimeTotal, IProjectionGlobaleContext context)
        {
            // Obtenir les durées
            int dureeMaximale = context.Durees.FinProjectionIllustration;

            // Créer nouvelle colonne
            IColonne colPrimeCumulativeTotale = IPA.Service.Calcul.BusinessEntities.Colonne.Creer("PrimeCumulativeTotale");

            // Doit commencer à la première année
            for (int i = 1; i <= dureeMaximale; i++)
            {
                // Où i est la première année on renvoie la même valeur de ColPrimeTotal
                if (i == 1)
                {
                    colPrimeCumulativeTotale.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeTotal, 1));
                }
                else
                {
                    // Pour les i suivants on fait la somme des élements de ColPrimeTotal de la durée en cours
                    // avec ceux de la durée précédente
                    colPrimeCumulativeTotale.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeTotal, i) + GestionListeValeur.ObtenirElement(colPrimeCumulativeTotale, i - 1));
                }
            }

            // Ajouter la nouvelle colonne dans le contexte
            context.Tableau.ColonneElements.Add(colPrimeCumulativeTotale);
            return colPrimeCumulativeTotale;
        }

        /// <summary>
        /// Only year 1 is summed, so the result holds the first-year monthly premium of all
        /// coverages, as a one-element column.
        /// </summary>
        public IColonne PrimeMensuelleTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Obtenir les durées
            int dureeMaximale = 1;

            // Créer nouvelle colonne
            IColonne colPrimeMensuelleTotale = Colonne.Creer(dureeMaximale, "PrimeMensuelleTotale");

            // The query is deferred and runs again inside Sum for each year; with a single year
            // that is one pass.
            var colInfo = from x in couvertures
                          from y in x.DonneesCouvCourante.TableauColonne.ColonneElements
                          where y.Id == "PrimeMensuelle"
                          select y;

            // Calcule et stocke la somme des primes mensuelles
            for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
            {
                colPrimeMensuelleTotale.Elements.Add(colInfo.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            // Ajouter la nouvelle colonne dans le contexte
            context.Tableau.ColonneElements.Add(colPrimeMensuelleTotale);
            return colPrimeMensuelleTotale;
        }


        /// <summary>
        /// Cette fonction permet d'ajouter la prime mensuelle totale par type de produit dans le context.
        /// </summary>
        /// <param name="couvertures">les couvertures associées au contrat en cours.</param>
        /// <param name="context">Objet de type IProjectionGlobaleContext contenant les informations nécessaire pour effectuer cette fonction.</param>
        /// <code>
        /// La fonction permet generer une colonne par type de produit contenant toutes les primes mensuelles.
        /// Par example :
        /// si on a le type de produit numéro 2, la colonne generée contiendra les primes mensuelles des couvertures ayant ce type de produit.
        /// </code>
        /// <returns>IColonne</returns>
        public IEnumerable<IColonne> PrimeMensuelleTotaleAvenant(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Unlike PrimeMensuelleTotale, each per-type column covers every projection year.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var listColumns = new List<IColonne>();
            // On filtre les couvertures d'épargne, hors assurances temporaires, ayant un type de produit
            var codeTypesProduits = couvertures
                                    .Where(x => x.DonneesCouvCourante.FamilleProtection == TypeProtection.Epargne &&
                                                x.DonneesCouvCourante.CodeProduit != ProduitsDisponible.Assurance_temporaire.ToString() &&
                                                x.DonneesCouvCourante.CodeProduit != ProduitsDisponible.Assurance_temporaire_Dotale.ToString() &&
                                                x.DonneesCouvCourante.CodeTypeProduit > 0)
                                    .GroupBy(x => x.DonneesCouvCourante.CodeTypeProduit)
                                    .Select(x => x.First().DonneesCouvCourante.CodeTypeProduit);
            // Pour chacun des types de produit, il faut générer une colonne avec le même type de prime
            foreach (var codeTypeProduit in codeTypesProduits)
            {
                var colPrimeMensuelleTotale = Colonne.Creer(dureeMaximale, "PrimeMensuelleTotaleAvenant", codeTypeProduit);
                // The type-code test is the only link to the outer filter, so a coverage with the
                // same code but another family or product still adds its monthly premium.
                var colInfo = from x in couvertures
                              from y in x.DonneesCouvCourante.TableauColonne.ColonneElements
                              where x.DonneesCouvCourante.CodeTypeProduit.Equals(codeTypeProduit) && y.Id == "PrimeMensuelle"
                              select y;

                // On calcule la somme des primes
                for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
                {
                    colPrimeMensuelleTotale.Elements.Add(colInfo.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                }
                // On stocke les primes dans notre liste qui sera retournée
                listColumns.Add(colPrimeMensuelleTotale);
            }
            // On stocke dans le context les différentes colonnes créées
            if (listColumns.Count > 0)
            {
                context.Tableau.ColonneElements.AddRange(listColumns);
            }
            return listColumns;
        }

        /// <summary>
        /// Monthly premiums of health and medical-expense coverages only, summed for every
        /// projection year; always registered.
        /// </summary>
        public IColonne PrimeMensuelleTotaleBaseSante(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Obtenir les durées
            int dureeMaximale = context.Durees.FinProjectionIllustration;

            // Créer nouvelle colonne
            IColonne colPrimeMensuelleTotale = Colonne.Creer(dureeMaximale, "PrimeMensuelleTotaleBaseSante");

            // Récupérer les colonnes PrimeMensuelle
            var colInfo = from x in couvertures
                          from y in x.DonneesCouvCourante.TableauColonne.ColonneElements
                          where x.DonneesCouvCourante.FamilleProtection == TypeProtection.Sante_Frais_Medicaux && y.Id == "PrimeMensuelle"
                          select y;

            // Calcule et stocke la somme des primes mensuelles
            for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
            {
                colPrimeMensuelleTotale.Elements.Add(colInfo.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            // Ajouter la nouvelle colonne dans le contexte
            context.Tableau.ColonneElements.Add(colPrimeMensuelleTotale);
            return colPrimeMensuelleTotale;
        }


        /// <summary>
        /// Cette fonction permet de calculer la réserve théorique totale pour toutes les couvertures et de l'intégrer dans le contexte
        /// </summary>
        /// <param name="couvertures">List des couvertures</param>
        /// <param name="context">Context pour la projection</param>
        /// <returns>Colonne de Réserve théorique total pour toutes les couvertures</returns>
        public IColonne ReserveTheoriqueTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Obtenir les durées
            int dureeMaximale = context.Durees.FinProjectionIllustration;

            // Stays null when no coverage has a ReserveTheoriqueCouverture column; callers must
            // check before reading it.
            IColonne colReserveTheoriqueTotale = null;

            // Liste des colonnes de réserve théorique total par couverture
            IColonne[] colInfos =
                    couvertures
                        .Select(x => x.DonneesCouvCourante.TableauColonne)
                        .SelectMany(x => x.ColonneElements)
                        .Where(x => x.Id == "ReserveTheoriqueCouverture")
                        .ToArray();

            // Si on a au moins une colonne de réserve théorique contenuant Id avec "ReserveTheoriqueCouverture"
            if (colInfos.Any())
            {
                // on crée une colonne pour la réserve théorique total
                colReserveTheoriqueTotale = Colonne.Creer("ReserveTheoriqueTotale");
                for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
                {
                    // pour chaque durée on calcule la somme des réserves théoriques
                    colReserveTheoriqueTotale.Elements.Add(colInfos.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                }
                // Ajouter la nouvelle colonne dans le context
                context.Tableau.ColonneElements.Add(colReserveTheoriqueTotale);
            }
            return colReserveTheoriqueTotale;
        }


        /// <summary>
        /// Sums the SurprimeTotaleAnCouv columns year by year. The query is deferred and evaluated
        /// again for each year; the column is always registered.
        /// </summary>
        public IColonne SurprimeAnnuelleTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Obtenir les durées
            int dureeMaximale = context.Durees.FinProjectionIllustration;
            // Créer nouvelle colonne
            IColonne colSurprimeAnnuelle = Colonne.Creer(dureeMaximale, "SurprimeAnnuelleTotale");
            // On récupère les colonne(s) contenant l'ID SurprimeTotaleAnCouv
            var colInfo = from x in couvertures
                          from y in x.DonneesCouvCourante.TableauColonne.ColonneElements
                          where y.Id == "SurprimeTotaleAnCouv"
                          select y;

            // Calcule et stocke la somme des surprimes annuelles pour toutes les couvertures
            // dans la nouvelle colonne
            for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
            {
                colSurprimeAnnuelle.Elements.Add(colInfo.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            // Ajouter la nouvelle colonne dans le contexte
            context.Tableau.ColonneElements.Add(colSurprimeAnnuelle);
            return colSurprimeAnnuelle;
        }

        /// <summary>
        /// Appends MNARPAR for the year. Both branches take this year's tax-basis insured amount,
        /// last year's BAL and this year's ReserveTheoriqueTotalePAR. Year 1 adds the insurance
        /// supplement; later years add last year's T1 instead. CNAPPAR reads this value for the
        /// same year.
        /// </summary>
        public IColonne MNARPAR(IColonne colMNARPAR, int iDuree, IColonne colMontantAssuranceFiscalite, IColonne colBAL, IColonne colT1, IColonne colReserveTheoriqueTotalePAR, IColonne colSupplementAssurance, IProjectionGlobaleContext context)
        {
            colMNARPAR = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colMNARPAR, "MNARPAR", context.ScenarioEnCours); 

	        decimal val;
            if (iDuree == 1)
		        val = _formulesGlobale.MNARPARDureeUn(
			           colMontantAssuranceFiscalite.ObtenirElement(iDuree),
			           colBAL.ObtenirElement(iDuree-1),
			           colSupplementAssurance.ObtenirElement(iDuree),
			           colReserveTheoriqueTotalePAR.ObtenirElement(iDuree));
	        else
		        val = _formulesGlobale.MNARPARDureeAutreQueUn(
			            colMontantAssuranceFiscalite.ObtenirElement(iDuree),
			            colBAL.ObtenirElement(iDuree-1),
			            colT1.ObtenirElement(iDuree-1),
			            colReserveTheoriqueTotalePAR.ObtenirElement(iDuree));
	
			colMNARPAR.Elements.Add(val);

	        return colMNARPAR;
        }

        /// <summary>
        /// Total of the MNARCouverture columns, or null with nothing registered when no coverage
        /// has one.
        /// </summary>
        public IColonne MNARTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
	        var duréeFinProjection = context.Durees.FinProjectionIllustration;

	        IColonne col = null;
	        var colMNAR = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
		            .SelectMany(x => x.ColonneElements)
		            .Where(x => x.Id == "MNARCouverture")
		            .ToArray(); 


	        if (colMNAR.Any())
	        {
		        col = Colonne.Creer("MNARTotal"); 

		        for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
		        {
			        col.Elements.Add(colMNAR.Sum(x => x.ObtenirElement(iDuree)));
		        }

		        context.Tableau.ColonneElements.Add(col);
	        }

	        return col;
        }

        /// <summary>
        /// Total of the CNAPCouverture columns, or null when none exist; CNAPCumulatifTotal and
        /// CBRTotal take this result.
        /// </summary>
        public IColonne CNAPTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
	        var duréeFinProjection = context.Durees.FinProjectionIllustration;

	        IColonne col = null;
	        var colcnap = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
		            .SelectMany(x => x.ColonneElements)
		            .Where(x => x.Id == "CNAPCouverture")
		            .ToArray(); 


	        if (colcnap.Any())
	        {
		        col = Colonne.Creer("CNAPTotal"); 

		        for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
		        {
			        col.Elements.Add(colcnap.Sum(x => x.ObtenirElement(iDuree)));
		        }

		        context.Tableau.ColonneElements.Add(col);
	        }

	        return col;
        }

        /// <summary>
        /// Running sum of CNAPTotal: 10, 12, 15 gives 10, 22, 37. This method does not test
        /// colCNAPTotal for null.
        /// </summary>
        public IColonne CNAPCumulatifTotal(IColonne colCNAPTotal, IProjectionGlobaleContext context)
        {
	        var duréeFinProjection = context.Durees.FinProjectionIllustration;

			var colCNAPCumulatifTotal = Colonne.Creer(duréeFinProjection, "CNAPCumulatifTotal");

			for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
			{
		        var val = iDuree == 1 
					? colCNAPTotal.ObtenirElement(iDuree) 
			        : _gestOpSimple.Additionner(colCNAPCumulatifTotal.ObtenirElement(iDuree - 1), colCNAPTotal.ObtenirElement(iDuree));

				colCNAPCumulatifTotal.Elements.Add(val);
			}
			
	        context.Tableau.ColonneElements.Add(colCNAPCumulatifTotal);
			return colCNAPCumulatifTotal; 
		}

        /// <summary>
        /// Total of the PrimeDeBasePourCBR columns, or null when absent; it is the starting amount
        /// of CBRTotal.
        /// </summary>
        public IColonne PrimeDeBasePourCBRTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
	        var duréeFinProjection = context.Durees.FinProjectionIllustration;

	        IColonne col = null;
	        var colPDCBR = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
		            .SelectMany(x => x.ColonneElements)
		            .Where(x => x.Id == "PrimeDeBasePourCBR")
		            .ToArray(); 


	        if (colPDCBR.Any())
	        {
		        col = Colonne.Creer("PrimeDeBasePourCBRTotale"); 

		        for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
		        {
			        col.Elements.Add(colPDCBR.Sum(x => x.ObtenirElement(iDuree)));
		        }

		        context.Tableau.ColonneElements.Add(col);
	        }

	        return col;
        }

        /// <summary>
        /// Running sum of PrimeDeBasePourCBRPAR, one year per call: 500, 500, 520 gives 500, 1000,
        /// 1520. Calls must follow year order because each reads its own previous element.
        /// </summary>
        public IColonne PrimeDeBasePourCBRCumulativePAR(IColonne colPrimeDeBasePourCBRCumulativePAR, int iDuree,
	        IColonne colPrimeDeBasePourCBRPAR, IProjectionGlobaleContext context)
        {
	        colPrimeDeBasePourCBRCumulativePAR = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colPrimeDeBasePourCBRCumulativePAR,
		        "PrimeDeBasePourCBRCumulativePAR", context.ScenarioEnCours);

	        decimal val;
	        if (iDuree == 1)
				//"=$AH21"
		        val = colPrimeDeBasePourCBRPAR.ObtenirElement(iDuree);
	        else
				//"=$BC20+$AH21"
		        val = _gestOpSimple.Additionner(colPrimeDeBasePourCBRCumulativePAR.ObtenirElement(iDuree - 1),
			        colPrimeDeBasePourCBRPAR.ObtenirElement(iDuree));



	        colPrimeDeBasePourCBRCumulativePAR.Elements.Add(val);

	        return colPrimeDeBasePourCBRCumulativePAR;
        }

        /// <summary>
        /// Running sum of PrimeDeBasePourCBRTotale over the whole projection in a single call.
        /// </summary>
        public IColonne PrimeDeBasePourCBRCumulativeTotale(IColonne colPrimeDeBasePourCBRTotale, IProjectionGlobaleContext context)
        {
			var duréeFinProjection = context.Durees.FinProjectionIllustration;

			var colPrimeDeBasePourCBRCumulativeTotale = Colonne.Creer(duréeFinProjection, "PrimeDeBasePourCBRCumulativeTotale");

			for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
			{
		        var val = iDuree == 1 
					? colPrimeDeBasePourCBRTotale.ObtenirElement(iDuree) 
			        : _gestOpSimple.Additionner(colPrimeDeBasePourCBRCumulativeTotale.ObtenirElement(iDuree - 1), colPrimeDeBasePourCBRTotale.ObtenirElement(iDuree));

				colPrimeDeBasePourCBRCumulativeTotale.Elements.Add(val);
			}
			
	        context.Tableau.ColonneElements.Add(colPrimeDeBasePourCBRCumulativeTotale);
			return colPrimeDeBasePourCBRCumulativeTotale; 
		}

        /// <summary>
        /// Appends the premium base for CBR in the year, from the same-year premium giving rights
        /// to participations and the premium paid by participations.
        /// </summary>
        public IColonne PrimeDeBasePourCBRPAR(IColonne colPrimeDeBasePourCBRPAR, int iDuree,
	        IColonne colPrimeOuvrantDroitAuxParticipations, IColonne colPrimePayeeParParticipationsTotale, IProjectionGlobaleContext context)
        {
	        colPrimeDeBasePourCBRPAR = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colPrimeDeBasePourCBRPAR,
		        "PrimeDeBasePourCBRPAR", context.ScenarioEnCours);

	        var val = _formulesGlobale.PrimeDeBasePourCBRPAR((colPrimeOuvrantDroitAuxParticipations.ObtenirElement(iDuree)),
		        colPrimePayeeParParticipationsTotale.ObtenirElement(iDuree));

	        colPrimeDeBasePourCBRPAR.Elements.Add(val);

	        return colPrimeDeBasePourCBRPAR;
        }

        /// <summary>
        /// Year 1 is the premium base minus CNAP (1000 - 150 = 850). Later years pass last year's
        /// CBRTotal with this year's base and CNAP to the formula. Both inputs must be non-null
        /// totals.
        /// </summary>
        public IColonne CBRTotal(IColonne colPrimeDeBasePourCBRTotale, IColonne colCNAPTotal,
	        IProjectionGlobaleContext context)
        {
			var duréeFinProjection = context.Durees.FinProjectionIllustration;

			var colCBRTotal = Colonne.Creer(duréeFinProjection, "CBRTotal");

			for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
			{
		        decimal val;
		        if (iDuree == 1)
			        val = _gestOpSimple.Soustraire(colPrimeDeBasePourCBRTotale.ObtenirElement(iDuree),
				        colCNAPTotal.ObtenirElement(iDuree));
		        else
			        val = _formulesGlobale.CBRTotal((colCBRTotal.ObtenirElement(iDuree - 1)),
				        colPrimeDeBasePourCBRTotale.ObtenirElement(iDuree), colCNAPTotal.ObtenirElement(iDuree));

					colCBRTotal.Elements.Add(val);
			}

	        context.Tableau.ColonneElements.Add(colCBRTotal);

	        return colCBRTotal;
        }

        /// <summary>
        /// Floors each year of CBRTotal at zero: -40 becomes 0 and 850 stays 850.
        /// </summary>
        public IColonne CBRTRAD(IColonne colCBRTotal, IProjectionGlobaleContext context)
        {
	        var duréeFinProjection = context.Durees.FinProjectionIllustration;

	        var colCBRTRAD = Colonne.Creer(duréeFinProjection, "CBRTRAD");

	        for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
	        {
		        var val = _gestOpSimple.Maximum(0, (colCBRTotal.ObtenirElement(iDuree)));
		        colCBRTRAD.Elements.Add(val);
	        }

	        context.Tableau.ColonneElements.Add(colCBRTRAD);

	        return colCBRTRAD;
        }

        /// <summary>
        /// Starts at -1 and changes sign each time EclipsePossible differs from the previous
        /// iteration. Flags 1, 1, 0, 0, 1 give -1, -1, 1, 1, -1. AjustementTentative uses this sign
        /// for the same iteration.
        /// </summary>
        public IColonne ChangementDirection(IColonne colChangementDirection, int iteration, IColonne colEclipsePossible, IProjectionGlobaleContext context)
        {
			//"=IF(AQ21=1,-1,IF($AP21<>$AP20,-$AT20,$AT20))

	        colChangementDirection = Colonne.CreerSiNull(colChangementDirection, "ChangementDirection", context.ScenarioEnCours); 
	
	        decimal val;
			
	        if (iteration == 1)
		        val = -1;
			else if (colEclipsePossible.ObtenirElement(iteration) != colEclipsePossible.ObtenirElement(iteration - 1))
				val = -colChangementDirection.ObtenirElement(iteration - 1); 
			else
				val = colChangementDirection.ObtenirElement(iteration - 1);


	        colChangementDirection.Elements.Add(val);

	        return colChangementDirection;
		}

        /// <summary>
        /// Total of the PrimeModaleFR columns, or null when absent. PrimeGCTotale later finds it in
        /// the table by its Id PrimeFRTotale.
        /// </summary>
        public IColonne PrimeFRTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
	        var duréeFinProjection = context.Durees.FinProjectionIllustration;

	        IColonne col = null;
	        var colPrimeFRTotale = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
		            .SelectMany(x => x.ColonneElements)
		            .Where(x => x.Id == "PrimeModaleFR")
		            .ToArray(); 


	        if (colPrimeFRTotale.Any())
	        {
		        col = Colonne.Creer(duréeFinProjection, "PrimeFRTotale"); 

		        for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
		        {
			        col.Elements.Add(colPrimeFRTotale.Sum(x => x.ObtenirElement(iDuree)));
		        }

		        context.Tableau.ColonneElements.Add(col);
	        }

	        return col;
        }

        /// <summary>
        /// Total of the PrimeModaleFRE columns, or null when absent; also picked up by
        /// PrimeGCTotale.
        /// </summary>
        public IColonne PrimeFRETotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            IColonne colPrimeFRETotale = null;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleFRE").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeFRETotale = Colonne.Creer(FinProjectionIllustration, "PrimeFRETotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeFRETotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeFRETotale);
            }

            return colPrimeFRETotale;
        }

        /// <summary>
        /// Total of the PrimeModaleGA columns, or null when absent; PrimeGCTotale finds it under
        /// PrimeGATotale.
        /// </summary>
        public IColonne PrimeGATotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            IColonne colPrimeGATotale = null;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleGA").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeGATotale = Colonne.Creer("PrimeGATotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeGATotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeGATotale);
            }
            return colPrimeGATotale;
        }

        /// <summary>
        /// Total of the PrimeModaleGAE columns, or null with nothing registered when no coverage
        /// has one.
        /// </summary>
        public IColonne PrimeGAETotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            IColonne colPrimeGAETotale = null;
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleGAE").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeGAETotale = Colonne.Creer("PrimeGAETotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeGAETotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeGAETotale);
            
            }

            return colPrimeGAETotale;
        }

        /// <summary>
        /// Total of the PrimeModaleEPI columns, or null when absent; one of the totals
        /// PrimeGCTotale adds up.
        /// </summary>
        public IColonne PrimeEPITotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            IColonne colPrimeEPITotale = null;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleEPI").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeEPITotale = Colonne.Creer("PrimeEPITotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeEPITotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeEPITotale);
            }
            return colPrimeEPITotale;
        }

        /// <summary>
        /// Total of the PrimeModaleAE columns, or null when absent.
        /// </summary>
        public IColonne PrimeAETotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            IColonne colPrimeAETotale = null;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleAE").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeAETotale = Colonne.Creer("PrimeAETotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeAETotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeAETotale);
            }

            return colPrimeAETotale;
        }

        /// <summary>
        /// Total of the PrimeModaleMMA columns, or null when absent.
        /// </summary>
        public IColonne PrimeMMATotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            IColonne colPrimeMMATotale = null;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleMMA").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeMMATotale = Colonne.Creer("PrimeMMATotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeMMATotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeMMATotale);
            }
            
            return colPrimeMMATotale;
        }

        /// <summary>
        /// Total of the PrimeModaleMU columns, or null when absent.
        /// </summary>
        public IColonne PrimeMUTotale(System.Collections.Generic.IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            IColonne colPrimeMUTotale = null;
            var colPrimeScenario = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeModaleMU").ToArray();

            if (colPrimeScenario.Any())
            {
                colPrimeMUTotale = Colonne.Creer("PrimeMUTotale");
                for (var iDuree = 1; iDuree <= FinProjectionIllustration; iDuree++)
                    colPrimeMUTotale.Elements.Add(colPrimeScenario.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colPrimeMUTotale);
            }

            return colPrimeMUTotale;
        }

        /// <summary>
        /// Appends the premium that gives rights to participations for the year. Scenarios 1 and 2,
        /// or ignorerEclipse equal to 1, always take the annualised modal premium of coverage 1.
        /// Otherwise years before the eclipse start take it too, and from the start year on it is
        /// kept only for frequency 1, the annual premium of coverage 1 being used for other
        /// frequencies. Example: start 10, frequency 12 gives modal values for years 1 to 9 and
        /// annual ones from year 10.
        /// </summary>
        public IColonne PrimeOuvrantDroitAuxParticipations(IColonne colPrimeOuvrantDroitAuxParticipations, int iDuree, int ignorerEclipse, IColonne colPrimeModaleCumulAnnuelParCouvCouv1, int dureeEclipse, decimal dureeTentative, int frequencePrime, IColonne colPrimeAnnuelleCouv1, IProjectionGlobaleContext context)
        {
            colPrimeOuvrantDroitAuxParticipations = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colPrimeOuvrantDroitAuxParticipations, "PrimeOuvrantDroitAuxParticipations",
                context.ScenarioEnCours);
            decimal primeOuvrantDroitAuxParticipations = 0;

            if (context.ScenarioEnCours <= 2 || ignorerEclipse == 1)
                primeOuvrantDroitAuxParticipations = GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvCouv1, iDuree);
            else
            {
                // A zero eclipse duration falls back to the tentative duration, truncated to an
                // int: 12.7 gives 12.
                var dureeMin = dureeEclipse == 0 ? (int)dureeTentative : dureeEclipse;
                if (iDuree < dureeMin) // We are in projection horizon
                    primeOuvrantDroitAuxParticipations = GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvCouv1, iDuree);
                else // We are in tentative horizon
                {
                    if (frequencePrime == 1)
                        primeOuvrantDroitAuxParticipations = GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuelParCouvCouv1, iDuree);
                    else
                        primeOuvrantDroitAuxParticipations = GestionListeValeur.ObtenirElement(colPrimeAnnuelleCouv1, iDuree);
                }
            }

            colPrimeOuvrantDroitAuxParticipations.Elements.Add(primeOuvrantDroitAuxParticipations);
            return colPrimeOuvrantDroitAuxParticipations;
        }

        /// <summary>
        ///  Additionner les Colonnes primes modale, par ex. TIL vie+TIE 90, TIL vie+TIE 70, TIL 70 modale
        /// </summary>
        public IColonne PrimeGCTotale(IProjectionGlobaleContext context)
        {
            // Unlike the other totals, this one reads context.Tableau itself, so it must run after
            // the nine premium totals it sums. A total that returned null contributes nothing, and
            // one registered twice is counted twice.
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colPrimeGCTotale = null;
            var colPrimeTotalArr = context.Tableau.ColonneElements
                .Where(x => x.Id == "PrimeMMATotale" ||
                            x.Id == "PrimeACTotale" ||
                            x.Id == "PrimeMUTotale" ||
                            x.Id == "PrimeFRTotale" ||
                            x.Id == "PrimeFRETotale" ||
                            x.Id == "PrimeGATotale" ||
                            x.Id == "PrimeGAETotale" ||
                            x.Id == "PrimeAETotale" ||
                            x.Id == "PrimeEPITotale").ToArray();
            var existColPrimeTotale = colPrimeTotalArr.Any();
            if (existColPrimeTotale)
            {
                // Créer la colonne qui regroupe les modales.
                colPrimeGCTotale = Colonne.Creer(iTabDureeNb, "PrimeGCTotale");

                // Pour chaque période, sommer les modales
                for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
                    colPrimeGCTotale.Elements.Add(colPrimeTotalArr.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

                // Ajouter la colonne au tableau
                context.Tableau.ColonneElements.Add(colPrimeGCTotale);
            }

            return colPrimeGCTotale;
        }

        /// <summary>
        /// Premium paid into the participating account minus the premium covered by participations,
        /// for the year: 1200 - 300 = 900. Both inputs must hold this year first.
        /// </summary>
        public IColonne PrimePayableClient(
            IColonne colPrimePayableClient,
            int iDuree,
            IColonne colPrimeAnnuelleVerseePAR,
            IColonne colPrimePayeeParParticipationsTotale,
            IProjectionGlobaleContext context)
        {
            colPrimePayableClient = Colonne.CreerSiNull(colPrimePayableClient, "PrimePayableClient",
                context.ScenarioEnCours);
            decimal dPrimePayableClient = _gestOpSimple.Soustraire(
                 GestionListeValeur.ObtenirElement(colPrimeAnnuelleVerseePAR, iDuree), GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, iDuree));
            colPrimePayableClient.Elements.Add(dPrimePayableClient);

            return colPrimePayableClient;
        }

        /// <summary>
        /// Running total of PrimePayableClient: 900, 900, 950 gives 900, 1800, 2750. Calls must
        /// follow year order.
        /// </summary>
        public IColonne PrimePayableClientCumulative(
            IColonne colPrimePayableClientCumulative,
            int iDuree,
            IColonne colPrimePayableClient,
            IProjectionGlobaleContext context)
        {
            colPrimePayableClientCumulative = Colonne.CreerSiNull(colPrimePayableClientCumulative,
                "PrimePayableClientCumulative", context.ScenarioEnCours);
            decimal dPrimePayableClientCumulative;
            if (iDuree == 1)
                dPrimePayableClientCumulative = GestionListeValeur.ObtenirElement(colPrimePayableClient, iDuree);
            else
                dPrimePayableClientCumulative = _gestOpSimple.Additionner(
                    GestionListeValeur.ObtenirElement(colPrimePayableClientCumulative, iDuree - 1), GestionListeValeur.ObtenirElement(colPrimePayableClient, iDuree));
            colPrimePayableClientCumulative.Elements.Add(dPrimePayableClientCumulative);

            return colPrimePayableClientCumulative;
        }

        //Septembre 2012
        //Ajouter la variable suivante dans le tableau des paramettres au niveau de l’intérêt participatif :
        //PrimePayeeParParticipationsArgentBALT1Depot
        public IColonne PrimePayeeParParticipationsArgentBALT1Depot(
            IColonne colPrimeModaleCumulAnnuel,
            IColonne colEclipseDePrimes,
            IProjectionGlobaleContext context)
        {
            // Annualised modal premium times the eclipse flag, year by year, so the value is 0
            // before the eclipse starts and the full premium once the flag is 1. Example: 1200
            // with flag 0 gives 0, with flag 1 gives 1200.
            var iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colPrimePayeeParParticipationsArgentBALT1Depot = Colonne.Creer(iTabDureeNb, "PrimePayeeParParticipationsArgentBALT1Depot",
               context.ScenarioEnCours);
            for (int i = 1; i <= iTabDureeNb; i++)
            {
                decimal dPrimePayeeParParticipationsArgentBALT1Depot = _gestOpSimple.Multiplier(
                    GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuel, i), GestionListeValeur.ObtenirElement(colEclipseDePrimes, i));
                colPrimePayeeParParticipationsArgentBALT1Depot.Elements.Add(dPrimePayeeParParticipationsArgentBALT1Depot);
            }

            context.Tableau.ColonneElements.Add(colPrimePayeeParParticipationsArgentBALT1Depot);

            return colPrimePayeeParParticipationsArgentBALT1Depot;
        }

        //Septembre 2012
        //Ajouter la variable suivante au niveau des informations diverses : 
        //PrimePayeeParParticipationsReduction : 
        //Cette variable sert a la déduction des votre prime payée par participations 
        //puisque votre prime payée par participations peut devenir négative . 
        //Pour rajouter des prime payée par participation à votre prime vous devez mettre cette variable à «0» .
        public IColonne PrimePayeeParParticipationsReduction(
            IColonne colPrimePayeeParParticipationsReduction,
            int iDuree,
            IColonne colParticipationsAnnuelles,
            IColonne colPrimeAnnuelleVerseePAR,
            IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            // Only years 1 to FinProjectionIllustration - 1 do anything, because each call writes
            // position iDuree + 1. On the last year the input column is returned unchanged, still
            // null if it was null.
            if (iDuree >= 1 && iDuree <= iTabDureeNb - 1)
            {
                colPrimePayeeParParticipationsReduction = Colonne.CreerSiNull(iTabDureeNb,
                    colPrimePayeeParParticipationsReduction, "PrimePayeeParParticipationsReduction",
                    context.ScenarioEnCours);
                decimal dPrimePayeeParParticipationsReduction = 0m;
                // Year 1 writes 0 at position 1 and then fills position 2; later years write only
                // position iDuree + 1, so position n was filled by the call for year n - 1.
                if (iDuree == 1)
                {
                    // Pour la durée 1, en raison du différé d'encaissement automatique des participations, l'impact est reportée à la période 2
                    GestionListeValeur.MettreAJourElement(colPrimePayeeParParticipationsReduction, iDuree, dPrimePayeeParParticipationsReduction);

                    // Takes the smaller of this year's participations and next year's paid
                    // premium: participations 300 against a premium of 250 gives 250.
                    dPrimePayeeParParticipationsReduction = _gestOpSimple.Minimum(GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree), GestionListeValeur.ObtenirElement(colPrimeAnnuelleVerseePAR, iDuree + 1));
                    GestionListeValeur.MettreAJourElement(colPrimePayeeParParticipationsReduction, iDuree + 1, dPrimePayeeParParticipationsReduction);
                }
                else
                {
                    dPrimePayeeParParticipationsReduction =
                        _gestOpSimple.Minimum(GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree), GestionListeValeur.ObtenirElement(colPrimeAnnuelleVerseePAR, iDuree + 1));
                    GestionListeValeur.MettreAJourElement(colPrimePayeeParParticipationsReduction, iDuree + 1, dPrimePayeeParParticipationsReduction);
                }
            }

            return colPrimePayeeParParticipationsReduction;
        }

        //Octobre2012
        //Ajouter la variable suivante au niveau de l’intérêt participatif  
        //– PrimePayeeParParticipationsTotale
        //(pour avoir un cumul de la prime payée par participations Inclus le report des intérêts + la partie participative payée en 
        //argent aux assurés (PPP) + PrimePayeeParParticipationsReduction (si utilisée))

        public IColonne PrimePayeeParParticipationsTotale(
            IColonne colPrimePayeeParParticipationsTotale,
            int iDuree,
            IColonne colPrimePayeeParParticipationsArgentBALT1Depot,
            IColonne colPrimePayeeParParticipationsReduction,
            IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            // Same range guard as the reduction: the call for the last year returns the input
            // untouched, since it would write past the end.
            if (iDuree >= 1 && iDuree <= iTabDureeNb - 1)
            {
                colPrimePayeeParParticipationsTotale = Colonne.CreerSiNull(iTabDureeNb,
                    colPrimePayeeParParticipationsTotale, "PrimePayeeParParticipationsTotale",
                    context.ScenarioEnCours);
                decimal dPrimePayeeParParticipationsTotale = 0m;
                // Year 1 fills positions 1 and 2; later years fill only iDuree + 1. The reduction
                // column must therefore already hold position iDuree + 1, so
                // PrimePayeeParParticipationsReduction runs first in each year.
                if (iDuree == 1)
                {
                    // Pour la durée 1, en raison du différé d'encaissement automatique des participations, l'impact est reporté à la période 2
                    dPrimePayeeParParticipationsTotale =
                        CalculHelper.Round(_gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsArgentBALT1Depot, iDuree), GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsReduction, iDuree)));
                    GestionListeValeur.MettreAJourElement(colPrimePayeeParParticipationsTotale, iDuree, dPrimePayeeParParticipationsTotale);

                    dPrimePayeeParParticipationsTotale =
                        CalculHelper.Round(_gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsArgentBALT1Depot, iDuree + 1), GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsReduction, iDuree + 1)));
                    GestionListeValeur.MettreAJourElement(colPrimePayeeParParticipationsTotale, iDuree + 1, dPrimePayeeParParticipationsTotale);
                }
                else
                {
                    dPrimePayeeParParticipationsTotale =
                        CalculHelper.Round(_gestOpSimple.Additionner(GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsArgentBALT1Depot, iDuree + 1), GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsReduction, iDuree + 1)));
                    GestionListeValeur.MettreAJourElement(colPrimePayeeParParticipationsTotale, iDuree + 1, dPrimePayeeParParticipationsTotale);
                }
            }

            return colPrimePayeeParParticipationsTotale;
        }

        /// <summary>
        /// Sums the PrimeModale columns of all coverages year by year; always registered, even when
        /// every value is 0.
        /// </summary>
        public IColonne PrimeTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colPrimeTotale = Colonne.Creer("PrimeTotale");
            var colPrimeModaleArr = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "PrimeModale").ToArray();
            for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
                colPrimeTotale.Elements.Add(colPrimeModaleArr.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

            context.Tableau.ColonneElements.Add(colPrimeTotale);

            return colPrimeTotale;
        }

        /// <summary>
        /// Sums the PrimeModaleSansRabais columns year by year; RabaisModalTotal subtracts
        /// PrimeTotale from it to get the discount.
        /// </summary>
        public IColonne PrimeTotaleSansRabais(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colPrimeTotaleSansRabais = Colonne.Creer("PrimeTotaleSansRabais");
            var colPrimeModaleSansRabaisArr = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "PrimeModaleSansRabais").ToArray();
            for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
                colPrimeTotaleSansRabais.Elements.Add(colPrimeModaleSansRabaisArr.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));

            context.Tableau.ColonneElements.Add(colPrimeTotaleSansRabais);

            return colPrimeTotaleSansRabais;
        }

        /// <summary>
        /// Main-coverage fees minus total coverage fees for each year: 80 - 65 = 15.
        /// </summary>
        public IColonne RabaisFraisModalTotal(IColonne colFraisDeCouverturePrincipaleTotal, IColonne colFraisDeCouvertureTotal, IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colRabaisFraisModalTotal = Colonne.Creer("RabaisFraisModalTotal");

            for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
            {
                colRabaisFraisModalTotal.Elements.Add(
                    _gestOpSimple.Soustraire(GestionListeValeur.ObtenirElement(colFraisDeCouverturePrincipaleTotal, iDuree),
                                             GestionListeValeur.ObtenirElement(colFraisDeCouvertureTotal, iDuree)));
            }

            context.Tableau.ColonneElements.Add(colRabaisFraisModalTotal);

            return colRabaisFraisModalTotal;
        }

        /// <summary>
        /// Premium discount plus fee discount for each year. With no no-discount column the premium
        /// part is 0. Example: 110 without discount, 100 with it and a fee discount of 15 give 25.
        /// </summary>
        public IColonne RabaisModalTotal(IColonne colPrimeTotaleSansRabais, IColonne colPrimeTotal, IColonne colRabaisFraisModalTotal, IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colRabaisModalTotal = Colonne.Creer("RabaisModalTotal");

            for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
            {
                decimal rabaisPrincipal = colPrimeTotaleSansRabais == null ? decimal.Zero : GestionListeValeur.ObtenirElement(colPrimeTotaleSansRabais, iDuree) - GestionListeValeur.ObtenirElement(colPrimeTotal, iDuree);
                colRabaisModalTotal.Elements.Add(rabaisPrincipal + GestionListeValeur.ObtenirElement(colRabaisFraisModalTotal, iDuree));
            }

            context.Tableau.ColonneElements.Add(colRabaisModalTotal);

            return colRabaisModalTotal;
        }

        /// <summary>
        /// Sums the ValeurRachatGarantieAffichage columns year by year, or returns null when none
        /// exist. TriAuRachat can use the result as its surrender stream.
        /// </summary>
        public IColonne ValeurRachatGarantieTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colVrg = null;
            var vrgArr = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "ValeurRachatGarantieAffichage").ToArray();
            var any = vrgArr.Any();
            if (any)
            {
                colVrg = Colonne.Creer("ValeurRachatGarantieTotale");
                for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
                    colVrg.Elements.Add(vrgArr.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colVrg);
            }

            return colVrg;
        }

        /// <summary>
        /// Total of the AssuranceLibereeGarantie columns, or null with nothing registered when
        /// absent.
        /// </summary>
        public IColonne AssuranceLibereeGarantieTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int iTabDureeNb = context.Durees.FinProjectionIllustration;
            IColonne colAssuranceLibereeGarantieTotale = null;
            var colAlgArr = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                .SelectMany(x => x.ColonneElements)
                .Where(x => x.Id == "AssuranceLibereeGarantie").ToArray();
            var any = colAlgArr.Any();
            if (any)
            {
                colAssuranceLibereeGarantieTotale = Colonne.Creer("AssuranceLibereeGarantieTotale");
                for (int iDuree = 1; iDuree <= iTabDureeNb; iDuree++)
                    colAssuranceLibereeGarantieTotale.Elements.Add(colAlgArr.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                context.Tableau.ColonneElements.Add(colAssuranceLibereeGarantieTotale);
            }

            return colAssuranceLibereeGarantieTotale;
        }

        /// <summary>
        /// Sums the SurprimePermMod columns of all coverages year by year; always registered.
        /// </summary>
        public IColonne SurprimePermTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimePermTotale = Colonne.Creer("SurprimePermTotale");
            var colSurprimeMod = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "SurprimePermMod").ToArray();
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colSurprimePermTotale.Elements.Add(colSurprimeMod.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            context.Tableau.ColonneElements.Add(colSurprimePermTotale);
            return colSurprimePermTotale;
        }

        /// <summary>
        /// Sums the SurprimeTempMod columns year by year; always registered.
        /// </summary>
        public IColonne SurprimeTempTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimeTempTotale = Colonne.Creer("SurprimeTempTotale");
            var colSurprimeTempMod = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "SurprimeTempMod").ToArray();
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colSurprimeTempTotale.Elements.Add(colSurprimeTempMod.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            context.Tableau.ColonneElements.Add(colSurprimeTempTotale);
            return colSurprimeTempTotale;
        }

        /// <summary>
        /// Sums the SurprimeTotaleMod columns year by year. SurprimeTotaleCumulAnnuel then scales
        /// the result by the frequency factor.
        /// </summary>
        public IColonne SurprimeTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimeTotale = Colonne.Creer("SurprimeTotale");
            var colSurprimeTotaleMod = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne).SelectMany(x => x.ColonneElements).Where(x => x.Id == "SurprimeTotaleMod").ToArray();
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colSurprimeTotale.Elements.Add(colSurprimeTotaleMod.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            context.Tableau.ColonneElements.Add(colSurprimeTotale);
            return colSurprimeTotale;
        }

        /// <summary>
        /// Scales the modal cost of insurance by facteurFrequence with the * operator: 40 × 12 =
        /// 480.
        /// </summary>
        public IColonne COIModalCumulAnnuel(IColonne colCoutAssuranceModalTotal, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colCOIModalCumulAnnuel = Colonne.Creer("COIModalCumulAnnuel");

            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colCOIModalCumulAnnuel.Elements.Add(GestionListeValeur.ObtenirElement(colCoutAssuranceModalTotal, iDuree) * facteurFrequence);
            }
            context.Tableau.ColonneElements.Add(colCOIModalCumulAnnuel);
            return colCOIModalCumulAnnuel;
        }

        /// <summary>
        /// Scales the modal coverage fees by facteurFrequence year by year.
        /// </summary>
        public IColonne FraisCouvertureModalCumulAnnuel(IColonne colFraisDeCouvertureTotal, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colFraisCouvertureModalCumulAnnuel = Colonne.Creer("FraisCouvertureModalCumulAnnuel");

            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colFraisCouvertureModalCumulAnnuel.Elements.Add(GestionListeValeur.ObtenirElement(colFraisDeCouvertureTotal, iDuree) * facteurFrequence);
            }
            context.Tableau.ColonneElements.Add(colFraisCouvertureModalCumulAnnuel);
            return colFraisCouvertureModalCumulAnnuel;
        }

        /// <summary>
        /// Scales the permanent extra premium by facteurFrequence year by year.
        /// </summary>
        public IColonne SurprimePermCumulAnnuel(IColonne colSurprimePermTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimePermCumulAnnuel = Colonne.Creer("SurprimePermCumulAnnuel");

            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colSurprimePermCumulAnnuel.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimePermTotale, iDuree) * facteurFrequence);
            }
            context.Tableau.ColonneElements.Add(colSurprimePermCumulAnnuel);
            return colSurprimePermCumulAnnuel;
        }

        /// <summary>
        /// Scales the temporary extra premium by facteurFrequence year by year.
        /// </summary>
        public IColonne SurprimeTempCumulAnnuel(IColonne colSurprimeTempTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimeTempCumulAnnuel = Colonne.Creer("SurprimeTempCumulAnnuel");

            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colSurprimeTempCumulAnnuel.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimeTempTotale, iDuree) * facteurFrequence);
            }
            context.Tableau.ColonneElements.Add(colSurprimeTempCumulAnnuel);
            return colSurprimeTempCumulAnnuel;
        }

        /// <summary>
        /// Scales the total extra premium by facteurFrequence; SurprimeTotalePAR starts from this
        /// column.
        /// </summary>
        public IColonne SurprimeTotaleCumulAnnuel(IColonne colSurprimeTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimeTotaleCumulAnnuel = Colonne.Creer("SurprimeTotaleCumulAnnuel");

            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                colSurprimeTotaleCumulAnnuel.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimeTotale, iDuree) * facteurFrequence);
            }
            context.Tableau.ColonneElements.Add(colSurprimeTotaleCumulAnnuel);
            return colSurprimeTotaleCumulAnnuel;
        }

        /// <summary>
        /// Uses the same split as PrimeAnnuelleVerseePAR. In scenarios 1 and 2, or when
        /// ignorerEclipse is 1, it copies the annualised extra premium for every year. Otherwise
        /// the helpers switch, from the eclipse start year onward, to the annual total whenever
        /// frequencePrime is not 1.
        /// </summary>
        public IColonne SurprimeTotalePAR(int ignorerEclipse, IColonne colSurprimeTotaleCumulAnnuel, int dureeEclipse, decimal dureeTentative, int frequencePrime, IColonne colSurprimeAnnuelleTotale, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colSurprimeTotalePAR = Colonne.Creer(nbAnneesProjeterIllustration, "SurprimeTotalePAR", context.ScenarioEnCours);
            if (context.ScenarioEnCours == 1 || context.ScenarioEnCours == 2 || ignorerEclipse == 1)
            {
                // permanente et temporaire ont mêmes décompte (même si sc 3 utilisation des valeurs de durées d'éclipse
                // mais pour les deux c'est la même chose comme règle de calcul
                for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
                {
                    colSurprimeTotalePAR.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimeTotaleCumulAnnuel, iDuree));
                }
            }
            else
            {                
                SurprimeTotalePARAutreScenario(colSurprimeTotaleCumulAnnuel, dureeEclipse, dureeTentative, frequencePrime, colSurprimeAnnuelleTotale, colSurprimeTotalePAR, nbAnneesProjeterIllustration);
            }

            context.Tableau.ColonneElements.Add(colSurprimeTotalePAR);
            return colSurprimeTotalePAR;
        }

        /// <summary>
        /// Picks the switch year: the fixed eclipse duration, or the tentative duration truncated
        /// to an int when the fixed one is 0.
        /// </summary>
        private void SurprimeTotalePARAutreScenario(IColonne colSurprimeTotaleCumulAnnuel, int dureeEclipse, decimal dureeTentative, int frequencePrime, IColonne colSurprimeAnnuelleTotale, IColonne colSurprimeTotalePAR, int duree)
        {
            int dureeIntermediaire;
            if (dureeEclipse == 0)
            {
                dureeIntermediaire = (int)dureeTentative;
            }
            else
            {
                dureeIntermediaire = dureeEclipse;
            }

            ObtenirVecteurSurprimeTotalePARSelonDeuxIntervalles(colSurprimeTotaleCumulAnnuel, dureeIntermediaire, frequencePrime, colSurprimeAnnuelleTotale, colSurprimeTotalePAR,
               duree);
        }

        /// <summary>
        /// Fills the column in two runs. Years before dureeIntermediaire take the annualised value.
        /// From that year to duree, frequency 1 keeps the annualised value and any other frequency
        /// takes the annual total. Example: switch 5, duree 8, frequency 12 gives years 1 to 4
        /// annualised and 5 to 8 annual.
        /// </summary>
        private void ObtenirVecteurSurprimeTotalePARSelonDeuxIntervalles(IColonne colSurprimeTotaleCumulAnnuel, int dureeIntermediaire, int frequencePrime, IColonne colSurprimeAnnuelleTotale,
            IColonne colSurprimeTotalePAR, int duree)
        {
            // selon l'Excel on a changé le 1 an par les valeur colSurprimeTotaleCumulAnnuel car la différence est de 0,000012$
            // alors on est obligé de faire la meme affaire
            for (int iDuree = 1; iDuree <= dureeIntermediaire - 1; iDuree++)
            {
                colSurprimeTotalePAR.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimeTotaleCumulAnnuel, iDuree));
            }

            for (int iDuree = dureeIntermediaire; iDuree <= duree; iDuree++)
            {
                if (frequencePrime == 1)
                {
                    colSurprimeTotalePAR.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimeTotaleCumulAnnuel, iDuree));
                }
                else
                {
                    colSurprimeTotalePAR.Elements.Add(GestionListeValeur.ObtenirElement(colSurprimeAnnuelleTotale, iDuree));
                }
            }
        }

        /// <summary>
        /// Annualises the total modal premium: 100 per month with a factor of 12 gives 1200.
        /// PrimeAnnuelleVerseePAR and PrimeCumulativeCumulAnnuel take this column.
        /// </summary>
        public IColonne PrimeModaleCumulAnnuel(IColonne colPrimeTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colPrimeModaleCumulAnnuel = Colonne.Creer("PrimeModaleCumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colPrimeTotale, iDuree);
                colPrimeModaleCumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleCumulAnnuel);
            return colPrimeModaleCumulAnnuel;
        }

        /// <summary>
        /// Annualises the premium without discount with the same factor.
        /// </summary>
        public IColonne PrimeModaleSansRabaisCumulAnnuel(IColonne colPrimeTotaleSansRabais, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colPrimeModaleSansRabaisCumulAnnuel = Colonne.Creer("PrimeModaleSansRabaisCumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colPrimeTotaleSansRabais, iDuree);
                colPrimeModaleSansRabaisCumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleSansRabaisCumulAnnuel);
            return colPrimeModaleSansRabaisCumulAnnuel;
        }

        /// <summary>
        /// Annualises the fee discount year by year.
        /// </summary>
        public IColonne RabaisFraisModalCumulAnnuel(IColonne colRabaisFraisModalTotal, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colRabaisFraisModalCumulAnnuel = Colonne.Creer("RabaisFraisModalCumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colRabaisFraisModalTotal, iDuree);
                colRabaisFraisModalCumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colRabaisFraisModalCumulAnnuel);
            return colRabaisFraisModalCumulAnnuel;
        }

        /// <summary>
        /// Annualises the total discount; RabaisModalCumulAnnuelDixAns and
        /// RabaisCumulatifCumulAnnuel start from it.
        /// </summary>
        public IColonne RabaisModalCumulAnnuel(IColonne colRabaisModalTotal, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colRabaisModalCumulAnnuel = Colonne.Creer("RabaisModalCumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colRabaisModalTotal, iDuree);
                colRabaisModalCumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colRabaisModalCumulAnnuel);
            return colRabaisModalCumulAnnuel;
        }

        /// <summary>
        /// Multiplies each annual discount by a fixed 10: 25 gives 250.
        /// </summary>
        public IColonne RabaisModalCumulAnnuelDixAns(IColonne colRabaisModalCumulAnnuel, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colRabaisModalCumulAnnuelDixAns = Colonne.Creer("RabaisModalCumulAnnuelDixAns");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colRabaisModalCumulAnnuel, iDuree);
                colRabaisModalCumulAnnuelDixAns.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, 10));
            }
            context.Tableau.ColonneElements.Add(colRabaisModalCumulAnnuelDixAns);
            return colRabaisModalCumulAnnuelDixAns;
        }

        /// <summary>
        /// Annualises the FR premium total year by year; a null total is not tested here.
        /// </summary>
        public IColonne PrimeModaleFRCumulAnnuel(IColonne colPrimeFRTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colPrimeModaleFRCumulAnnuel = Colonne.Creer("PrimeModaleFRCumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colPrimeFRTotale, iDuree);
                colPrimeModaleFRCumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleFRCumulAnnuel);
            return colPrimeModaleFRCumulAnnuel;
        }

        /// <summary>
        /// Annualises the FRE premium total year by year.
        /// </summary>
        public IColonne PrimeModaleFRECumulAnnuel(IColonne colPrimeFRETotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var colPrimeModaleFRECumulAnnuel = Colonne.Creer("PrimeModaleFRECumulAnnuel");
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;

            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colPrimeFRETotale, iDuree);
                colPrimeModaleFRECumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleFRECumulAnnuel);
            return colPrimeModaleFRECumulAnnuel;
        }

        /// <summary>
        /// Annualises the GA premium total year by year.
        /// </summary>
        public IColonne PrimeModaleGACumulAnnuel(IColonne colPrimeGATotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colPrimeModaleGACumulAnnuel = Colonne.Creer("PrimeModaleGACumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colPrimeGATotale, iDuree);
                colPrimeModaleGACumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGACumulAnnuel);
            return colPrimeModaleGACumulAnnuel;
        }

        /// <summary>
        /// Annualises the GAE premium total year by year.
        /// </summary>
        public IColonne PrimeModaleGAECumulAnnuel(IColonne colPrimeGAETotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {

            var nbAnneesProjeterIllustration = context.Durees.FinProjectionIllustration;
            var colPrimeModaleGAECumulAnnuel = Colonne.Creer("PrimeModaleGAECumulAnnuel");
            for (int iDuree = 1; iDuree <= nbAnneesProjeterIllustration; iDuree++)
            {
                var valeurVecteurPrime = GestionListeValeur.ObtenirElement(colPrimeGAETotale, iDuree);
                colPrimeModaleGAECumulAnnuel.Elements.Add(_gestOpSimple.Multiplier(valeurVecteurPrime, facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colPrimeModaleGAECumulAnnuel);
            return colPrimeModaleGAECumulAnnuel;
        }

    // <summary>
    // Cette classe permet de calculer les formules des colonnes des tableaux de bord.
    // </summary>
        #region Méthodes
        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'ParticipationsAnnuelles' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colParticipationsAnnuelles">la nouvelle colonne</param>
        /// <param name="iDuree">la durée</param>
        /// <param name="tauxDividende">la colonne taux de dividende</param>
        /// <param name="valeurUniteTaux">la valeur pour 1% 0.01M</param>
        /// <param name="colMontantAssuranceCouv1">colonne montant des assurances temporaires à prime nivelée des couvertures</param>
        /// <param name="tauxDividendeBAL">colonne taux de dividende de la base d'assurance libérée</param>
        /// <param name="colBAL">colonne de la base d'assurance libérée</param>
        /// <param name="tauxDeValeurRachatBAL">colonne du taux de valeur de rachat de la base d'assurance libérée</param>
        /// <returns>La colonne créée ou alimentée</returns>
        public IColonne ParticipationsAnnuelles(IColonne colParticipationsAnnuelles, int iDuree, List<List<decimal>> tauxDividende, decimal valeurUniteTaux, IColonne colMontantAssuranceCouv1, List<List<decimal>> tauxDividendeBAL, IColonne colBAL, List<decimal> tauxDeValeurRachatBAL, IProjectionGlobaleContext context)
        {
            // tauxDividende and tauxDividendeBAL hold one rate list per scenario, and
            // ScenarioEnCours - 1 picks it: scenario 3 reads index 2. The result combines this
            // year's dividend rate and insured amount of coverage 1, the BAL dividend rate, last
            // year's BAL and the surrender rate one position ahead, and is rounded.
            colParticipationsAnnuelles = colParticipationsAnnuelles ?? Colonne.Creer("ParticipationsAnnuelles", context.ScenarioEnCours);
            decimal valeur = CalculHelper.Round(_formulesGlobale.ParticipationsAnnuelles(GestionListeValeur.ObtenirElement(tauxDividende[context.ScenarioEnCours - 1], iDuree), valeurUniteTaux, GestionListeValeur.ObtenirElement(colMontantAssuranceCouv1, iDuree), GestionListeValeur.ObtenirElement(tauxDividendeBAL[context.ScenarioEnCours - 1], iDuree), GestionListeValeur.ObtenirElement(colBAL, iDuree - 1), GestionListeValeur.ObtenirElement(tauxDeValeurRachatBAL, iDuree + 1)));
            colParticipationsAnnuelles.Elements.Add(valeur);
            return colParticipationsAnnuelles;
        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'DispositionSurParticipations' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colDispositionSurParticipations">La nouvelle colonne</param>
        /// <param name="iDuree">La durée de calcul</param>
        /// <param name="colNouveauDepot">La colonne du nouveau dépot</param>
        /// <param name="colParticipationsVerseesEnEspece">La colonne des participations versées en espèce</param>
        public IColonne DispositionSurParticipations(IColonne colDispositionSurParticipations, int iDuree, IColonne colNouveauDepot, IColonne colParticipationsVerseesEnEspece, IProjectionGlobaleContext context)
        {
            // Positive part of the new deposit plus the participations paid in cash: -50 and 20
            // give 20, 70 and 20 give 90.
            colDispositionSurParticipations = Colonne.CreerSiNull(colDispositionSurParticipations, "DispositionSurParticipations", context.ScenarioEnCours);
            var valeur = _gestOpSimple.Additionner(_gestOpSimple.Maximum(0, GestionListeValeur.ObtenirElement(colNouveauDepot, iDuree)), GestionListeValeur.ObtenirElement(colParticipationsVerseesEnEspece, iDuree));
            colDispositionSurParticipations.Elements.Add(valeur);
            return colDispositionSurParticipations;
        }        

        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'ValeurRachatTotale' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colValeurRachatGarantieTotale">colonne montant de la valeur de rachat de garantie totale</param>
        /// <param name="colValeurRachatParticipationsCapitalisees">colonne des valeurs de rachat des participations capitalisées</param>
        /// <param name="colValeurRachatBAL">colonne des valeurs de rachat du BAL</param>
        /// <returns>La colonne créée ou alimentée</returns>
        public IColonne ValeurRachatTotale(IColonne colValeurRachatGarantieTotale, IColonne colValeurRachatParticipationsCapitalisees, IColonne colValeurRachatBAL, IProjectionGlobaleContext context)
        {
            // Builds the whole column in one call from three full-length inputs, combining
            // guaranteed surrender value, surrender value of capitalised participations and
            // surrender value of BAL for each year.
            var tableau = Colonne.Creer("ValeurRachatTotale", context.ScenarioEnCours);
            int FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            for (int j = 1; j <= FinProjectionIllustration; ++j)
            {
                var valeur = _formulesGlobale.ValeurRachatTotale(GestionListeValeur.ObtenirElement(colValeurRachatGarantieTotale, j), GestionListeValeur.ObtenirElement(colValeurRachatParticipationsCapitalisees, j),GestionListeValeur.ObtenirElement(colValeurRachatBAL, j));
                tableau.Elements.Add(valeur);
            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;

        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'ValeurRachatTotaleApresImpot' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colValeurRachatTotaleApresImpot">La nouvelle colonne</param>
        /// <param name="iDuree">La durée de calcul</param>
        /// <param name="colValeurRachatTotale">La colonne de la valeur de rachat totale</param>
        /// <param name="colImpotPayableAuRachat">La colonne de l'impôt payable au rachat</param>
        public IColonne ValeurRachatTotaleApresImpot(IColonne colValeurRachatTotaleApresImpot, int iDuree, IColonne colValeurRachatTotale, IColonne colImpotPayableAuRachat, IProjectionGlobaleContext context)
        {
            // Total surrender value minus the tax payable on surrender, rounded: 5000 - 300 =
            // 4700.
            colValeurRachatTotaleApresImpot = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colValeurRachatTotaleApresImpot, "ValeurRachatTotaleApresImpot", context.ScenarioEnCours);
            decimal valeur = CalculHelper.Round(_gestOpSimple.Soustraire(GestionListeValeur.ObtenirElement(colValeurRachatTotale, iDuree), GestionListeValeur.ObtenirElement(colImpotPayableAuRachat, iDuree)));
            colValeurRachatTotaleApresImpot.Elements.Add(valeur);
            return colValeurRachatTotaleApresImpot;
        }

        /// <summary>
        /// Méthode permettant de calculer et sauvegarder la colonne 'ValeurRachatTotaleEnPctPrimeCumulative' dans le tableau passé en paramètre.
        /// </summary>
        /// <param name="colValeurRachatTotale">colonne de la valeur de rachat totale</param>
        /// <param name="colPrimePayableClientCumulative">colonne de la prime payable cumulative</param>
        /// <returns>La colonne en question</returns>
        public IColonne ValeurRachatTotaleEnPctPrimeCumulative(IColonne colValeurRachatTotale, IColonne colPrimePayableClientCumulative, IProjectionGlobaleContext context)
        {

            // Surrender value as a share of the cumulative client premium, computed year by year
            // by the formula over the whole projection.
            var tableau = Colonne.Creer("ValeurRachatTotaleEnPctPrimeCumulative", context.ScenarioEnCours);
            int FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            for (int j = 1; j <= FinProjectionIllustration; ++j)
            {
                var valeur = _formulesGlobale.ValeurRachatTotaleEnPctPrimeCumulative(GestionListeValeur.ObtenirElement(colValeurRachatTotale, j), GestionListeValeur.ObtenirElement(colPrimePayableClientCumulative, j));
                tableau.Elements.Add(valeur);
            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'VecteurTauxT1BAL' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="tauxCoutBAL">La colonne du taux de coût BAL passé en paramètre</param>
        /// <param name="valeurUniteTaux">La valeur pour 1%</param>
        /// <returns>La colonne en question</returns>
        public IColonne VecteurTauxT1BAL(List<decimal> tauxCoutBAL, decimal valeurUniteTaux, IProjectionGlobaleContext context)
        {
            // One more element than the projection because T1_ObtenirPartieB reads this vector at
            // iDuree + 1. Each rate is divided by valeurUniteTaux: 0.03 over 0.01 gives 3.
            int dureeMaximale = context.Durees.FinProjectionIllustration + 1;
            var colVecteurTauxT1BAL = Colonne.Creer(dureeMaximale, "VecteurTauxT1BAL", context.ScenarioEnCours);
            for (int i = 1; i <= dureeMaximale; ++i)
            {
                colVecteurTauxT1BAL.Elements.Add(_gestOpSimple.Diviser(GestionListeValeur.ObtenirElement(tauxCoutBAL, i), valeurUniteTaux));
            }
            context.Tableau.ColonneElements.Add(colVecteurTauxT1BAL);
            return colVecteurTauxT1BAL;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'NouveauDepot' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colNouveauDepot">La nouvelle colonne</param>
        /// <param name="iDuree">La durée de calcul</param>
        /// <param name="colParticipationsAnnuelles">La colonne des participations annuelles</param>
        /// <param name="colPrimePayeeParParticipationsTotale">La colonne de la prime payée par les participations totale</param>
        public IColonne NouveauDepot(IColonne colNouveauDepot, int iDuree, IColonne colParticipationsAnnuelles, IColonne colPrimePayeeParParticipationsTotale, IProjectionGlobaleContext context)
        {
            // New deposit for the year from this year's participations and next year's premium
            // paid by participations, which PrimePayeeParParticipationsTotale has already written.
            colNouveauDepot = Colonne.CreerSiNull(colNouveauDepot, "NouveauDepot", context.ScenarioEnCours);
            decimal valeur = _formulesGlobale.NouveauDepot(GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree), GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, iDuree + 1));
            colNouveauDepot.Elements.Add(valeur);
            return colNouveauDepot;
        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'ParticipationsCapitalisees' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colParticipationsCapitalisees">La nouvelle colonne</param>
        /// <param name="iDuree">La durée de calcul</param>
        /// <param name="colNouveauDepot">La colonne du nouveau dépot</param>
        /// <param name="colInteretSurParticipationsCapitalisees">colonne des intérêt sur participation capitalisées</param>
        public IColonne ParticipationsCapitalisees(IColonne colParticipationsCapitalisees, int iDuree, IColonne colNouveauDepot, IColonne colInteretSurParticipationsCapitalisees, IProjectionGlobaleContext context)
        {
            // Last year's balance plus this year's new deposit and interest, combined by the
            // formula. NouveauDepot and InteretSurParticipationsCapitalisees must hold this year
            // first, and calls must follow year order.
            colParticipationsCapitalisees = colParticipationsCapitalisees ?? Colonne.Creer("ParticipationsCapitalisees", context.ScenarioEnCours);
            decimal valeur = _formulesGlobale.ParticipationsCapitalisees(GestionListeValeur.ObtenirElement(colParticipationsCapitalisees, iDuree - 1), GestionListeValeur.ObtenirElement(colNouveauDepot, iDuree), GestionListeValeur.ObtenirElement(colInteretSurParticipationsCapitalisees, iDuree));
            colParticipationsCapitalisees.Elements.Add(valeur);
            return colParticipationsCapitalisees;
        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer une colonne 'ParticipationsVerseesEnEspece' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colParticipationsVerseesEnEspece">la nouvelle colonne</param>
        /// <param name="duree">la durée</param>
        /// <param name="colParticipationsAnnuelles">colonne participations annuelles</param>
        /// <param name="colPrimePayeeParParticipationsTotale">colonne de la prime payée par les participations totale</param>
        /// <returns>La colonne créée ou alimentée</returns>
        public IColonne ParticipationsVerseesEnEspece(IColonne colParticipationsVerseesEnEspece, int duree, IColonne colParticipationsAnnuelles, IColonne colPrimePayeeParParticipationsTotale, IProjectionGlobaleContext context)
        {
            // Participations of the year minus next year's premium paid by participations,
            // rounded: 300 - 250 = 50 paid in cash.
            colParticipationsVerseesEnEspece = Colonne.CreerSiNull(colParticipationsVerseesEnEspece, "ParticipationsVerseesEnEspece", context.ScenarioEnCours);
            decimal valeur = CalculHelper.Round(_gestOpSimple.Soustraire(GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, duree), GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, duree + 1)));
            colParticipationsVerseesEnEspece.Elements.Add(valeur);
            return colParticipationsVerseesEnEspece;
        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeACTotale' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="couvertures">liste des couvertures</param>
        /// <returns>La colonne créée ou alimentée</returns>
        public IColonne PrimeACTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Total of the PrimeModaleAC columns, or null when absent; PrimeGCTotale includes it
            // under PrimeACTotale.
            int dureeMaximale = context.Durees.FinProjectionIllustration;
            IColonne tableau = null;
            IColonne[] colPrimeACCouv = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                                                   .SelectMany(x => x.ColonneElements)
                                                   .Where(x => x.Id == "PrimeModaleAC")
                                                   .ToArray();
            if (colPrimeACCouv.Any())
            {
                tableau = Colonne.Creer(dureeMaximale, "PrimeACTotale");
                for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
                {
                    tableau.Elements.Add(colPrimeACCouv.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                }
                context.Tableau.ColonneElements.Add(tableau);
            }
            return tableau;

        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleACCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeACTotale">colonne prime modale AC totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleACCumulAnnuel(IColonne colPrimeACTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // Annualises the AC premium total year by year with facteurFrequence.
            var tableau = Colonne.Creer("PrimeModaleACCumulAnnuel");
            int FinProjectionIllustration = context.Durees.FinProjectionIllustration;
            {
                for (int j = 1; j <= FinProjectionIllustration; ++j)
                {
                    tableau.Elements.Add(_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeACTotale, j), facteurFrequence));
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }

        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleAECumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeAETotale">colonne prime modale AE totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleAECumulAnnuel(IColonne colPrimeAETotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // Annualises the AE premium total year by year.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleAECumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeAETotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleAssuranceVieCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeAssuranceVieTotale">colonne prime modale assurance vie totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleAssuranceVieCumulAnnuel(IColonne colPrimeAssuranceVieTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // Annualises the life-insurance premium total year by year.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleAssuranceVieCumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeAssuranceVieTotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleBaseMGCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeBaseMGTotale">colonne prime modale base MG totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleBaseMGCumulAnnuel(IColonne colPrimeBaseMGTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // Annualises the base MG premium total year by year.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleBaseMGCumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeBaseMGTotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleGAVCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeGAVTotale">colonne prime modale GAV totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleGAVCumulAnnuel(IColonne colPrimeGAVTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // Annualises the GAV premium total year by year.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleGAVCumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeGAVTotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleGMGECumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeGMGETotale">colonne prime modale GMGE totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleGMGECumulAnnuel(IColonne colPrimeGMGETotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // Annualises the GMGE premium total year by year.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleGMGECumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeGMGETotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleGRPCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeGRPTotale">colonne prime modale GRP totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleGRPCumulAnnuel(IColonne colPrimeGRPTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // Annualises the GRP premium total year by year.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleGRPCumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeGRPTotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleGRPDCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeGRPDTotale">colonne prime modale GRPD totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleGRPDCumulAnnuel(IColonne colPrimeGRPDTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // Annualises the GRPD premium total year by year.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleGRPDCumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeGRPDTotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleEPICumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeEPITotale">colonne prime modale EPI totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleEPICumulAnnuel(IColonne colPrimeEPITotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // Annualises the EPI premium total year by year.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer("PrimeModaleEPICumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    tableau.Elements.Add(_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeEPITotale, j), facteurFrequence));
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleMMACumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeMMATotale">colonne prime modale MMA totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleMMACumulAnnuel(IColonne colPrimeMMATotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // Annualises the MMA premium total year by year.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer("PrimeModaleMMACumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    tableau.Elements.Add(_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeMMATotale, j), facteurFrequence));
                }
            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleMUCumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeMUTotale">colonne prime modale MU totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleMUCumulAnnuel(IColonne colPrimeMUTotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // Annualises the MU premium total year by year.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer("PrimeModaleMUCumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {
                    tableau.Elements.Add(_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeMUTotale, j), facteurFrequence));
                }

            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        /// <summary>
        /// Méthode permettant de créer ou récupérer la colonne 'PrimeModaleOACumulAnnuel' La colonne créée est sauvegardée dans le tableau passé en paramètre
        /// </summary>
        /// <param name="colPrimeOATotale">colonne prime modale OA totale</param>
        /// <param name="facteurFrequence">facteur de fréquence</param>
        /// <returns>La colonne en question</returns>
        public IColonne PrimeModaleOACumulAnnuel(IColonne colPrimeOATotale, decimal facteurFrequence, IProjectionGlobaleContext context)
        {
            // Annualises the OA premium total year by year.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var tableau = Colonne.Creer(dureeMaximale, "PrimeModaleOACumulAnnuel");
            {
                for (int j = 1; j <= dureeMaximale; ++j)
                {

                    decimal valeur=_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeOATotale, j), facteurFrequence);
                    tableau.Elements.Add(valeur);
                }
            }
            context.Tableau.ColonneElements.Add(tableau);
            return tableau;
        }
        #endregion

        public IColonne PrimeModaleOSCumulAnnuel(IColonne colPrimeOSTotale, decimal facteurFrequence,
            IProjectionGlobaleContext context)
        {
            // Annualises the OS premium total year by year with facteurFrequence.
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonneRetour = Colonne.Creer(duree, "PrimeModaleOSCumulAnnuel");

            for (int annee = 1; annee <= duree; annee++)
            {
                decimal montant = _gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeOSTotale, annee), facteurFrequence);
                colonneRetour.Elements.Add(montant);
            }
            context.Tableau.ColonneElements.Add(colonneRetour);

            return colonneRetour;
        }

        /// <summary>
        /// Total of the PrimeModaleOA columns, or null with nothing registered when none exist.
        /// </summary>
        public IColonne PrimeOATotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonne = null;

            IColonne[] colPrimeRegrouppees =
                couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                    .SelectMany(x => x.ColonneElements)
                    .Where(x => x.Id == "PrimeModaleOA")
                    .ToArray();

            if (colPrimeRegrouppees.Any())
            {
                colonne = Colonne.Creer(duree, "PrimeOATotale");

                for (int iDuree = 1; iDuree <= duree; iDuree++)
                {
                    var montant = colPrimeRegrouppees.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                    colonne.Elements.Add(montant);
                }
                context.Tableau.ColonneElements.Add(colonne);
            }

            return colonne;
        }


        /// <summary>
        /// Total of the PrimeModaleOS columns, or null when absent.
        /// </summary>
        public IColonne PrimeOSTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonne = null;

            IColonne[] colPrimeRegrouppees =
                couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                    .SelectMany(x => x.ColonneElements)
                    .Where(x => x.Id == "PrimeModaleOS")
                    .ToArray();

            if (colPrimeRegrouppees.Any())
            {
                colonne = Colonne.Creer(duree, "PrimeOSTotale");

                for (int iDuree = 1; iDuree <= duree; iDuree++)
                {
                    var montant = colPrimeRegrouppees.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                    colonne.Elements.Add(montant);
                }
                context.Tableau.ColonneElements.Add(colonne);
            }

            return colonne;
        }


        /// <summary>
        /// Annualises the grouped modal premium from PrimeGCTotale year by year.
        /// </summary>
        public IColonne PrimeModaleGCCumulAnnuel(IColonne colPrimeGCTotale, decimal facteurFrequence,
            IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonneRetour = Colonne.Creer("PrimeModaleGCCumulAnnuel");

            for (int annee = 1; annee <= duree; annee++)
            {
                colonneRetour.Elements.Add(_gestOpSimple.Multiplier(GestionListeValeur.ObtenirElement(colPrimeGCTotale, annee), facteurFrequence));
            }
            context.Tableau.ColonneElements.Add(colonneRetour);

            return colonneRetour;
        }

        /// <summary>
        /// Premium paid into the participating account, year by year. Scenarios 1 and 2, or
        /// ignorerEclipse equal to 1, copy the annualised modal premium. Other scenarios keep it
        /// before the eclipse start and, from that year on, use the annual total unless the
        /// frequency is 1.
        /// </summary>
        public IColonne PrimeAnnuelleVerseePAR(int ignorerEclipse, IColonne colPrimeModaleCumulAnnuel,
            int dureeEclipse, decimal dureeTentative, int frequencePrime, IColonne colPrimeAnnuelleTotale,
            IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;

            IColonne colonne = Colonne.Creer(duree, "PrimeAnnuelleVerseePAR", context.ScenarioEnCours);

            if (context.ScenarioEnCours == 1 || context.ScenarioEnCours == 2 || ignorerEclipse == 1)
            {
                for (int annee = 1; annee <= duree; annee++)
                {
                    colonne.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuel, annee));
                }
            }
            else
            {
                PrimeAnnuelleVersPARAutreScenario(colPrimeModaleCumulAnnuel, dureeEclipse, dureeTentative, frequencePrime,
                    colPrimeAnnuelleTotale, colonne, duree);
            }
            context.Tableau.ColonneElements.Add(colonne);

            return colonne;
        }

        /// <summary>
        /// Total of the PrimeModaleAssuranceVie columns, or null when absent.
        /// </summary>
        public IColonne PrimeAssuranceVieTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonne = null;

            IColonne[] colPrimeRegrouppees =
                couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                    .SelectMany(x => x.ColonneElements)
                    .Where(x => x.Id == "PrimeModaleAssuranceVie")
                    .ToArray();

            if (colPrimeRegrouppees.Any())
            {
                colonne = Colonne.Creer(duree, "PrimeAssuranceVieTotale");

                for (int iDuree = 1; iDuree <= duree; iDuree++)
                {
                    var montant = colPrimeRegrouppees.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                    colonne.Elements.Add(montant);
                }
                context.Tableau.ColonneElements.Add(colonne);
            }

            return colonne;
        }

        /// <summary>
        /// Adds two groups of coverage columns, found by the two Ids exactly as written, into one
        /// yearly total. The result is built when either group has any columns, and null otherwise.
        /// </summary>
        public IColonne PrimeBaseMGTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonne = null;

            IColonne[] colPrimesMG =
                couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                    .SelectMany(x => x.ColonneElements)
                    .Where(x => x.Id == " PrimeModaleBaseMG")
                    .ToArray();

            IColonne[] colPrimesMGDeuxOptions =
                couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
                    .SelectMany(x => x.ColonneElements)
                    .Where(x => x.Id == " PrimeModaleBaseMGDeuxOptions")
                    .ToArray();

            if (colPrimesMG.Any() || colPrimesMGDeuxOptions.Any())
            {
                colonne = Colonne.Creer(duree, "PrimeBaseMGTotale");

                for (int iDuree = 1; iDuree <= duree; iDuree++)
                {
                    var montant = colPrimesMG.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)) +
                                  colPrimesMGDeuxOptions.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree));
                    colonne.Elements.Add(montant);
                }

                context.Tableau.ColonneElements.Add(colonne);
            }

            return colonne;
        }

        /// <summary>
        /// Sums one death premium-refund column per coverage, each chosen by
        /// RemboursementDesPrimesAuDecesTotal's helper. The total is registered only when some year
        /// is non-zero, but it is returned in every case where any coverage contributed.
        /// </summary>
        public IColonne RemboursementDesPrimesAuDecesTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            int duree = context.Durees.FinProjectionIllustration;
            IColonne colonne = null;

            var colRemboursementDesPrimesAuDecesCouvLiees =ObtenirListeRemboursementDesPrimesAuDecesTotalParCouv(couvertures, duree);

            if (colRemboursementDesPrimesAuDecesCouvLiees.Any())
            {
                colonne = Colonne.Creer(duree, "RemboursementDesPrimesAuDecesTotal");

                for (int iDuree = 1; iDuree <= duree; iDuree++)
                {
                    var montant =
                        colRemboursementDesPrimesAuDecesCouvLiees.Sum(
                            x => GestionListeValeur.ObtenirElement(x, iDuree));

                    colonne.Elements.Add(montant);
                }

                // An all-zero total is not registered, although the caller still receives it.
                if (colonne.Elements.Any(x => x != decimal.Zero))
                {
                    context.Tableau.ColonneElements.Add(colonne);
                }
            }

            return colonne;
        }

        /// <summary>
        /// Builds, per coverage, a temporary refund column and keeps only those with at least one
        /// non-zero year. Find returns null when a coverage has no column with the Id searched.
        /// </summary>
        private List<IColonne> ObtenirListeRemboursementDesPrimesAuDecesTotalParCouv(
            IEnumerable<ICouverture> couvertures, int duree)
        {
            List<IColonne> colonnes = new List<IColonne>();

            foreach (var couv in couvertures)
            {
                var colRemboursementDesPrimesAuDecesRegroupee =
                    couv.DonneesCouvCourante.TableauColonne.ColonneElements.Find(
                        x => x.Id == "RemboursementDesPrimesAuDeces");
                var colIndicateurGRPAvecGRPD =
                    couv.DonneesCouvCourante.TableauColonne.ColonneElements.Find(
                        x => x.Id == "IndicateurGRPAvecGRPD");

                var colRemboursementDesPrimesAuDecesParCouvLiee =
                    couv.DonneesCouvCourante.TableauColonne.ColonneElements.Find(
                        x => x.Id == "RemboursementDesPrimesAuDecesParCouvLiee");

                IColonne colRetour = Colonne.Creer(duree, "ColonneTemp");
                // The flag is read from year 1 only and then decides the source for every year of
                // this coverage.
                var flagIndGRPAvecGrpp = GestionListeValeur.ObtenirElement(colIndicateurGRPAvecGRPD, 1);

                for (int i = 1; i <= duree; i++)
                {
                    decimal montant;
                    // A flag of -1 selects the per-linked-coverage refund; any other value selects
                    // the grouped refund.
                    if (flagIndGRPAvecGrpp == -1)
                    {
                        montant = GestionListeValeur.ObtenirElement(colRemboursementDesPrimesAuDecesParCouvLiee, i);
                    }
                    else
                    {
                        montant = GestionListeValeur.ObtenirElement(colRemboursementDesPrimesAuDecesRegroupee, i);
                    }

                    colRetour.Elements.Add(montant);
                }

                // All-zero coverages are dropped, so an empty list means nothing to total.
                if (colRetour.Elements.Any(x => x != decimal.Zero))
                {
                    colonnes.Add(colRetour);
                }
            }
            return colonnes;
        }

        /// <summary>
        /// Picks the year premiums switch source: the fixed eclipse duration, or the truncated
        /// tentative duration when it is 0.
        /// </summary>
        private void PrimeAnnuelleVersPARAutreScenario(IColonne colPrimeModaleCumulAnnuel, int dureeEclipse,
            decimal dureeTentative, int frequencePrime, IColonne colPrimeAnnuelleTotale,
            IColonne colPrimeAnnuelleVerseePAR,int duree)
        {
            int dureeIntermediaire;
            if (dureeEclipse == 0)
            {
                dureeIntermediaire = (int) dureeTentative;
            }
            else
            {
                dureeIntermediaire = dureeEclipse;
            }

            ObtenirVecteurPrimeAnnuelleVersPARSelonDeuxIntervalles(colPrimeModaleCumulAnnuel, dureeIntermediaire,
                frequencePrime,
                colPrimeAnnuelleTotale, colPrimeAnnuelleVerseePAR,duree);
        }

        /// <summary>
        /// Years before the switch take the annualised modal premium. From the switch to duree,
        /// frequency 1 keeps it and any other frequency takes the annual total. Example: switch 10,
        /// duree 12, frequency 4 gives years 1 to 9 modal and 10 to 12 annual.
        /// </summary>
        private void ObtenirVecteurPrimeAnnuelleVersPARSelonDeuxIntervalles(IColonne colPrimeModaleCumulAnnuel,
            int dureeIntermediaire, int frequencePrime, IColonne colPrimeAnnuelleTotale,
            IColonne colPrimeAnnuelleVerseePAR,int duree)
        {
            for (int iIndiceElement = 1; iIndiceElement <= dureeIntermediaire - 1; iIndiceElement++)
            {
                colPrimeAnnuelleVerseePAR.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuel,
                    iIndiceElement));
            }

            for (int iIndiceElement = dureeIntermediaire; iIndiceElement <= duree; iIndiceElement++)
            {
                if (frequencePrime == 1)
                {
                    colPrimeAnnuelleVerseePAR.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuel,
                        iIndiceElement));
                }
                else
                {
                    colPrimeAnnuelleVerseePAR.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeAnnuelleTotale,
                        iIndiceElement));
                }
            }
        }

        #region Colonnes 2018 2022
        /// <summary>
        /// Colonne PrimeCumulativeCumulAnnuel
        /// </summary>
        /// <param name="colPrimeModaleCumulAnnuel"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne PrimeCumulativeCumulAnnuel(IColonne colPrimeModaleCumulAnnuel,
            IProjectionGlobaleContext context)
        {
            // Running total of the annualised modal premium: 1200, 1200, 1300 gives 1200, 2400,
            // 3700. The sum is kept in a local, so the new column is never read back.
            int iDureeMax = context.Durees.FinProjectionIllustration;
            IColonne colPrimeCumulativeCumulAnnuel;

            // Création de la colonne
            colPrimeCumulativeCumulAnnuel = Colonne.Creer("PrimeCumulativeCumulAnnuel");

            decimal totalPrimePaye = 0.0M;
            for (int i = 1; i <= iDureeMax; i++)
            {

                totalPrimePaye = totalPrimePaye + GestionListeValeur.ObtenirElement(colPrimeModaleCumulAnnuel, i);
                colPrimeCumulativeCumulAnnuel.Elements.Add(totalPrimePaye);
            }

            context.Tableau.ColonneElements.Add(colPrimeCumulativeCumulAnnuel);

            return colPrimeCumulativeCumulAnnuel;


        }
        /// <summary>
        /// Colonne RabaisCumulatifCumulAnnuel
        /// </summary>
        /// <param name="colRabaisModaleCumulAnnuel"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne RabaisCumulatifCumulAnnuel(IColonne colRabaisModaleCumulAnnuel, IProjectionGlobaleContext context)
        {
            // Running total of the annualised discount: 25, 25, 30 gives 25, 50, 80.
            int iDureeMax = context.Durees.FinProjectionIllustration;
            IColonne colRabaisCumulatifCumulAnnuel;

            // Création de la colonne
            colRabaisCumulatifCumulAnnuel = Colonne.Creer("RabaisCumulatifCumulAnnuel");

            decimal totalPrimeModale = 0.0M;
            for (int i = 1; i <= iDureeMax; i++)
            {

                totalPrimeModale = totalPrimeModale + GestionListeValeur.ObtenirElement(colRabaisModaleCumulAnnuel, i);
                colRabaisCumulatifCumulAnnuel.Elements.Add(totalPrimeModale);
            }

            context.Tableau.ColonneElements.Add(colRabaisCumulatifCumulAnnuel);

            return colRabaisCumulatifCumulAnnuel;
        }
        #endregion
        #region Colonnes Ristourne
        /// <summary>
        /// Colonne ReserveBAL
        /// </summary>
        /// <param name="colReserveBAL"></param>
        /// <param name="iDuree"></param>
        /// <param name="colBAL"></param>
        /// <param name="valeurUnitaireFiscalite"></param>
        /// <param name="colTXR"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ReserveBAL(IColonne colReserveBAL,
          int iDuree,
          IColonne colBAL,
          decimal valeurUnitaireFiscalite,
          IColonne colTXR,
          IProjectionGlobaleContext context)
        {

            // Création de la colonne
            colReserveBAL = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colReserveBAL, "ReserveBAL", context.ScenarioEnCours);

            // Reserve on the BAL for the year, from last year's BAL, the unit value and this
            // year's colTXR value. BAL for the previous year must already exist.
            decimal reserveBAL;

            reserveBAL = _formulesGlobale.ReserveBAL(GestionListeValeur.ObtenirElement(colBAL, iDuree - 1)
             , valeurUnitaireFiscalite
             , GestionListeValeur.ObtenirElement(colTXR, iDuree)
             );

            colReserveBAL.Elements.Add(reserveBAL);

            return colReserveBAL;
        }
        /// <summary>
        /// Colonne ReserveT1
        /// </summary>
        /// <param name="colReserveT1"></param>
        /// <param name="iDuree"></param>
        /// <param name="colT1"></param>
        /// <param name="valeurUnitaireFiscalite"></param>
        /// <param name="colReserveTheoriqueCouvertureT1"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ReserveT1(IColonne colReserveT1,
            int iDuree,
            IColonne colT1,
            decimal valeurUnitaireFiscalite,
            IColonne colReserveTheoriqueCouvertureT1,
            IProjectionGlobaleContext context)
        {
            // Reserve on T1 for the year, from last year's T1, the unit value and this year's
            // theoretical reserve for T1.
            colReserveT1 = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colReserveT1, "ReserveT1", context.ScenarioEnCours);
            decimal reserveT1;

            reserveT1 = _formulesGlobale.ReserveT1(GestionListeValeur.ObtenirElement(colT1, iDuree - 1)
             , valeurUnitaireFiscalite
             , GestionListeValeur.ObtenirElement(colReserveTheoriqueCouvertureT1, iDuree)
             );

            colReserveT1.Elements.Add(reserveT1);

            return colReserveT1;
        }
        /// <summary>
        /// Colonne ReserveTheoriqueTotalePAR
        /// </summary>
        /// <param name="colReserveTheoriqueTotalePAR"></param>
        /// <param name="iDuree"></param>
        /// <param name="colReserveTheoriqueCouverture"></param>
        /// <param name="colReserveBAL"></param>
        /// <param name="colReserveT1"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ReserveTheoriqueTotalePAR(IColonne colReserveTheoriqueTotalePAR,
            int iDuree,
            IColonne colReserveTheoriqueCouverture,
            IColonne colReserveBAL,
            IColonne colReserveT1,
            IProjectionGlobaleContext context)
        {
            // Combines the coverage reserve with the BAL and T1 reserves of the same year; MNARPAR
            // reads the result for that year.
            colReserveTheoriqueTotalePAR = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colReserveTheoriqueTotalePAR, "ReserveTheoriqueTotalePAR",
                context.ScenarioEnCours);
            decimal reserveTheoriqueTotalePAR;

            reserveTheoriqueTotalePAR = _formulesGlobale.ReserveTheoriqueTotalePAR(
                GestionListeValeur.ObtenirElement(colReserveTheoriqueCouverture, iDuree)
                , GestionListeValeur.ObtenirElement(colReserveBAL, iDuree)
                , GestionListeValeur.ObtenirElement(colReserveT1, iDuree)
                );
            colReserveTheoriqueTotalePAR.Elements.Add(reserveTheoriqueTotalePAR);


            return colReserveTheoriqueTotalePAR;
        }
        /// <summary>
        /// Colonne TauxImposition
        /// </summary>
        /// <param name="colTauxImposition"></param>
        /// <param name="iDuree"></param>
        /// <param name="tauxImpot"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne TauxImposition(IColonne colTauxImposition,
            int iDuree,
            decimal tauxImpot,
            IProjectionGlobaleContext context)
        {
            // Turns a percent into a fraction and appends it once per call: 26.5 gives 0.265. The
            // same rate is repeated for each year the caller requests.
            colTauxImposition = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colTauxImposition, "TauxImposition", context.ScenarioEnCours);
            decimal taux;
            taux = _gestOpSimple.Diviser(tauxImpot, 100);
            colTauxImposition.Elements.Add(taux);

            return colTauxImposition;
        }
        #endregion
        #region Colonnes TRI
        /// <summary>
        /// Colonne TriAuRachat
        /// </summary>
        /// <param name="colPrimeModaleCumulAnnuel"></param>
        /// <param name="colValeurRachatGarantieTotale"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne TriAuRachat(bool calculerTriRachat, IColonne colPrimeModaleCumulAnnuel, IColonne colValeurRachatGarantieTotale, int frequencePrime, IProjectionGlobaleContext context)
        {
            // Computes the internal rate of return at surrender only when calculerTriRachat is
            // true; otherwise it returns null and registers nothing. The premium stream is the
            // annualised modal premium and the benefit stream the guaranteed surrender value, over
            // FinProjectionIllustration years. The constant and the two null arguments are passed
            // to CalculIRR unchanged.
            IColonne colTriRachat = null;
            if (calculerTriRachat)
            {


                int iDureeMax = context.Durees.FinProjectionIllustration;

                // Création de la colonne
                colTriRachat = Colonne.Creer(iDureeMax, "TriAuRachat");

                // Ajout des valeurs au tableau
                List<decimal> valeursCalcul = _formuleHelperBase.CalculIRR(
                    colPrimeModaleCumulAnnuel.Elements
                    , colValeurRachatGarantieTotale.Elements
                    , frequencePrime
                    , iDureeMax
                    , 1037400001
                    , null
                    , null
                    );
                // CalculIRR returns the whole list, which is appended at once instead of value by
                // value.
                colTriRachat.Elements.AddRange(valeursCalcul);

                context.Tableau.ColonneElements.Add(colTriRachat);

            }
            return colTriRachat;
        }
        /// <summary>
        /// Colonne TriAuRachatPAR
        /// </summary>
        /// <param name="colPrimePayableClient"></param>
        /// <param name="colValeurRachatTotale"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne TriAuRachatPAR(bool calculerTriRachat, IColonne colPrimePayableClient, IColonne colParticipationsVerseesEnEspece, IColonne colValeurRachatTotale, int frequencePrime, IProjectionGlobaleContext context)
        {
            // Participating version: the payments are the client's premium and the benefit is the
            // total surrender value. The cash participations are passed when present, together
            // with the eclipse duration from context.Durees. Returns null when calculerTriRachat
            // is false.
            IColonne colTriRachatPAR = null;
            if (calculerTriRachat)
            {


                int iDureeMax = context.Durees.FinProjectionIllustration;

                // Création de la colonne
                colTriRachatPAR = Colonne.Creer(iDureeMax, "TriAuRachatPAR", context.ScenarioEnCours);

                // Ajout des valeurs au tableau
                List<decimal> valeursCalcul = _formuleHelperBase.CalculIRR(
                    colPrimePayableClient.Elements
                    , colValeurRachatTotale.Elements
                    , frequencePrime
                    , iDureeMax
                    , 1037400003
                    , colParticipationsVerseesEnEspece != null ? colParticipationsVerseesEnEspece.Elements : null
                    , context.Durees.DureeEclipse
                    );

                colTriRachatPAR.Elements.AddRange(valeursCalcul);

                context.Tableau.ColonneElements.Add(colTriRachatPAR);
            }
            return colTriRachatPAR;
        }
        /// <summary>
        /// Colonne TriAuDeces
        /// </summary>
        /// <param name="colPrimeModaleCumulAnnuel"></param>
        /// <param name="colMontantAssuranceVieTotal"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne TriAuDeces(bool calculerTriDeces, IColonne colPrimeModaleCumulAnnuel, IColonne colMontantAssuranceVieTotal, int frequencePrime, IProjectionGlobaleContext context)
        {
            // Rate of return at death on the annualised modal premium against the total life
            // insurance amount; null when calculerTriDeces is false.
            IColonne colTriDeces = null;
            if (calculerTriDeces)
            {


                int iDureeMax = context.Durees.FinProjectionIllustration;

                // Création de la colonne
                colTriDeces = Colonne.Creer(iDureeMax, "TriAuDeces");

                // Ajout des valeurs au tableau
                List<decimal> valeursCalcul = _formuleHelperBase.CalculIRR(
                    colPrimeModaleCumulAnnuel.Elements
                    , colMontantAssuranceVieTotal.Elements
                    , frequencePrime
                    , iDureeMax
                    , 1037400001
                    , null
                    , null
                              );
                colTriDeces.Elements.AddRange(valeursCalcul);

                context.Tableau.ColonneElements.Add(colTriDeces);


            }


            return colTriDeces;
        }
        /// <summary>
        /// Colonne TriAuDecesPAR
        /// </summary>
        /// <param name="colPrimePayableClient"></param>
        /// <param name="colBeneficePayableAuDeces"></param>
        /// <param name="frequencePrime"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne TriAuDecesPAR(bool calculerTriDeces, IColonne colPrimePayableClient, IColonne colParticipationsVerseesEnEspece, IColonne colBeneficePayableAuDeces, int frequencePrime, IProjectionGlobaleContext context)
        {
            // Participating version at death: client premium against the death benefit, with the
            // cash participations when present and the eclipse duration. Returns null when
            // calculerTriDeces is false.
            IColonne colTriDecesPAR = null;
            if (calculerTriDeces)
            {


                int iDureeMax = context.Durees.FinProjectionIllustration;

                // Création de la colonne
                colTriDecesPAR = Colonne.Creer(iDureeMax, "TriAuDecesPAR", context.ScenarioEnCours);

                // Ajout des valeurs au tableau
                List<decimal> valeursCalcul = _formuleHelperBase.CalculIRR(
                    colPrimePayableClient.Elements
                    , colBeneficePayableAuDeces.Elements
                    , frequencePrime
                    , iDureeMax
                    , 1037400003
                    , colParticipationsVerseesEnEspece != null ? colParticipationsVerseesEnEspece.Elements : null
                    , context.Durees.DureeEclipse
                                              );

                colTriDecesPAR.Elements.AddRange(valeursCalcul);

                context.Tableau.ColonneElements.Add(colTriDecesPAR);
            }

            return colTriDecesPAR;

        }
        #endregion
        #region Colonnes BAL 2018 2022
        /// <summary>
        /// Colonne T1
        /// </summary>
        /// <param name="colT1"></param>
        /// <param name="iDuree"></param>
        /// <param name="colSupplementAssuranceCouv1"></param>
        /// <param name="colMontantAssuranceVieGaranti"></param>
        /// <param name="colMontantAssurance"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="colBAL"></param>
        /// <param name="tauxDeValeurRachatBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="tauxCoutT1"></param>
        /// <param name="colParticipationsCapitalisees"></param>
        /// <param name="colVecteurTauxT1BAL"></param>
        /// <param name="colIndicateurRachatBAL"></param>
        /// <param name="colVecteurTauxT1ValeurRachatBAL"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne T1(IColonne colT1,
         int iDuree,
         IColonne colSupplementAssuranceCouv1,
         IColonne colMontantAssuranceVieGaranti,
         IColonne colMontantAssurance,
         IColonne colParticipationsAnnuelles,
         IColonne colPrimePayeeParParticipationsTotale,
         IColonne colBAL,
         List<decimal> tauxDeValeurRachatBAL,
         decimal valeurUniteTaux,
         List<decimal> tauxCoutT1,
         IColonne colParticipationsCapitalisees,
         IColonne colVecteurTauxT1BAL,
         IColonne colIndicateurRachatBAL,
         IColonne colVecteurTauxT1ValeurRachatBAL,
         IProjectionGlobaleContext context)
        {
            // Calcul de la colonne
            colT1 = Colonne.CreerSiNull(colT1, "T1", context.ScenarioEnCours);
            // Each call logs its year and scenario, then A and B, so one year's T1 can be traced
            // from the logs.
            _log.Debug(string.Format("Colonne T1 - iDuree : {0} - scenario : {1}", iDuree, context.ScenarioEnCours));
            decimal t1;

            // Calcul partie A
            decimal a = T1_ObtenirPartieA(iDuree, colMontantAssuranceVieGaranti, colMontantAssurance, colParticipationsAnnuelles,
                colPrimePayeeParParticipationsTotale, colBAL, tauxDeValeurRachatBAL, valeurUniteTaux, tauxCoutT1);
            _log.Debug(string.Format("A: {0}", a));
            // Calcul partie B
            decimal b = T1_ObtenirPartieB(iDuree, colSupplementAssuranceCouv1, colParticipationsAnnuelles, colPrimePayeeParParticipationsTotale,
                colBAL, valeurUniteTaux, tauxCoutT1, colParticipationsCapitalisees, colVecteurTauxT1BAL, colIndicateurRachatBAL,
                colVecteurTauxT1ValeurRachatBAL);
            _log.Debug(string.Format("B: {0}", b));

            // Calcul de la valeur
            t1 = _formulesGlobale.T1(a, b);

            // T1 combines parts A and B through the formula; calls must follow year order since
            // several inputs are read at iDuree - 1.
            colT1.Elements.Add(t1);

            return colT1;
        }

        /// <summary>
        /// Calcul T1 partie A
        /// </summary>
        /// <param name="iDuree"></param>
        /// <param name="colMontantAssuranceVieGaranti"></param>
        /// <param name="colMontantAssurance"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="colBAL"></param>
        /// <param name="tauxDeValeurRachatBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="tauxCoutT1 "></param>
        /// <returns></returns>
        private decimal T1_ObtenirPartieA(int iDuree,
        IColonne colMontantAssuranceVieGaranti,
        IColonne colMontantAssurance,
        IColonne colParticipationsAnnuelles,
        IColonne colPrimePayeeParParticipationsTotale,
        IColonne colBAL,
        List<decimal> tauxDeValeurRachatBAL,
        decimal valeurUniteTaux,
        List<decimal> tauxCoutT1)
        {
            // Calcul partie A
            decimal c = _formulesGlobale.T1PartieC(
                GestionListeValeur.ObtenirElement(colMontantAssuranceVieGaranti, iDuree)
                , GestionListeValeur.ObtenirElement(colMontantAssurance, iDuree));
            // Part C compares this year's guaranteed life insurance amount with the insured amount
            // through T1PartieC.
            _log.Debug(string.Format("C: {0}", c));

            // Part D takes this year's participations, next year's premium paid by participations,
            // last year's BAL, and the surrender and T1 cost rates one position ahead.
            decimal d = _formulesGlobale.T1PartieD(
                GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree)
                , GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, iDuree + 1)
                , GestionListeValeur.ObtenirElement(colBAL, iDuree - 1)
                , GestionListeValeur.ObtenirElement(tauxDeValeurRachatBAL, iDuree + 1)
                , valeurUniteTaux
                , GestionListeValeur.ObtenirElement(tauxCoutT1, iDuree + 1));
            _log.Debug(string.Format("D: {0}", d));
            return _formulesGlobale.T1PartieA(c, d);
        }

        /// <summary>
        /// Calcul T1 partie B
        /// </summary>
        /// <param name="iDuree"></param>
        /// <param name="colSupplementAssuranceCouv1"></param>
        /// <param name="colParticipationsAnnuelles"></param>
        /// <param name="colPrimePayeeParParticipationsTotale"></param>
        /// <param name="colBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="tauxCoutT1"></param>
        /// <param name="colParticipationsCapitalisees"></param>
        /// <param name="colVecteurTauxT1BAL"></param>
        /// <param name="colIndicateurRachatBAL"></param>
        /// <param name="colVecteurTauxT1ValeurRachatBAL"></param>
        /// <returns></returns>
        private decimal T1_ObtenirPartieB(int iDuree,
            IColonne colSupplementAssuranceCouv1,
            IColonne colParticipationsAnnuelles,
            IColonne colPrimePayeeParParticipationsTotale,
            IColonne colBAL,
            decimal valeurUniteTaux,
            List<decimal> tauxCoutT1,
            IColonne colParticipationsCapitalisees,
            IColonne colVecteurTauxT1BAL,
            IColonne colIndicateurRachatBAL,
            IColonne colVecteurTauxT1ValeurRachatBAL)
        {
            decimal b;
            // A surrender indicator of 1 selects the surrender-rate vector; any other value uses
            // the cost-rate vector. Both vectors are read at iDuree + 1, which is why they hold
            // one element more than the projection.
            if (GestionListeValeur.ObtenirElement(colIndicateurRachatBAL, iDuree) == 1)
            {
                b = _formulesGlobale.T1PartieB(
                    GestionListeValeur.ObtenirElement(colSupplementAssuranceCouv1, iDuree)
                    , GestionListeValeur.ObtenirElement(colParticipationsCapitalisees, iDuree - 1)
                    , GestionListeValeur.ObtenirElement(colBAL, iDuree - 1)
                    , GestionListeValeur.ObtenirElement(colVecteurTauxT1ValeurRachatBAL, iDuree + 1)
                    , GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree)
                    , GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, iDuree + 1)
                    , GestionListeValeur.ObtenirElement(tauxCoutT1, iDuree + 1)
                    , valeurUniteTaux);
                _log.Debug(string.Format("B1: {0}", b));
            }
            else
            {
                b = _formulesGlobale.T1PartieB(
                    GestionListeValeur.ObtenirElement(colSupplementAssuranceCouv1, iDuree)
                    , GestionListeValeur.ObtenirElement(colParticipationsCapitalisees, iDuree - 1)
                    , GestionListeValeur.ObtenirElement(colBAL, iDuree - 1)
                    , GestionListeValeur.ObtenirElement(colVecteurTauxT1BAL, iDuree + 1)
                    , GestionListeValeur.ObtenirElement(colParticipationsAnnuelles, iDuree)
                    , GestionListeValeur.ObtenirElement(colPrimePayeeParParticipationsTotale, iDuree + 1)
                    , GestionListeValeur.ObtenirElement(tauxCoutT1, iDuree + 1)
                    , valeurUniteTaux);
                
                _log.Debug(string.Format("Be: {0}", b));
            }

            return b;
        }

        /// <summary>
        /// Colonne ValeurRachatBAL
        /// </summary>
        /// <param name="colValeurRachatBAL"></param>
        /// <param name="iDuree"></param>
        /// <param name="tauxDeValeurRachatBAL"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="colBAL"></param>
        /// <param name="colDividendeNetEclipseT1"></param>
        /// <param name="tauxCoutBal"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ValeurRachatBAL(IColonne colValeurRachatBAL,
            int iDuree,
            List<decimal> tauxDeValeurRachatBAL,
            decimal valeurUniteTaux,
            IColonne colBAL,
            IColonne colDividendeNetEclipseT1,
            List<decimal> tauxCoutBal,
            IProjectionGlobaleContext context)
        {
            // Calcul de la colonne
            colValeurRachatBAL = Colonne.CreerSiNull(colValeurRachatBAL, "ValeurRachatBAL"
                , context.ScenarioEnCours);
            decimal valeurRachatBAL;

            // Part A applies the surrender rate, one position ahead, to last year's BAL.
            decimal a = _formulesGlobale.ValeurRachatBALPartieA(

                GestionListeValeur.ObtenirElement(tauxDeValeurRachatBAL, iDuree + 1)
                , valeurUniteTaux
                , GestionListeValeur.ObtenirElement(colBAL, iDuree - 1)
                );

            decimal dividendeNetEclipse = GestionListeValeur.ObtenirElement(colDividendeNetEclipseT1, iDuree);
            decimal b;
            // A positive dividend goes through the formula with both rates; a zero or negative one
            // is passed to the final formula as it is.
            if (dividendeNetEclipse > 0)
            {
                b = _formulesGlobale.ValeurRachatBALPartieB(
                GestionListeValeur.ObtenirElement(colDividendeNetEclipseT1, iDuree)
                , GestionListeValeur.ObtenirElement(tauxDeValeurRachatBAL, iDuree + 1)
                , GestionListeValeur.ObtenirElement(tauxCoutBal, iDuree + 1));
            }
            else
            {
                b = dividendeNetEclipse;
            }

            valeurRachatBAL = _formulesGlobale.ValeurRachatBAL(a, b);

            colValeurRachatBAL.Elements.Add(valeurRachatBAL);
            return colValeurRachatBAL;
        }
        /// <summary>
        /// Colonne ValeurRachatParticipationsCapitalisees
        /// </summary>
        /// <param name="colValeurRachatParticipationsCapitalisees"></param>
        /// <param name="iDuree"></param>
        /// <param name="colParticipationsCapitalisees"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne ValeurRachatParticipationsCapitalisees(IColonne colValeurRachatParticipationsCapitalisees,
            int iDuree,
            IColonne colParticipationsCapitalisees,
            IProjectionGlobaleContext context)
        {

            // Calcul de la colonne
            colValeurRachatParticipationsCapitalisees = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colValeurRachatParticipationsCapitalisees,
                "ValeurRachatParticipationsCapitalisees", context.ScenarioEnCours);
            decimal valRachatPAC;
            // Copies the capitalised participations of the year unchanged; ValeurRachatTotale then
            // uses the copy as one of its three parts.
            valRachatPAC = GestionListeValeur.ObtenirElement(colParticipationsCapitalisees, iDuree);
            colValeurRachatParticipationsCapitalisees.Elements.Add(valRachatPAC);


            return colValeurRachatParticipationsCapitalisees;
        }

        #endregion
        #region Colonnes BAL 2023
        /// <summary>
        /// Colonne VecteurTauxT1ValeurRachatBAL
        /// </summary>
        /// <param name="tauxDeValeurRachatBALCouv1"></param>
        /// <param name="valeurUniteTaux"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IColonne VecteurTauxT1ValeurRachatBAL(List<decimal> tauxDeValeurRachatBALCouv1,
            decimal valeurUniteTaux,
            IProjectionGlobaleContext context)
        {
            // Calcul de la colonne
            int iDureeMax = context.Durees.FinProjectionIllustration + 1;
            IColonne colVecteurTauxT1ValeurRachatBAL;

            // Création de la colonne
            colVecteurTauxT1ValeurRachatBAL = Colonne.Creer(iDureeMax, "VecteurTauxT1ValeurRachatBAL", context.ScenarioEnCours);
            // FinProjectionIllustration + 1 elements, because T1_ObtenirPartieB reads this vector
            // one position ahead; each rate is divided by valeurUniteTaux, so 0.05 over 0.01 gives
            // 5.
            for (int iDuree = 1; iDuree <= iDureeMax; iDuree++)
            {
                decimal vecteurTauxT1ValeurRachatBAL = _gestOpSimple.Diviser(GestionListeValeur.ObtenirElement(tauxDeValeurRachatBALCouv1, iDuree), valeurUniteTaux);
                colVecteurTauxT1ValeurRachatBAL.Elements.Add(vecteurTauxT1ValeurRachatBAL);
            }

            context.Tableau.ColonneElements.Add(colVecteurTauxT1ValeurRachatBAL);

            return colVecteurTauxT1ValeurRachatBAL;
        }

        #endregion
    }
}
