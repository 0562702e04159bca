using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections;
using Ninject.Modules;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : NinjectModule
    {
        /// <summary>
        /// Binds one singleton WorkflowProjectionGRP per product code, each under its own name, so
        /// a projection request for any of these products resolves through the same family workflow
        /// class.
        /// </summary>
        private void LoadFluxProjectionGRP()
        {
            // Each name comes from CalculFactory.NomBindingCodeProduit with the product code, null
            // and "Projections"; lookups must build the name with the same arguments, or the named
            // binding is not found.
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_GN.ToString(), null, "Projections"));
            // InSingletonScope applies per binding, so each product name gets its own instance,
            // not one instance shared by the whole family; the workflow must therefore hold no
            // per-request state between calls.
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_AV.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_CL.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_CV.ToString(), null, "Projections"));
            // The enum member name from ToString() is part of the binding name, so renaming a
            // ProduitsDisponible member changes the key that callers must look up.
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_DP.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_GC.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_IP.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_IQ.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MP.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MR.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_PE.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_RC.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_SA.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_TG.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_VE.ToString(), null, "Projections"));
        }

        /// <summary>
        /// Products with the _MMA suffix go to WorkflowProjectionMMA. Adding a product to this
        /// family takes a new line here, and its code must not also be bound in another family
        /// under the same name, or the named resolution becomes ambiguous.
        /// </summary>
        private void LoadFluxProjectionMMA()
        {
            Bind<IWorkflow>().To<WorkflowProjectionMMA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_CV_MMA.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionMMA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_CA_MMA.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionMMA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_IP_MMA.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionMMA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MR_MMA.ToString(), null, "Projections"));
        }

        /// <summary>
        /// Products with the _AC suffix go to WorkflowProjectionAC and follow the same naming rule
        /// as the other families.
        /// </summary>
        private void LoadFluxProjectionAC()
        {
            Bind<IWorkflow>().To<WorkflowProjectionAC>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MR_AC.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionAC>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MP_AC.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionAC>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_IP_AC.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionAC>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_IQ_AC.ToString(), null, "Projections"));
        }

        /// <summary>
        /// Products with the _MU suffix go to WorkflowProjectionMU.
        /// </summary>
        private void LoadFluxProjectionMU()
        {
            Bind<IWorkflow>().To<WorkflowProjectionMU>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_CV_MU.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionMU>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_RC_MU.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionMU>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_IP_MU.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionMU>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MR_MU.ToString(), null, "Projections"));
        }

        /// <summary>
        /// The FR family binds to WorkflowProjectionFracture; the method name keeps the FR suffix,
        /// not the class name.
        /// </summary>
        private void LoadFluxProjectionFR()
        {
            Bind<IWorkflow>().To<WorkflowProjectionFracture>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_FG_FR.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionFracture>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MR_FR.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionFracture>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_IP_FR.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionFracture>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MP_FR.ToString(), null, "Projections"));
        }

        /// <summary>
        /// The FRE family has a single product, PI_TC_FRE, bound to WorkflowProjectionFRE.
        /// </summary>
        private void LoadFluxProjectionFRE()
        {
            Bind<IWorkflow>().To<WorkflowProjectionFRE>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_TC_FRE.ToString(), null, "Projections"));
        }
    }
}
