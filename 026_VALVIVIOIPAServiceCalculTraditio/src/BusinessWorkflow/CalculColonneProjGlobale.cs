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

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        private readonly ILog _log = LogManager.GetLogger<CalculColonneProjGlobale>();

        private readonly IFormulesHelper _formuleHelperBase;
        private readonly IGestionOperationSimple _gestOpSimple;
        private readonly IFormulesGlobale _formulesGlobale;

        public CalculColonneProjGlobale(IFormulesHelper formuleHelperBase, IGestionOperationSimple gestOpSimple, IFormulesGlobale formulesGlobale)
        {
            _formuleHelperBase = formuleHelperBase;
            _gestOpSimple = gestOpSimple;
            _formulesGlobale = formulesGlobale;
        }

        public IColonne AjustementTentative(IColonne colAjustementTentative, int iteration, IColonne colChangementDirection, IColonne colDerniereBorneSuperieure, IColonne colDerniereBorneInferieure, IProjectionGlobaleContext context)
        {
            colAjustementTentative = Colonne.CreerSiNull(colAjustementTentative, "AjustementTentative", context.ScenarioEnCours);

            // Each call appends one element, so calls must come in order of iteration for the
            // column index to match the iteration number.
            var ajustementTentative = _formulesGlobale.AjustementTentative(colChangementDirection.ObtenirElement(iteration), colDerniereBorneSuperieure.ObtenirElement(iteration), colDerniereBorneInferieure.ObtenirElement(iteration));

            colAjustementTentative.Elements.Add(ajustementTentative);

            return colAjustementTentative;
        }

        public IColonne AgeIllustration(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var longueurColonne = context.Durees.FinProjectionIllustration;
            // Ages start from the youngest insured across all coverages; an empty set of insured
            // throws from Min.
            var ageInitial = couvertures.SelectMany(x => x.DonneesCouvCourante.Assures).Min(x => x.Age);

            var colAgeIllustration = Colonne.Creer(longueurColonne, "AgeIllustration");
            for (var iDuree = 1; iDuree <= longueurColonne; iDuree++)
            {
                // Age grows by one per year: starting at 40, year 1 is 40 and year 3 is 42.
                var ageIllustration = ageInitial + (iDuree - 1);

                colAgeIllustration.Elements.Add(ageIllustration);
            }

            context.Tableau.ColonneElements.Add(colAgeIllustration);
            return colAgeIllustration;
        }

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


        public IColonne BAL(IColonne colBal, int iDuree, IColonne colDividendeNetEclipseT1, List<decimal> tauxCoutBAL, List<decimal> tauxDeValeurRachatBAL, decimal valeurUniteTaux, IProjectionGlobaleContext context)
        {
            colBal = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colBal, "BAL", context.ScenarioEnCours);

            decimal balDuree;
            balDuree = 0;
            var dividendeNetEclipseT1Duree = colDividendeNetEclipseT1.ObtenirElement(iDuree);

            if (dividendeNetEclipseT1Duree > 0)
            {
                if (iDuree == 1)
                {
                    // In year 1 there is no prior balance, so a dedicated formula starts the loan
                    // balance; the rate list is read one position ahead of the year (year 1 uses
                    // element 2).
                    balDuree = _formulesGlobale.BALDividendeNetEclipseT1Duree1(dividendeNetEclipseT1Duree, tauxCoutBAL.ObtenirElement(iDuree + 1), valeurUniteTaux);
                }
                else
                {
                    // Later years carry the previous year's balance forward, so this method must
                    // be called in increasing year order with colBal already holding years 1 to
                    // iDuree - 1.
                    balDuree = _formulesGlobale.BAL(colBal.ObtenirElement(iDuree - 1), dividendeNetEclipseT1Duree, tauxCoutBAL.ObtenirElement(iDuree + 1), valeurUniteTaux);
                }
            }
            else if (iDuree > 1)
            {
                // Same one-ahead offset as above: year 5 reads rate element 6.
                balDuree = _formulesGlobale.BAL(colBal.ObtenirElement(iDuree - 1), dividendeNetEclipseT1Duree, tauxDeValeurRachatBAL.ObtenirElement(iDuree + 1), valeurUniteTaux);
            }


            // Each call appends one element, so the column's position N only matches year N if
            // every year is computed exactly once and in order.
            colBal.Elements.Add(balDuree);
            return colBal;
        }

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

        public IColonne EclipseDePrimes(int ignorerEclipse, int codePaiementAbrege, int dureeEclipse, int dureeEclipseSpecifie, decimal dureeTentative, IProjectionGlobaleContext context)
        {
            var longureur = context.Durees.FinProjectionIllustration;
            var colEclipseDePrimes = Colonne.Creer(longureur, "EclipseDePrimes", context.ScenarioEnCours);

            for (var iDuree = 1; iDuree <= longureur; iDuree++)
            {
                decimal eclipseDePrimes;
                eclipseDePrimes = 0;

                // Offset flags only apply from scenario 3 onward and when the ignore switch is not
                // 1; otherwise every year is 0.
                if (context.ScenarioEnCours >= 3 && ignorerEclipse != 1)
                {
                    int dureeEclipseVerif;
                    // A zero offset year means none was specified, so the tentative year is used,
                    // truncated toward zero (7.9 gives 7).
                    if (dureeEclipse == 0)
                    {
                        dureeEclipseVerif = (int)dureeTentative;
                    }
                    else
                    {
                        dureeEclipseVerif = dureeEclipse;
                    }
                    // Once the offset year is reached the flag stays 1 for every later year, e.g.
                    // offset year 7 gives 0 for years 1 to 6 and 1 from year 7.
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

        public IColonne ProblemeEclipse(IColonne colProblemeEclipse, int iDuree, IColonne colBeneficePayableAuDeces, IColonne colMontantAssuranceAmelioreCouv1, IColonne colBAL, IColonne colParticipationsAnnuelles, List<decimal> tauxDeValeurRachatBALCouv1, decimal valeurUniteTaux, IColonne colParticipationsCapitalisees, IColonne colPrimeAnnuelleTotale, IColonne colEclipseDePrimes, IProjectionGlobaleContext context)
        {
            colProblemeEclipse = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colProblemeEclipse, "ProblemeEclipse", context.ScenarioEnCours);

            decimal problemeEclipse;
            problemeEclipse = 0;
            // Détermination de la problématique d'éclipse
            if (context.ScenarioEnCours >= 3 && iDuree > 1)
            {
                // Any one of these is enough: last year's death benefit below this year's enhanced
                // amount, a negative prior loan balance, available funds below this year's total
                // premium, or negative prior accumulated dividends.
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
                    // A problem is only recorded in years where premiums are actually being
                    // offset.
                    if (colEclipseDePrimes.ObtenirElement(iDuree) == 1)
                    {
                        problemeEclipse = 1;
                    }
                }
            }

            colProblemeEclipse.Elements.Add(problemeEclipse);
            return colProblemeEclipse;
        }

        public IColonne IndicateurRachatBAL(IColonne colIndicateurRachatBAL, int iDuree, IColonne colSupplementAssuranceCouv1, IColonne colBAL, IColonne colParticipationsCapitalisees, List<decimal> tauxCoutT1Couv1, IColonne colPrimePayeeParParticipationsTotale, decimal valeurUniteTaux, IColonne colParticipationsAnnuelles, IProjectionGlobaleContext context)
        {
            colIndicateurRachatBAL = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colIndicateurRachatBAL, "IndicateurRachatBAL", context.ScenarioEnCours);

            decimal indicateurRachatBAL;
            indicateurRachatBAL = 0;
            // Reads loan balance and accumulated dividends from two years back and the cost rate
            // one position ahead, so at least two prior years must exist in those columns.
            var indicateurBAL = _formulesGlobale.IndicateurRachatBALC1(
                colSupplementAssuranceCouv1.ObtenirElement(iDuree),
                colBAL.ObtenirElement(iDuree - 2),
                colParticipationsCapitalisees.ObtenirElement(iDuree - 2),
                                   tauxCoutT1Couv1.ObtenirElement(iDuree + 1),
                                   valeurUniteTaux,
                                   colPrimePayeeParParticipationsTotale.ObtenirElement(iDuree));
            // Set to 1 only when the first measure exceeds this year's annual dividend and the
            // second measure is positive.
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

        public IColonne CBRAvantParticipations(IColonne colCBRAvantParticipations, int iDuree, IColonne colPrimeDeBasePourCBRPAR, IColonne colCNAPPAR, IColonne colCBRApresParticipations, IProjectionGlobaleContext context)
        {
            colCBRAvantParticipations = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colCBRAvantParticipations, "CBRAvantParticipations", context.ScenarioEnCours);

            decimal cbrAvantParticipations;
            // Year 1 has no prior after-dividend basis, so it starts as base premium minus net
            // cost of pure insurance.
            if (iDuree == 1)
            {
                cbrAvantParticipations = _gestOpSimple.Soustraire(
                    colPrimeDeBasePourCBRPAR.ObtenirElement(iDuree),
                    colCNAPPAR.ObtenirElement(iDuree));
            }
            else
            {
                // From year 2 the basis builds on last year's after-dividend value, which must
                // already be computed before this year's before-dividend value.
                cbrAvantParticipations = _formulesGlobale.CBRAvantParticipations(
                    colCBRApresParticipations.ObtenirElement(iDuree - 1),
                    colPrimeDeBasePourCBRPAR.ObtenirElement(iDuree),
                    colCNAPPAR.ObtenirElement(iDuree));
            }

            colCBRAvantParticipations.Elements.Add(cbrAvantParticipations);
            return colCBRAvantParticipations;
        }

        public IColonne CBRPAR(IColonne colCBRPAR, int iDuree, IColonne colCBRApresParticipations, IProjectionGlobaleContext context)
        {
            colCBRPAR = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colCBRPAR, "CBRPAR", context.ScenarioEnCours);

            // The after-dividend basis can go negative; only this reported column is floored at 0,
            // while the unfloored value keeps feeding the next year's before-dividend basis.
            var cbrPar = _gestOpSimple.Maximum(0, colCBRApresParticipations.ObtenirElement(iDuree));

            colCBRPAR.Elements.Add(cbrPar);
            return colCBRPAR;
        }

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
                // Running total: if yearly costs are 10, 12 and 15, the cumulative column holds
                // 10, 22 and 37.
                cnapCumulatifPar = _gestOpSimple.Additionner(
                        colCNAPCumulatifPAR.ObtenirElement(iDuree - 1),
                        colCNAPPAR.ObtenirElement(iDuree));
            }

            colCNAPCumulatifPAR.Elements.Add(cnapCumulatifPar);
            return colCNAPCumulatifPAR;
        }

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

        public IColonne DateProjectionIllustration(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var longueurColonne = context.Durees.FinProjectionIllustration;

            var anneeInitiale = context.DateDepartIllustration.Year;

            var colDateProjectionIllustration = Colonne.Creer(longueurColonne, "DateProjectionIllustration");
            for (var iDuree = 1; iDuree <= longueurColonne; iDuree++)
            {
                // Calendar year grows from the start date's year: starting in 2020, year 3 is
                // 2022.
                var anneeProjectionIllustration = anneeInitiale + (iDuree - 1);

                colDateProjectionIllustration.Elements.Add(anneeProjectionIllustration);
            }

            context.Tableau.ColonneElements.Add(colDateProjectionIllustration);
            return colDateProjectionIllustration;
        }

        public IColonne DebourseAnnuelActionnaireTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            var longueurColonne = context.Durees.FinProjectionIllustration;

            var colDebourseAnnuelActionnaireTotal = Colonne.Creer(longueurColonne, "DebourseAnnuelActionnaireTotal");

            // Collects every coverage's shareholder payout column by its Id; coverages without one
            // simply add nothing, and with none at all every year sums to 0.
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

    }
}
