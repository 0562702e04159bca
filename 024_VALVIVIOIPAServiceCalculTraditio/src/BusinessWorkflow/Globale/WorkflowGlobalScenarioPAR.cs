/*
 * Computes the global, cross-coverage result columns of one PAR scenario for an illustration
 * table. CalculerTableau builds a projection context from the coverage set. It then looks up its
 * input columns by id in the coverage set's column table and hands them, with the context, to the
 * injected ICalculColonneProjGlobale helper. The total surrender value column comes back from the
 * first helper call and feeds two later ones, so that call has to stay first. The return values of
 * the remaining calls are not kept here.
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
    public class WorkflowGlobalScenarioPAR : Workflow
    {
        public WorkflowGlobalScenarioPAR(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
            : base(formuleProjectionGlobalHelper)
        { }

        public override void CalculerTableau(
            Interfaces.Traditionnel.BusinessEntities.Tableau tableau,
            IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs)
        {
            // The context carries what every helper call below needs: the projection end, the
            // current scenario, the table being filled and, as start date, the earliest
            // DateEffectiveCouverture over all coverages in ListeCouvertures.
            IProjectionGlobaleContext context = new ProjectionGlobaleContext()
            {
                Durees = new DureesProjGlobale()
                {
                    FinProjectionIllustration = donneesCouvs.FinProjectionIllustration,
                },
                ScenarioEnCours = donneesCouvs.ScenarioEnCours,
                DateDepartIllustration = donneesCouvs.ListeCouvertures.Min(x => x.DonneesCouvCourante.DateEffectiveCouverture),
                Tableau = tableau
            };

            // Only this id is looked up without a scenario suffix. If TableauColonne is null, this
            // lookup and every one below yield null, and a missing id also gives null; either way
            // the null is passed on to the helper as is.
            var tf_ValeurRachatGaratieTot = donneesCouvs.TableauColonne?.ColonneElements.Find(c => c.Id == "ValeurRachatGarantieTotale");
            // Scenario-specific columns are named as the IdColonne constant, an underscore, then
            // ScenarioEnCours, so the same table can hold one set of such columns per scenario.
            var tf_ValeurRachatTotale = donneesCouvs.TableauColonne?.ColonneElements.Find(c => c.Id == $"{TableauColonneIds.ValeurRachatParticipationsCapitalisees}_{context.ScenarioEnCours}");
            var tf_ValeurRachatTotaleAnnuelStandard = donneesCouvs.TableauColonne?.ColonneElements.Find(c => c.Id == $"{TableauColonneIds.ValeurRachatBAL}_{context.ScenarioEnCours}");
            var tf_PrimeClientVerseeTotale = donneesCouvs.TableauColonne?.ColonneElements.Find(c => c.Id == $"{TableauColonneIds.PrimePayableClientCumulative}_{context.ScenarioEnCours}");
            var tf_PrimeClientVerseeAnnuelle = donneesCouvs.TableauColonne?.ColonneElements.Find(c => c.Id == $"{TableauColonneIds.PrimePayableClient}_{context.ScenarioEnCours}");
            var tf_ParticipationsVerseesEnEspece = donneesCouvs.TableauColonne?.ColonneElements.Find(c => c.Id == $"{TableauColonneIds.ParticipationsVerseesEnEspece}_{context.ScenarioEnCours}");
            var tf_BenefPayableAuDeces = donneesCouvs.TableauColonne?.ColonneElements.Find(c => c.Id == $"{TableauColonneIds.BeneficePayableAuDeces}_{context.ScenarioEnCours}");

            var tf_ValeurRachatGarantieTotale = _formuleGlobaleHelper.ValeurRachatTotale(
                tf_ValeurRachatGaratieTot,
                tf_ValeurRachatTotale,
                tf_ValeurRachatTotaleAnnuelStandard,
                context);
            _formuleGlobaleHelper.ValeurRachatTotaleEnPctPrimeCumulative(
                tf_ValeurRachatGarantieTotale,
                tf_PrimeClientVerseeTotale,
                context);
            // Both rate calls take the annual client premium, the cash-paid participations and
            // FrequencePrime. They differ in the benefit column (total surrender value here, death
            // benefit below) and in their own on/off flag, CalculerTriRachat or CalculerTriDeces.
            _formuleGlobaleHelper.TriAuRachatPAR(
                donneesCouvs.CalculerTriRachat,
                tf_PrimeClientVerseeAnnuelle,
                tf_ParticipationsVerseesEnEspece,
                tf_ValeurRachatGarantieTotale,
                donneesCouvs.FrequencePrime,
                context);
            _formuleGlobaleHelper.TriAuDecesPAR(
                donneesCouvs.CalculerTriDeces,
                tf_PrimeClientVerseeAnnuelle,
                tf_ParticipationsVerseesEnEspece,
                tf_BenefPayableAuDeces,
                donneesCouvs.FrequencePrime,
                context);
        }
    }
}
