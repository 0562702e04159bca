using Ninject;
using Ninject.Modules;
using Ninject.Planning.Bindings.Resolvers;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessRules;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.UserControles;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.UserControles.Nouveaux;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.UserControles.Autre;

using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.UserControles.Temporaire;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.UserControles.Permanente;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.UserControles.Options;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessRules.Calcul;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessRules.Calcul;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.UserControles.Permanente.RenteViagere;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.UserControles.Permanente.ComplementRetraite;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : NinjectModule
    {
        #region (Instantiation > Flux Projections > Liee > GRP) GRP avec GRP Décès ET GRP Option

        /// <summary>
        /// Binds the linked residence-guarantee pairs to one workflow type. Each name is built from
        /// the main product code, a null middle argument and the linked code. A pair that is not
        /// listed here has no binding, so resolving it by name fails.
        /// </summary>
        private void LoadFluxProjectionCouvLieeGRPAvecGRPD()
        {
            // Each Bind call is its own binding, and Ninject keeps one singleton per binding. So
            // every name bound in this file gets its own workflow instance, created on first
            // resolution and reused for the kernel's lifetime. The workflow classes must therefore
            // not hold state specific to one calculation between calls.
            Bind<IWorkflow>()
                .To<WorkflowProjectionCouvLieeGRPAvecGRPD>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceParent.ToString(), null, ProduitsDisponible.GarantieReserveeDiff.ToString()));
            // The linked code can differ from the one on the direct form's line, so each line must
            // name the pair exactly as it occurs.
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceParentInverse.ToString(), null, ProduitsDisponible.GarantieReserveeDiffInverse.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceParentInverse.ToString(), null, ProduitsDisponible.GarantieReserveeParentDiff.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceConjointSurvivanant.ToString(), null, ProduitsDisponible.GarantieReserveeParentDiffInverse.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceConjointSurvivanant.ToString(), null, ProduitsDisponible.GarantieReserveeConjointSurvivantDiff.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceConjointSurvivanantInverse.ToString(), null, ProduitsDisponible.GarantieReserveeConjointSurvivantDiffInverse.ToString()));
            // The same linked code appears on this line and the next two, with three different
            // main codes. The names stay distinct only through the first argument. Two bindings
            // under the same name would make resolution by that name ambiguous.
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceDependant.ToString(), null, ProduitsDisponible.GarantieReserveeDependantDiff.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceDependantInverse.ToString(), null, ProduitsDisponible.GarantieReserveeDependantDiff.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceEnfant.ToString(), null, ProduitsDisponible.GarantieReserveeDependantDiff.ToString()));
        }

        #endregion

        #region (Instantiation > Flux Projections > Temporaire

        private void LoadFluxProjectionTemporaire()
        {
            // The whole temporary family resolves through one name, not one name per product code,
            // so adding a product to that family needs no new line here.
            Bind<IWorkflow>()
                .To<WorkflowProjectionTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleTemporairesBindingProjections);
        }

        #endregion

        #region (Instantiation > Flux Projections) T100

        private void LoadFluxProjectionT100()
        {

            // Each T100 variant, direct and inverse, needs its own name. A variant missing here
            // has no binding and fails to resolve by name, even though it maps to the same class.
            Bind<IWorkflow>()
                .To<WorkflowProjectionT100>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.T100.ToString()));

            Bind<IWorkflow>()
                .To<WorkflowProjectionT100>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.T100ClassiqueInverse.ToString()));

            Bind<IWorkflow>()
                .To<WorkflowProjectionT100>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.T100Vie.ToString()));

            Bind<IWorkflow>()
                .To<WorkflowProjectionT100>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.T100VieInverse.ToString()));
        }

        #endregion

        #region (Instantiation > Flux Projections > Vie Entière

        private void LoadFluxProjectionVieEntiere()
        {

            // Like the temporary family, the permanent family shares one name for all its
            // products.
            Bind<IWorkflow>()
                .To<WorkflowProjectionVieEntiere>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamillePermanentesBindingProjections);
        }

        #endregion

        /// <summary>
        /// The option codes are bound individually by product code. The method name is spelled as
        /// it stands, so any caller must use that spelling.
        /// </summary>
        private void LoadFluxProjectionOpions()
        {
            // The health life option has its own workflow class. The other health options share
            // WorkflowProjectionOptSanteAutres below.
            Bind<IWorkflow>().To<WorkflowProjectionOptSanteVie>().InSingletonScope()
                              .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.OptionSanteVie.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionOptSanteAutres>().InSingletonScope()
                              .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.OptionSanteAgirCie.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionOptSanteAutres>().InSingletonScope()
                              .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.OptionSanteAgir.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionOptSanteAutres>().InSingletonScope()
                              .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.OptionSanteAutre.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionOptAutonomie>().InSingletonScope()
                              .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.OptionAutonomieAgeasEmprunteur.ToString()));
        }
    }
}
