/*
 * Projects one scenario's global columns period by period for a variant that keeps a BAL column,
 * then appends the results to the given table. CalculerTableau reads input columns from the first
 * coverage's own table and scenario-suffixed columns already in the target table. It then calls
 * each formula of the inherited _formuleGlobaleHelper once per period, from 1 to
 * FinProjectionIllustration. Each formula receives the column it returned for the previous period,
 * so results build up across the loop. The calls keep a fixed order because later formulas read
 * columns produced earlier in the same period.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using IColonne = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    public class WorkflowProjectionScenarioPARBAL : Workflow
    {
        public WorkflowProjectionScenarioPARBAL(ICalculColonneProjGlobale formuleProjectionGlobalHelper) : base(
                formuleProjectionGlobalHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // The context carries the projection end, the current scenario and the target table
            // into every formula call of the loop.
            IProjectionGlobaleContext context = new ProjectionGlobaleContext
            {
                Durees = new DureesProjGlobale
                {
                    FinProjectionIllustration = donneesCouvs.FinProjectionIllustration
                },
                ScenarioEnCours = donneesCouvs.ScenarioEnCours,
                Tableau = tableau
            };

            // First() throws when ListeCouvertures is empty; the ?. operators below only cover a
            // null first element, in which case every coverage-derived column and rate is passed
            // as null.
            var couv = donneesCouvs.ListeCouvertures.First();
            var tabCouv = couv?.DonneesCouvCourante.TableauColonne;
            var montantAssurance = tabCouv?.ColonneElements.Find(c => c.Id == "MontantAssurance");
            var montantAssuranceAmelioree = tabCouv?.ColonneElements.Find(c => c.Id == "MontantAssuranceAmeliore");
            var primeModale = tabCouv?.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            var primeAnnuelle = tabCouv?.ColonneElements.Find(c => c.Id == "PrimeAnnuelle");
            // Scenario-specific inputs are found by suffixing the id with ScenarioEnCours, so a
            // scenario value of 2 looks up PrimeAnnuelleVerseePAR_2; List.Find returns null when
            // no column has that id.
            var primeAnnuelleVerseePAR = tableau.ColonneElements.Find(c => c.Id == $"PrimeAnnuelleVerseePAR_{context.ScenarioEnCours}");
            var primeAnnuelleTotale = tableau.ColonneElements.Find(c => c.Id == "PrimeAnnuelleTotale");
            var primePayeeParParticipationsArgentBalT1DepotColonne = tableau.ColonneElements.Find(c => c.Id == $"PrimePayeeParParticipationsArgentBALT1Depot_{context.ScenarioEnCours}");
            var eclipseDePrimes = tableau.ColonneElements.Find(c => c.Id == $"EclipseDePrimes_{context.ScenarioEnCours}");
            var dureeTentative = tableau.ColonneElements.Find(c => c.Id == $"DureeTentative_{context.ScenarioEnCours}");

            // Each output starts as null and is replaced by the column its formula returns, which
            // is passed back as the first argument in the next period.
            IColonne participationsAnnuelles = null;
            IColonne primeOuvrantDroitAuxParticipations = null;
            IColonne primePayeeParParticipationsTotale = null;
            IColonne primePayableClient = null;
            IColonne primePayableClientCumulative = null;
            IColonne dividendeNetEclipse = null;
            IColonne bal = null;
            IColonne beneficePayableAuDeces = null;
            IColonne valeurRachatBal = null;
            IColonne dispositionSurParticipations = null;
            IColonne problemeEclipse = null;

            // Periods run from 1 through FinProjectionIllustration inclusive; if that value is
            // below 1 the body never runs and the still-null variables are added after the loop.
            for (var periode = 1; periode <= context.Durees.FinProjectionIllustration; periode++)
            {
                // bal is computed later in the body, so from the second call on
                // ParticipationsAnnuelles sees the BAL column as the previous period left it;
                // while participationsAnnuelles is still null, as in period 1, null is passed for
                // BAL.
                if (participationsAnnuelles == null)
                {
                    participationsAnnuelles = _formuleGlobaleHelper.ParticipationsAnnuelles(participationsAnnuelles,
                            periode, couv?.DonneesCouvCourante.TauxDividende, 100000m,
                            montantAssurance, couv?.DonneesCouvCourante.TauxDividendeBAL, null,
                            couv?.DonneesCouvCourante.TauxDeValeurRachatBAL, context);
                }
                else
                {
                    participationsAnnuelles = _formuleGlobaleHelper.ParticipationsAnnuelles(participationsAnnuelles,
                            periode, couv?.DonneesCouvCourante.TauxDividende, 100000m, montantAssurance,
                            couv?.DonneesCouvCourante.TauxDividendeBAL, bal,
                            couv?.DonneesCouvCourante.TauxDeValeurRachatBAL, context);
                }

                // Eclipse flag and duration are selected for the current scenario, while the
                // tentative duration column is read at donneesCouvs.Iteration.
                primeOuvrantDroitAuxParticipations = _formuleGlobaleHelper.PrimeOuvrantDroitAuxParticipations(
                        primeOuvrantDroitAuxParticipations, periode,
                        donneesCouvs.IgnorerEclipse.ObtenirElement(context.ScenarioEnCours),
                        primeModale, donneesCouvs.DureeEclipse.ObtenirElement(context.ScenarioEnCours),
                        dureeTentative.ObtenirElement(donneesCouvs.Iteration), donneesCouvs.FrequencePrime, primeAnnuelle, context);

                // Only the BAL T1 deposit column feeds this total; the reduction argument is null
                // in this variant.
                primePayeeParParticipationsTotale = _formuleGlobaleHelper.PrimePayeeParParticipationsTotale(
                        primePayeeParParticipationsTotale, periode, primePayeeParParticipationsArgentBalT1DepotColonne, null, context);

                // Must follow the total above, which it reads for the same period; the cumulative
                // column then builds on its result.
                primePayableClient = _formuleGlobaleHelper.PrimePayableClient(primePayableClient, periode,
                        primeAnnuelleVerseePAR, primePayeeParParticipationsTotale, context);

                primePayableClientCumulative = _formuleGlobaleHelper.PrimePayableClientCumulative(
                        primePayableClientCumulative, periode, primePayableClient, context);

                // Reads this period's participations and premium paid by participations, so it
                // must stay after both.
                dividendeNetEclipse = _formuleGlobaleHelper.DividendeNetEclipseT1(dividendeNetEclipse, periode,
                        participationsAnnuelles, primePayeeParParticipationsTotale,
                        couv?.DonneesCouvCourante.TauxCoutT1, 100000m, null, context);

                // Derived from the net eclipse dividend just computed; this result is what
                // ParticipationsAnnuelles receives in the next period.
                bal = _formuleGlobaleHelper.BAL(bal, periode, dividendeNetEclipse, couv?.DonneesCouvCourante.TauxCoutBAL,
                        couv?.DonneesCouvCourante.TauxDeValeurRachatBAL, 100000m, context);

                // The death benefit and the BAL surrender value both read the updated BAL column,
                // so they must come after it.
                beneficePayableAuDeces = _formuleGlobaleHelper.BeneficePayableAuDeces(
                        beneficePayableAuDeces, periode,
                        montantAssurance, null, bal, null, context);

                valeurRachatBal = _formuleGlobaleHelper.ValeurRachatBAL(valeurRachatBal, periode,
                        couv?.DonneesCouvCourante.TauxDeValeurRachatBAL, 100000m, bal, dividendeNetEclipse,
                        couv?.DonneesCouvCourante.TauxCoutBAL, context);

                dispositionSurParticipations = _formuleGlobaleHelper.DispositionSurParticipations(
                        dispositionSurParticipations, periode, null,
                        null, context);

                // Runs last because it reads this period's death benefit, BAL and participations,
                // plus the total annual premium and premium eclipse columns.
                problemeEclipse = _formuleGlobaleHelper.ProblemeEclipse(problemeEclipse, periode,
                        beneficePayableAuDeces, montantAssuranceAmelioree, bal,
                        participationsAnnuelles, couv?.DonneesCouvCourante.TauxDeValeurRachatBAL, 100000m, null,
                        primeAnnuelleTotale, eclipseDePrimes, context);
            }

            // The eleven output columns are appended once, after all periods, in this fixed order.
            tableau.ColonneElements.Add(participationsAnnuelles);
            tableau.ColonneElements.Add(primeOuvrantDroitAuxParticipations);
            tableau.ColonneElements.Add(primePayeeParParticipationsTotale);
            tableau.ColonneElements.Add(primePayableClient);
            tableau.ColonneElements.Add(primePayableClientCumulative);
            tableau.ColonneElements.Add(dividendeNetEclipse);
            tableau.ColonneElements.Add(bal);
            tableau.ColonneElements.Add(beneficePayableAuDeces);
            tableau.ColonneElements.Add(valeurRachatBal);
            tableau.ColonneElements.Add(dispositionSurParticipations);
            tableau.ColonneElements.Add(problemeEclipse);
        }
    }
}
