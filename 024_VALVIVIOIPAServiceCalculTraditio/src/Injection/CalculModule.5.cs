using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire;
using Ninject.Modules;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : NinjectModule
    {
        /// <summary>
        /// Binds one shared WorkflowSommaireGarantie per product code under a name built from that
        /// code and the "Sommaire" step. A product missing from this list has no named binding, so
        /// asking the kernel for its summary workflow fails at resolution time rather than falling
        /// back to another product.
        /// </summary>
        private void LoadFluxSommaireGarantie()
        {
            // The second argument to NomBindingCodeProduit is null on every line here, so each
            // name depends only on the product code and the step. Any lookup must build its name
            // with the same null argument, or it will not match these bindings.
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PERE_DOCTEUR_RENOUVELABLE.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PERE_DOCTEUR_RENOUVELABLE_PLUS.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCIDENTEL_STANDARD.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MEDICAL_STANDARD.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MEDICAL_PLUS.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MULTICOUVERTURE_PLAN_A.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MULTICOUVERTURE_PLAN_B.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MULTICOUVERTURE_PLAN_C.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MULTICOUVERTURE_COUPLE_PLAN_A.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MULTICOUVERTURE_COUPLE_PLAN_B.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MULTICOUVERTURE_COUPLE_PLAN_C.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MULTICOUVERTURE_MONOPARENTAL_PLAN_A.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MULTICOUVERTURE_MONOPARENTAL_PLAN_B.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MULTICOUVERTURE_MONOPARENTAL_PLAN_C.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.SECURITE_FINANCIERE_MONOPARENTAL_PLAN_A.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.SECURITE_FINANCIERE_MONOPARENTAL_PLAN_B.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.SECURITE_FINANCIERE_MONOPARENTAL_PLAN_C.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.SECURITE_FINANCIERE_COUPLE_PLAN_A.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.SECURITE_FINANCIERE_COUPLE_PLAN_B.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.SECURITE_FINANCIERE_COUPLE_PLAN_C.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.EPARGNE_SANTE_INDIVIDUEL_PLUS.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.EPARGNE_SANTE_INDIVIDUEL_STANDARD.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.EPARGNE_SANTE_COUPLE_PLUS.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.EPARGNE_SANTE_COUPLE_STANDARD.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.EPARGNE_SANTE_MONOPARENTAL_PLUS.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.EPARGNE_SANTE_MONOPARENTAL_STANDARD.ToString(), null, "Sommaire"));
            // The REVENU_IMPUTABLE variants are separate enum members, so each needs its own line
            // even though they share the same workflow type as their base product.
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.FAMILLE_PROTEGEE_PLUS.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.FAMILLE_PROTEGEE_STANDARD.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.FAMILLE_PROTEGEE_PLUS_REVENU_IMPUTABLE.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.FAMILLE_PROTEGEE_STANDARD_REVENU_IMPUTABLE.ToString(), null, "Sommaire"));
        }
    }

}
