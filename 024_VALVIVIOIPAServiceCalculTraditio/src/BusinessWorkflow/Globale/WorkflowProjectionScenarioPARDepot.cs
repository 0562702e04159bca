/*
 * Projects one PAR deposit scenario year by year and appends the resulting intermediate columns to
 * the table. CalculerTableau reads fixed inputs from the first coverage's column table and from
 * scenario-suffixed columns already present in the table, then loops from 1 to
 * FinProjectionIllustration. On each pass every helper call receives its own result from the
 * previous pass (null on the first) plus the iteration number, and returns the updated column,
 * which later calls in the same pass read. After the loop the twelve result columns are added to
 * the table.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using TableauColonneIds = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau.IdColonne;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    public class WorkflowProjectionScenarioPARDepot : Workflow
    {
        public WorkflowProjectionScenarioPARDepot(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
            : base(formuleProjectionGlobalHelper)
        { }

        public override void CalculerTableau(
            Interfaces.Traditionnel.BusinessEntities.Tableau tableau,
            IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs)
        {
            IProjectionGlobaleContext context = new ProjectionGlobaleContext()
            {
                Durees = new DureesProjGlobale()
                {
                    FinProjectionIllustration = donneesCouvs.FinProjectionIllustration,
                },
                ScenarioEnCours = donneesCouvs.ScenarioEnCours,
                Tableau = tableau
            };

            //Colonnes necessaires pour le calcul.
            var couvertureCourante = donneesCouvs.ListeCouvertures.First();
            // First() throws on an empty ListeCouvertures, so at least one coverage is required.
            // The first coverage alone supplies the insured-amount, premium and rate inputs for
            // the whole loop.
            var tf_tableauColonneCouv = couvertureCourante?.DonneesCouvCourante.TableauColonne;

            var tf_resMontant = tf_tableauColonneCouv?.ColonneElements.Find(c => c.Id == "MontantAssurance");
            var tf_resMontantAmeliorer = tf_tableauColonneCouv?.ColonneElements.Find(c => c.Id == "MontantAssuranceAmeliore");
            var tf_PrimeModaleCumulAnnuel = tf_tableauColonneCouv?.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            var tf_prime = tf_tableauColonneCouv?.ColonneElements.Find(c => c.Id == "PrimeAnnuelle");

            //colonne generique a chaque scenarios
            var tf_PrimePayeeParParticipationsArgentBALT1Depot = tableau.ColonneElements.Find(c => c.Id == $"{TableauColonneIds.PrimePayeeParParticipationsArgentBALT1Depot}_{context.ScenarioEnCours}");
            // These columns must already be in the table under the current scenario's suffix
            // before this workflow runs; a missing one is passed to the helpers as null.
            // PrimeAnnuelleTotale is the one looked up without a suffix.
            var tf_PrimePayeeParParticipationsReduction = tableau.ColonneElements.Find(c => c.Id == $"{TableauColonneIds.PrimePayeeParParticipationsReduction}_{context.ScenarioEnCours}");
            var tf_ResMontantAnnuel = tableau.ColonneElements.Find(c => c.Id == $"{TableauColonneIds.PrimeAnnuelleVerseePAR}_{context.ScenarioEnCours}");
            var tf_PrimeAnnuelleTotale = tableau.ColonneElements.Find(c => c.Id == TableauColonneIds.PrimeAnnuelleTotale);
            var tf_eclipseDePrimes = tableau.ColonneElements.Find(c => c.Id == $"{TableauColonneIds.EclipseDePrimes}_{context.ScenarioEnCours}");
            var tf_dureeTentative = tableau.ColonneElements.Find(c => c.Id == $"{TableauColonneIds.DureeTentative}_{context.ScenarioEnCours}");

            // Each result starts null, and that null is what the first pass hands to its helper as
            // the previous column. If FinProjectionIllustration is below 1, the loop never runs
            // and these nulls are what get added to the table.
            IColonne resMontantAnnuel = null;
            IColonne resPrimePayee = null;
            IColonne resPrimePayeeParParticipationsTotale = null;
            IColonne resPrimePayableClient = null;
            IColonne resPrimePayableClientCumulative = null;
            IColonne resNouveauDepot = null;
            IColonne resDispositionSurParticipations = null;
            IColonne resParticiSurParticiCapitalisee = null;
            IColonne resParticipationsCapitalisees = null;
            IColonne resBenefPayAuDeces = null;
            IColonne resValeurRachatParticCapitalise = null;
            IColonne tfProblemeEclipse = null;

            //Execution de la boucle
            for (int iteration = 1; iteration <= context.Durees.FinProjectionIllustration; iteration++)
            {
                // Annual participations come first because both NouveauDepot and ProblemeEclipse
                // read them in the same pass.
                resMontantAnnuel = _formuleGlobaleHelper.ParticipationsAnnuelles(
                    resMontantAnnuel,
                    iteration,
                    couvertureCourante?.DonneesCouvCourante.TauxDividende,
                    100000,
                    tf_resMontant,
                    couvertureCourante?.DonneesCouvCourante.TauxDividendeBAL,
                    null,
                    couvertureCourante?.DonneesCouvCourante.TauxDeValeurRachatBAL,
                    context);
                // The eclipse flag and duration are picked per scenario. The tentative duration is
                // read at donneesCouvs.Iteration, so it is the same value on every pass of this
                // loop rather than following the loop counter.
                resPrimePayee = _formuleGlobaleHelper.PrimeOuvrantDroitAuxParticipations(
                    resPrimePayee,
                    iteration,
                    donneesCouvs.IgnorerEclipse.ObtenirElement(context.ScenarioEnCours),
                    tf_PrimeModaleCumulAnnuel,
                    donneesCouvs.DureeEclipse.ObtenirElement(context.ScenarioEnCours),
                    tf_dureeTentative.ObtenirElement(donneesCouvs.Iteration),
                    donneesCouvs.FrequencePrime,
                    tf_prime,
                    context);
                resPrimePayeeParParticipationsTotale = _formuleGlobaleHelper.PrimePayeeParParticipationsTotale(
                    resPrimePayeeParParticipationsTotale,
                    iteration,
                    tf_PrimePayeeParParticipationsArgentBALT1Depot,
                    tf_PrimePayeeParParticipationsReduction,
                    context);
                // The client premium depends on the total premium paid by participations computed
                // just above in this pass, and the cumulative column in turn depends on the client
                // premium, so these three calls must stay in this order.
                resPrimePayableClient = _formuleGlobaleHelper.PrimePayableClient(
                    resPrimePayableClient,
                    iteration,
                    tf_ResMontantAnnuel,
                    resPrimePayeeParParticipationsTotale,
                    context);
                resPrimePayableClientCumulative = _formuleGlobaleHelper.PrimePayableClientCumulative(
                    resPrimePayableClientCumulative,
                    iteration,
                    resPrimePayableClient,
                    context);
                resNouveauDepot = _formuleGlobaleHelper.NouveauDepot(
                    resNouveauDepot,
                    iteration,
                    resMontantAnnuel,
                    resPrimePayeeParParticipationsTotale,
                    context);
                resDispositionSurParticipations = _formuleGlobaleHelper.DispositionSurParticipations(
                    resDispositionSurParticipations,
                    iteration,
                    resNouveauDepot,
                    null, //triPrimaireMS
                    context);
                // Interest is computed from resParticipationsCapitalisees before that column is
                // updated for this pass, so it sees the previous year's capitalized participations
                // (null on the first pass). The capitalization call then receives this interest
                // and the new deposit; swapping the two calls would change every year's result.
                resParticiSurParticiCapitalisee = _formuleGlobaleHelper.InteretSurParticipationsCapitalisees(
                    resParticiSurParticiCapitalisee,
                    iteration,
                    resParticipationsCapitalisees,
                    donneesCouvs.TauxInteretSurCapitalisation,
                    context);
                resParticipationsCapitalisees = _formuleGlobaleHelper.ParticipationsCapitalisees(
                     resParticipationsCapitalisees,
                    iteration,
                    resNouveauDepot,
                    resParticiSurParticiCapitalisee,
                    context);
                // The death benefit, the surrender value and the eclipse check all read the
                // capitalized participations already updated for the current year.
                resBenefPayAuDeces = _formuleGlobaleHelper.BeneficePayableAuDeces(
                    resBenefPayAuDeces,
                    iteration,
                    tf_resMontant,
                    resParticipationsCapitalisees,
                    null, // triPrimaireMS
                    null, //effetRenouvellement
                    context);
                resValeurRachatParticCapitalise = _formuleGlobaleHelper.ValeurRachatParticipationsCapitalisees(
                    resValeurRachatParticCapitalise,
                    iteration,
                    resParticipationsCapitalisees,
                    context);
                // The eclipse check runs last because it reads this pass's annual participations,
                // death benefit and capitalized participations. It also uses the enhanced insured
                // amount and the table's total annual premium and eclipse-of-premium columns.
                tfProblemeEclipse = _formuleGlobaleHelper.ProblemeEclipse(
                   tfProblemeEclipse,
                   iteration,
                   resBenefPayAuDeces,
                   tf_resMontantAmeliorer,
                   null,
                   resMontantAnnuel,
                   couvertureCourante?.DonneesCouvCourante.TauxDeValeurRachatBAL,
                   100000,
                   resParticipationsCapitalisees,
                   tf_PrimeAnnuelleTotale,
                   tf_eclipseDePrimes,
                   context);

            }
            //Insertion des colonnes transitoires
            tableau.ColonneElements.Add(resMontantAnnuel);
            // Only the column returned by each helper's final pass is appended.
            tableau.ColonneElements.Add(resPrimePayee);
            tableau.ColonneElements.Add(resPrimePayeeParParticipationsTotale);
            tableau.ColonneElements.Add(resPrimePayableClient);
            tableau.ColonneElements.Add(resPrimePayableClientCumulative);
            tableau.ColonneElements.Add(resNouveauDepot);
            tableau.ColonneElements.Add(resDispositionSurParticipations);
            // The capitalized participations are appended before the interest on them, the reverse
            // of the order in which the loop computes them.
            tableau.ColonneElements.Add(resParticipationsCapitalisees);
            tableau.ColonneElements.Add(resParticiSurParticiCapitalisee);
            tableau.ColonneElements.Add(resBenefPayAuDeces);
            tableau.ColonneElements.Add(resValeurRachatParticCapitalise);
            tableau.ColonneElements.Add(tfProblemeEclipse);
        }
    }
}
