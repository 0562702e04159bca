/*
 * Projects, year by year over the illustration period, the columns of a premium-reduction scenario
 * for the global table. Inputs come from two places. One is the traditional table of the first
 * coverage in the set. The other is the global table itself, where scenario-specific columns carry
 * the current scenario as an Id suffix. Ten result columns start null and are rebuilt each year:
 * the previous column, the year and the inputs go to the global formula helper. Within a year,
 * each call consumes columns produced earlier in the same pass. Only after the last year are the
 * ten columns appended to the global table.
 */
using System.Linq;

using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ColonneProjGlob = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau.IdColonne;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    public class WorkflowProjectionScenarioPARReductionPrimes : Workflow
    {
        public WorkflowProjectionScenarioPARReductionPrimes(ICalculColonneProjGlobale formuleProjectionGlobalHelper) : base(formuleProjectionGlobalHelper)
        {
        }

        public  override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Only the illustration end, the current scenario and the table are set. The loop
            // bound and every scenario-suffixed lookup come from this context.
            var context = new ProjectionGlobaleContext
                          {
                              Durees = new DureesProjGlobale
                                       {
                                           FinProjectionIllustration = donneesCouvs.FinProjectionIllustration
                                       },
                              ScenarioEnCours = donneesCouvs.ScenarioEnCours,
                              Tableau = tableau
                          };

            // First throws if the coverage list is empty. The ?. operators below handle only a
            // null first element, in which case every input read from it becomes null.
            var couverture = donneesCouvs.ListeCouvertures.First();
            var tableauTraditionnel = couverture?.DonneesCouvCourante.TableauColonne;

            // Find returns null when no column has the Id, and that null is passed to the helpers
            // as is.
            var montantAssurance = tableauTraditionnel?.ColonneElements.Find(c => c.Id == "MontantAssurance");
            var montantAssuranceAmeliore = tableauTraditionnel?.ColonneElements.Find(c => c.Id == "MontantAssuranceAmeliore");
            var primeModaleCumulAnnuelParCouv = tableauTraditionnel?.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            var PrimeAnnuelle = tableauTraditionnel?.ColonneElements.Find(c => c.Id == "PrimeAnnuelle");
            // Scenario columns are matched as name, underscore, scenario. With ScenarioEnCours 2
            // this looks for PrimeAnnuelleVerseePAR_2. nameof ties the prefix to the IdColonne
            // member name.
            var PrimeAnnuelleVerseePAR = tableau.ColonneElements.Find(c => c.Id == $"{nameof(ColonneProjGlob.PrimeAnnuelleVerseePAR)}_{context.ScenarioEnCours}");
            var PrimeAnnuelleTotale = tableau.ColonneElements.Find(c => c.Id == "PrimeAnnuelleTotale");
            var EclipseDePrimes = tableau.ColonneElements.Find(c => c.Id == $"{nameof(ColonneProjGlob.EclipseDePrimes)}_{context.ScenarioEnCours}");
            var DureeTentative = tableau.ColonneElements.Find(c => c.Id == $"{nameof(ColonneProjGlob.DureeTentative)}_{context.ScenarioEnCours}");

            // Each starts null and then holds the column returned for the previous year, which the
            // helper receives back as its first argument.
            IColonne ParticipationAnnuelle = null;
            IColonne PrimeReduiteOuvrantDroitAuxparticipations = null;
            IColonne PrimeReduiteAnnuellementPayeeParParticipations = null;
            IColonne PrimeReduiteAnnuellePayableTotale = null;
            IColonne PrimeReduitePayeeAuClient = null;
            IColonne PrimeReduitePayeeAuClientCumulative = null;
            IColonne ParticipationsVerseesEnEspece = null;
            IColonne BeneficePayableAuDeces = null;
            IColonne DispositionSurParticipations = null;
            IColonne ProblemeEclipse = null;

            // Years run from 1 up to FinProjectionIllustration inclusive. With an end of 3, each
            // helper is called for i = 1, 2 and 3. If the end is 0 or less, the loop is skipped
            // and the ten columns stay null when they are added below.
            for (int i = 1; i <= context.Durees.FinProjectionIllustration; i++)
            {
                // Dividend and BAL rates come from the first coverage. The literal 100000 is the
                // same value passed to ProblemeEclipse.
                ParticipationAnnuelle = _formuleGlobaleHelper.ParticipationsAnnuelles(ParticipationAnnuelle, i, couverture?.DonneesCouvCourante.TauxDividende, 100000, 
                    montantAssurance, couverture?.DonneesCouvCourante.TauxDividendeBAL, null, couverture?.DonneesCouvCourante.TauxDeValeurRachatBAL, context);

                // The eclipse flag and duration are picked by scenario. The tentative duration is
                // read from the scenario's DureeTentative column at the set's current Iteration.
                PrimeReduiteOuvrantDroitAuxparticipations = _formuleGlobaleHelper.PrimeOuvrantDroitAuxParticipations(PrimeReduiteOuvrantDroitAuxparticipations, i,
                    donneesCouvs.IgnorerEclipse.ObtenirElement(context.ScenarioEnCours), primeModaleCumulAnnuelParCouv, donneesCouvs.DureeEclipse.ObtenirElement(context.ScenarioEnCours),
                    DureeTentative.ObtenirElement(donneesCouvs.Iteration), donneesCouvs.FrequencePrime, PrimeAnnuelle, context);

                // Reads this year's ParticipationAnnuelle, so it must follow the call above.
                PrimeReduiteAnnuellementPayeeParParticipations = _formuleGlobaleHelper.PrimePayeeParParticipationsReduction(PrimeReduiteAnnuellementPayeeParParticipations, i,
                    ParticipationAnnuelle, PrimeAnnuelleVerseePAR, context);

                // The third slot is null, so the total here is built from the reduction result
                // just computed.
                PrimeReduiteAnnuellePayableTotale = _formuleGlobaleHelper.PrimePayeeParParticipationsTotale(PrimeReduiteAnnuellePayableTotale, i, null, PrimeReduiteAnnuellementPayeeParParticipations, context);

                // Uses the total from the previous step. The cumulative column below then uses
                // this result, so these steps must keep their order.
                PrimeReduitePayeeAuClient = _formuleGlobaleHelper.PrimePayableClient(PrimeReduitePayeeAuClient, i, PrimeAnnuelleVerseePAR, PrimeReduiteAnnuellePayableTotale, context);

                PrimeReduitePayeeAuClientCumulative = _formuleGlobaleHelper.PrimePayableClientCumulative(PrimeReduitePayeeAuClientCumulative, i, PrimeReduitePayeeAuClient, context);

                // Combines this year's participation with the total payable premium.
                // DispositionSurParticipations below consumes the result.
                ParticipationsVerseesEnEspece = _formuleGlobaleHelper.ParticipationsVerseesEnEspece(ParticipationsVerseesEnEspece, i, ParticipationAnnuelle, PrimeReduiteAnnuellePayableTotale, context);

                // Three optional slots are null, leaving the insured amount as the only explicit
                // input besides the previous column.
                BeneficePayableAuDeces = _formuleGlobaleHelper.BeneficePayableAuDeces(BeneficePayableAuDeces, i, montantAssurance, null, null, null, context);

                DispositionSurParticipations = _formuleGlobaleHelper.DispositionSurParticipations(DispositionSurParticipations, i, primeModaleCumulAnnuelParCouv, ParticipationsVerseesEnEspece, context);

                // Runs last in the year because it consumes BeneficePayableAuDeces and
                // ParticipationAnnuelle from this pass. The total premium and eclipse columns it
                // gets were read from the global table before the loop.
                ProblemeEclipse = _formuleGlobaleHelper.ProblemeEclipse(ProblemeEclipse, i, BeneficePayableAuDeces, montantAssuranceAmeliore, null, ParticipationAnnuelle,
                    couverture?.DonneesCouvCourante.TauxDeValeurRachatBAL, 100000, null, PrimeAnnuelleTotale, EclipseDePrimes, context);
            }

            // Appending happens once after the loop, so the table receives the final column object
            // of each series. The lookups above ran before these were added.
            tableau.ColonneElements.Add(ParticipationAnnuelle);
            tableau.ColonneElements.Add(PrimeReduiteOuvrantDroitAuxparticipations);
            tableau.ColonneElements.Add(PrimeReduiteAnnuellementPayeeParParticipations);
            tableau.ColonneElements.Add(PrimeReduiteAnnuellePayableTotale);
            tableau.ColonneElements.Add(PrimeReduitePayeeAuClient);
            tableau.ColonneElements.Add(PrimeReduitePayeeAuClientCumulative);
            tableau.ColonneElements.Add(ParticipationsVerseesEnEspece);
            tableau.ColonneElements.Add(BeneficePayableAuDeces);
            tableau.ColonneElements.Add(DispositionSurParticipations);
            tableau.ColonneElements.Add(ProblemeEclipse);


        }
    }
}
