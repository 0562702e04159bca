using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.RequestsResults;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Allocation;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Allocation.Inference;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow.Projections;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.FormulMapping;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Inference;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Inference.InferenceComputer;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Inference.Inferrer;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.IPA;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Provider;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Allocation;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Allocation.Inference;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Allocation.Inference.Tarif;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.FormulMapping;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.FormulMapping.ContextBuilder;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Provider;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Provider.Tarif;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Provider.ThreadSafeFormuleProvider;
using Ninject.Activation;
using Ninject.Modules;
using Ninject.Parameters;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : NinjectModule
    {
        #region Projections
        /// <summary>
        /// Binds the projection workflow for product MSPE under the name built from its product
        /// code and the "Projections" suffix; the second argument is passed as null, so the name
        /// carries no variant and any lookup must also pass null there to match.
        /// </summary>
        private void LoadFluxProjectionMGPermanentAvecGRPDAvecGMGE()
        {
            Bind<IWorkflow>().To<WorkflowProjectionMGPermanentAvecGRPDAvecGMGE>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MSPE.ToString(), null, $@"Projections"));
        }

        /// <summary>
        /// Same pattern as the MSPE binding, for product MSPM; each product code gets its own named
        /// IWorkflow so the factory can resolve it by name.
        /// </summary>
        private void LoadFluxProjectionMGPermanentAvecGAVAvecGMGE()
        {
            Bind<IWorkflow>().To<WorkflowProjectionMGPermanentAvecGAVAvecGMGE>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MSPM.ToString(), null, $@"Projections"));
        }

        private void LoadFluxProjectionFiscalite()
        {
            //bindings flux Fiscalité
            Bind<IWorkflow>().To<WorkflowProjectionFiscalite>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleTemporairesBindingFiscalite);
            // The same workflow type is bound again under a second name, so temporary and
            // permanent families of the traditional platform share one projection logic. Each
            // binding gets its own singleton, so the two names resolve to separate instances, not
            // one shared object.
            Bind<IWorkflow>().To<WorkflowProjectionFiscalite>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeTraditionnelFamillePermanentesBindingFiscalite);

            // The participating-life platform uses a distinct workflow type for its permanent
            // family, so it must not be merged with the traditional bindings above.
            Bind<IWorkflow>().To<WorkflowProjectionFiscaliteParticipant>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieParticipanteFamillePermanentesBindingFiscalite);

            // workflow de T1
            Bind<IWorkflow>().To<WorkflowProjectionFiscaliteT1>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieParticipanteFamillePermanentesBindingFiscaliteT1);
        }

        /// <summary>
        /// Each binding here is keyed by a pair: the main product code and the linked option code,
        /// with both variant arguments null. The pair, not the product alone, selects the workflow.
        /// </summary>
        private void LoadFluxProjectionCouvLieeOptions()
        {
            // IS with OptTempDeces goes to the life-health workflow, while TempDeces with the same
            // option below goes to the other-health workflow: the main product decides.
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptSanteVie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.IS.ToString(), null, ProduitsDisponible.OptTempDeces.ToString(), null));

            // Several distinct product and option pairs share
            // WorkflowProjectionCouvLieeOptSanteAutres; adding a pair here is how a new
            // combination becomes projectable.
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptSanteAutres>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.IPBRI.ToString(), null, ProduitsDisponible.OptMG.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptSanteAutres>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ISC.ToString(), null, ProduitsDisponible.OptPrev.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptSanteAutres>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.CIC.ToString(), null, ProduitsDisponible.OptISC.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptSanteAutres>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.TempDeces.ToString(), null, ProduitsDisponible.OptTempDeces.ToString(), null));

            // ISC appears twice in this method, with OptPrev and with OptGIPDAutonomie; the option
            // code is what routes it to the autonomy workflow instead.
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptAutonomie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ISC.ToString(), null, ProduitsDisponible.OptGIPDAutonomie.ToString(), null));
        }

        /// <summary>
        /// All pairs below share WorkflowProjectionCouvLieeGRP. Names must stay unique: binding the
        /// same product and linked code twice would make the named lookup ambiguous.
        /// </summary>
        private void LoadFluxProjectionCouvLieeGRP()
        {
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MGP.ToString(), null, ProduitsDisponible.GMGE.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MSP.ToString(), null, ProduitsDisponible.GMGEMSP.ToString(), null));

            // MSP is paired both with GMGEMSP above and with GRPD here, so one main product can
            // resolve to this workflow through more than one linked cover.
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MSP.ToString(), null, ProduitsDisponible.GRPD.ToString(), null));

            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.EC.ToString(), null, ProduitsDisponible.GRPDEC.ToString(), null));

            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.EC.ToString(), null, ProduitsDisponible.GRPDECPlus.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PREV.ToString(), null, ProduitsDisponible.GRPDPREV.ToString(), null));

            // GRPDPER is shared by PER, PERIND and PERCOL, each needing its own binding since the
            // main product code is part of the name.
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PER.ToString(), null, ProduitsDisponible.GRPDPER.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PERIND.ToString(), null, ProduitsDisponible.GRPDPER.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ECP.ToString(), null, ProduitsDisponible.MC.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PERCOL.ToString(), null, ProduitsDisponible.GRPDPER.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MSPM.ToString(), null, ProduitsDisponible.MC.ToString(), null));
        }

        /// <summary>
        /// Products ending in CPP pair with their matching GRPCPP variant and use the dedicated CPP
        /// workflow rather than the plain GRP one.
        /// </summary>
        private void LoadWorkflowProjectionCouvLieeGRPCPP()
        {
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPCPP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MGPCPP.ToString(), null, ProduitsDisponible.GRPCPP.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPCPP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MSPCPP.ToString(), null, ProduitsDisponible.GRPCPPMSP.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPCPP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.IPBRICPP.ToString(), null, ProduitsDisponible.GRPCPPIPBRI.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPCPP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ISCPP.ToString(), null, ProduitsDisponible.GRPCPPIS.ToString(), null));
        }
        #endregion
    }
}
