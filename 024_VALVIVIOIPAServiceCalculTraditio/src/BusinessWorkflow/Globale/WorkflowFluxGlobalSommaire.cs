/*
 * Builds the whole-illustration premium summary from every coverage at once rather than from the
 * current coverage. A projection context is set up first: the end of projection, a start date
 * equal to the earliest coverage effective date, and the target table. The inherited formula
 * helper then derives total coverage fees, main-coverage fees and total premium. Rebate columns
 * are derived only when the illustration flags them, and the modal rebate total merges whichever
 * ones exist. Annual and monthly premium totals come last, and their return values are not kept
 * here.
 */
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using System.Linq;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    public class WorkflowFluxGlobalSommaire : Workflow
    {
        public WorkflowFluxGlobalSommaire(ICalculColonneProjGlobale formuleProjectionGlobalHelper) : base(formuleProjectionGlobalHelper)
        {

        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // The helpers reach the target table and the projection bounds only through this
            // context. The start date is the smallest DateEffectiveCouverture across
            // ListeCouvertures.
            IProjectionGlobaleContext context = new ProjectionGlobaleContext {
                Durees = new DureesProjGlobale
                {
                    FinProjectionIllustration = donneesCouvs.FinProjectionIllustration
                },
                DateDepartIllustration = donneesCouvs.ListeCouvertures.Min(x => x.DonneesCouvCourante.DateEffectiveCouverture),
                Tableau = tableau
            };
            
            var fraisCouvertureTotal = _formuleGlobaleHelper.FraisDeCouvertureTotal(donneesCouvs.ListeCouvertures, context);
            var fraisCouvPrincTotal = _formuleGlobaleHelper.FraisDeCouverturePrincipaleTotal(donneesCouvs.ListeCouvertures, context);
            var primeTotale = _formuleGlobaleHelper.PrimeTotale(donneesCouvs.ListeCouvertures, context);
            // Each of these stays null when its flag is off and is then passed to RabaisModalTotal
            // as null.
            IColonne primeTotaleSansRabais = null;
            IColonne rabaisFraisModalTotal = null;
            
            if (donneesCouvs.RabaisPresentSurIllustration)
            {
                primeTotaleSansRabais = _formuleGlobaleHelper.PrimeTotaleSansRabais(donneesCouvs.ListeCouvertures, context);
            }
            if (donneesCouvs.RabaisFraisPresentSurIllustration)
            {
                // This step uses the two fee totals computed above, so those calls must run before
                // it.
                rabaisFraisModalTotal = _formuleGlobaleHelper.RabaisFraisModalTotal(fraisCouvPrincTotal, fraisCouvertureTotal, context);
            }
            // This runs when either flag is set. For example, with only the fee rebate flag on,
            // primeTotaleSansRabais arrives here as null while rabaisFraisModalTotal holds a
            // column.
            if (donneesCouvs.RabaisPresentSurIllustration || donneesCouvs.RabaisFraisPresentSurIllustration)
            {
                _formuleGlobaleHelper.RabaisModalTotal(primeTotaleSansRabais, primeTotale, rabaisFraisModalTotal, context);
            }
            _formuleGlobaleHelper.PrimeAnnuelleTotale(donneesCouvs.ListeCouvertures, context);
            _formuleGlobaleHelper.PrimeMensuelleTotale(donneesCouvs.ListeCouvertures, context);
        }

    }
}
