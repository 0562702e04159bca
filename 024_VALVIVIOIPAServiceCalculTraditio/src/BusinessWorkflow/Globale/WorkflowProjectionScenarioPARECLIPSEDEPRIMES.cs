/*
 * Prepares the premium-eclipse inputs of one PAR scenario before any yearly projection.
 * CalculerTableau builds the projection context, reads cumulative and annual premium and
 * extra-premium columns from the coverage set's column table, and reads the scenario's tentative
 * duration from the table. It then makes six helper calls. The annual PAR premium column and the
 * eclipse column returned by two of them are combined in
 * PrimePayeeParParticipationsArgentBALT1Depot, so both must be computed first; the return values
 * of the other calls are not kept here.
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
    public class WorkflowProjectionScenarioPAREclipseDePrimes : Workflow
    {
        public WorkflowProjectionScenarioPAREclipseDePrimes(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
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
                DateDepartIllustration = donneesCouvs.ListeCouvertures.Min(x => x.DonneesCouvCourante.DateEffectiveCouverture),
                Tableau = tableau
            };

            // First() throws on an empty ListeCouvertures. Only the first coverage's BAL cost and
            // surrender rates feed the two rate-vector calls at the end.
            var tmpCouv = donneesCouvs.ListeCouvertures.First();
            // These four lookups use plain ids with no scenario suffix and return null if
            // TableauColonne is null or the id is absent. Only the tentative duration is
            // scenario-specific, and it is read from the table itself.
            var tf_PrimeModaleCumulAnnuel = donneesCouvs.TableauColonne?.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuel");
            var tf_PrimeAnnuelleTotale = donneesCouvs.TableauColonne?.ColonneElements.Find(c => c.Id == "PrimeAnnuelleTotale");
            var tf_dureeTentative = tableau.ColonneElements.Find(c => c.Id == $"{TableauColonneIds.DureeTentative}_{context.ScenarioEnCours}");
            var tf_SurprimeTotaleCumulAnnuel = donneesCouvs.TableauColonne?.ColonneElements.Find(c => c.Id == "SurprimeTotaleCumulAnnuel");
            var tf_SurprimeAnnuelleTotale = donneesCouvs.TableauColonne?.ColonneElements.Find(c => c.Id == "SurprimeAnnuelleTotale");

            // The premium and extra-premium calls take the same eclipse flag, eclipse duration,
            // tentative duration at donneesCouvs.Iteration and premium frequency. They differ only
            // in the cumulative and annual columns they get.
            var primeAnnuelleVerseePAREDP = _formuleGlobaleHelper.PrimeAnnuelleVerseePAR(
                donneesCouvs.IgnorerEclipse.ObtenirElement(context.ScenarioEnCours),
                tf_PrimeModaleCumulAnnuel,
                donneesCouvs.DureeEclipse.ObtenirElement(context.ScenarioEnCours),
                tf_dureeTentative.ObtenirElement(donneesCouvs.Iteration),
                donneesCouvs.FrequencePrime,
                tf_PrimeAnnuelleTotale,
                context);
            _formuleGlobaleHelper.SurprimeTotalePAR(
                donneesCouvs.IgnorerEclipse.ObtenirElement(context.ScenarioEnCours),
                tf_SurprimeTotaleCumulAnnuel,
                donneesCouvs.DureeEclipse.ObtenirElement(context.ScenarioEnCours),
                tf_dureeTentative.ObtenirElement(donneesCouvs.Iteration),
                donneesCouvs.FrequencePrime,
                tf_SurprimeAnnuelleTotale,
                context);
            // Unlike the two calls above, the eclipse column also depends on CodePaiementAbrege
            // and DureeEclipseSpecifie.
            var eclipsedeprimes = _formuleGlobaleHelper.EclipseDePrimes(
                donneesCouvs.IgnorerEclipse.ObtenirElement(context.ScenarioEnCours),
                donneesCouvs.CodePaiementAbrege,
                donneesCouvs.DureeEclipse.ObtenirElement(context.ScenarioEnCours),
                donneesCouvs.DureeEclipseSpecifie,
                tf_dureeTentative.ObtenirElement(donneesCouvs.Iteration),
                context);
            _formuleGlobaleHelper.PrimePayeeParParticipationsArgentBALT1Depot(primeAnnuelleVerseePAREDP, eclipsedeprimes, context);
            _formuleGlobaleHelper.VecteurTauxT1BAL(tmpCouv.DonneesCouvCourante.TauxCoutBAL, 100000, context);
            _formuleGlobaleHelper.VecteurTauxT1ValeurRachatBAL(tmpCouv.DonneesCouvCourante.TauxDeValeurRachatBAL, 100000, context);
        }
    }
}
