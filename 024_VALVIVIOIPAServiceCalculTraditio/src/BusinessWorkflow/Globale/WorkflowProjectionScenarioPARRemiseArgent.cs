/*
 * Projects one scenario's global columns period by period for a variant with no BAL column, then
 * appends the results to the given table. It has the same shape as the PARBAL workflow. Inputs
 * come from the first coverage's table and from scenario-suffixed columns in the target table.
 * Each formula of _formuleGlobaleHelper then runs once per period and receives its own previous
 * result. Where the BAL workflow passes its BAL column, this one passes null. It also adds a
 * cash-participation column, and DispositionSurParticipations receives that column.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using IColonne = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    public class WorkflowProjectionScenarioPARRemiseArgent : Workflow
    {
        public WorkflowProjectionScenarioPARRemiseArgent(ICalculColonneProjGlobale formuleProjectionGlobalHelper) : base(formuleProjectionGlobalHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            IProjectionGlobaleContext context = new ProjectionGlobaleContext
            {
                Durees = new DureesProjGlobale
                {
                    FinProjectionIllustration = donneesCouvs.FinProjectionIllustration
                },
                ScenarioEnCours = donneesCouvs.ScenarioEnCours,
                Tableau = tableau
            };

            // First() throws on an empty ListeCouvertures; a null first element makes every
            // coverage-derived input and rate null through the ?. chain.
            var couv = donneesCouvs.ListeCouvertures.First();
            var tabc = couv?.DonneesCouvCourante.TableauColonne;

            var montantAssurance = tabc?.ColonneElements.Find(c => c.Id == "MontantAssurance");
            var montantAssuranceAmelioree = tabc?.ColonneElements.Find(c => c.Id == "MontantAssuranceAmeliore");
            var primeModale = tabc?.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            var primeAnnuelle = tabc?.ColonneElements.Find(c => c.Id == "PrimeAnnuelle");

            // Both the BAL T1 deposit and the reduction columns for the scenario are read, and
            // both feed the paid-by-participations total; a missing id yields null.
            var primePayeeParParticipationsArgentBalT1Depot = tableau.ColonneElements.Find(c => c.Id == $"PrimePayeeParParticipationsArgentBALT1Depot_{context.ScenarioEnCours}");
            var primePayeeParParticipationsReduction = tableau.ColonneElements.Find(c => c.Id == $"PrimePayeeParParticipationsReduction_{context.ScenarioEnCours}");
            var primeAnnuelleVerseePAR = tableau.ColonneElements.Find(c => c.Id == $"PrimeAnnuelleVerseePAR_{context.ScenarioEnCours}");
            var primeAnnuelleTotale = tableau.ColonneElements.Find(c => c.Id == "PrimeAnnuelleTotale");
            var eclipseDePrimes = tableau.ColonneElements.Find(c => c.Id == $"EclipseDePrimes_{context.ScenarioEnCours}");
            var dureeTentative = tableau.ColonneElements.Find(c => c.Id == $"DureeTentative_{context.ScenarioEnCours}");

            IColonne participationsAnnuelles = null;
            IColonne primeOuvrantDroitAuxParticipations = null;
            IColonne primePayeeParParticipationsTotale = null;
            IColonne primePayableClient = null;
            IColonne primePayableClientCumulative = null;
            IColonne participationsVerseesEnEspece = null;
            IColonne beneficePayableAuDeces = null;
            IColonne dispositionSurParticipations = null;
            IColonne problemeEclipse = null;

            // Runs from 1 through FinProjectionIllustration inclusive; below 1 the body is skipped
            // and the nine variables are added while still null.
            for (var periode = 1; periode <= context.Durees.FinProjectionIllustration; periode++)
            {
                // With no BAL column here, the BAL argument is always null, so unlike the BAL
                // variant no first-period branch is needed.
                participationsAnnuelles = _formuleGlobaleHelper.ParticipationsAnnuelles(participationsAnnuelles, periode,
                        couv?.DonneesCouvCourante.TauxDividende, 100000m, montantAssurance,
                        couv?.DonneesCouvCourante.TauxDividendeBAL, null,
                        couv?.DonneesCouvCourante.TauxDeValeurRachatBAL, context);

                // Eclipse flag and duration come from the current scenario; the tentative duration
                // is read at donneesCouvs.Iteration.
                primeOuvrantDroitAuxParticipations = _formuleGlobaleHelper.PrimeOuvrantDroitAuxParticipations(
                        primeOuvrantDroitAuxParticipations, periode,
                        donneesCouvs.IgnorerEclipse.ObtenirElement(context.ScenarioEnCours),
                        primeModale, donneesCouvs.DureeEclipse.ObtenirElement(context.ScenarioEnCours),
                        dureeTentative.ObtenirElement(donneesCouvs.Iteration), donneesCouvs.FrequencePrime, primeAnnuelle, context);

                // Unlike the BAL variant, the reduction column is passed alongside the deposit
                // column.
                primePayeeParParticipationsTotale = _formuleGlobaleHelper.PrimePayeeParParticipationsTotale(
                        primePayeeParParticipationsTotale, periode,
                        primePayeeParParticipationsArgentBalT1Depot, primePayeeParParticipationsReduction, context);

                // Reads the total computed just above for the same period, so it must follow it;
                // the cumulative column then builds on this result.
                primePayableClient = _formuleGlobaleHelper.PrimePayableClient(primePayableClient, periode,
                        primeAnnuelleVerseePAR, primePayeeParParticipationsTotale, context);

                primePayableClientCumulative = _formuleGlobaleHelper.PrimePayableClientCumulative(
                        primePayableClientCumulative, periode, primePayableClient, context);

                // Derived from this period's participations and the premium they paid, so it must
                // follow both; DispositionSurParticipations then receives it as its fourth
                // argument.
                participationsVerseesEnEspece = _formuleGlobaleHelper.ParticipationsVerseesEnEspece(
                        participationsVerseesEnEspece, periode,
                        participationsAnnuelles, primePayeeParParticipationsTotale,
                        context);

                // Only the insured amount is supplied; the BAL and other optional arguments are
                // null.
                beneficePayableAuDeces = _formuleGlobaleHelper.BeneficePayableAuDeces(
                        beneficePayableAuDeces, periode,
                        montantAssurance, null, null, null, context);

                dispositionSurParticipations = _formuleGlobaleHelper.DispositionSurParticipations(
                        dispositionSurParticipations, periode, null,
                        participationsVerseesEnEspece, context);

                // Runs last, reading this period's death benefit and participations; the BAL
                // argument is null in this variant.
                problemeEclipse = _formuleGlobaleHelper.ProblemeEclipse(problemeEclipse, periode,
                        beneficePayableAuDeces, montantAssuranceAmelioree, null,
                        participationsAnnuelles, couv?.DonneesCouvCourante.TauxDeValeurRachatBAL, 100000m, null,
                        primeAnnuelleTotale, eclipseDePrimes, context);
            }

            // The nine output columns are appended after the loop, in this order.
            tableau.ColonneElements.Add(participationsAnnuelles);
            tableau.ColonneElements.Add(primeOuvrantDroitAuxParticipations);
            tableau.ColonneElements.Add(primePayeeParParticipationsTotale);
            tableau.ColonneElements.Add(primePayableClient);
            tableau.ColonneElements.Add(primePayableClientCumulative);
            tableau.ColonneElements.Add(participationsVerseesEnEspece);
            tableau.ColonneElements.Add(beneficePayableAuDeces);
            tableau.ColonneElements.Add(dispositionSurParticipations);
            tableau.ColonneElements.Add(problemeEclipse);

        }
    }
}
