using VALVIVIO.IPA.Service.Calcul.Interfaces;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Affaire;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Commission;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.CalculFormules.Affaire;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.CalculFormules.Commission;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.RepositoryImplementations;

using Ninject.Modules;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : NinjectModule
    {
        /// <summary>
        /// Registers the health-care commission workflow under one binding name per eligible
        /// product, plus one for the protection family. Each registration here is a separate
        /// Ninject binding, so each has its own singleton instance. Lookups succeed only for names
        /// built the same way as here. A product left out of this list gets no commission workflow
        /// by this route.
        /// </summary>
        private void LoadFluxCommissionGarantie()
        {
            // The name is built from the enum member's ToString text, a null middle argument and
            // the suffix "Commission". Renaming an enum member therefore changes the binding name,
            // and every caller that builds the name for that product must match it. The workflow
            // is a singleton, so it is shared by every resolution under this name. Any state it
            // holds is visible across calculations.
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSante2Mois.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteSr35.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteSr50.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteSr65.ToString(), null, "Commission"));
            // This is an integer cast to the enum rather than a named member. ToString returns the
            // member name when one is defined for this value, and the digits otherwise. The
            // binding name follows whichever text results, so adding or renaming a member for this
            // value changes the name that callers must use.
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)135).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteSTE35.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteSTE50.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteSTE65.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteTr40.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteTr50.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteTr65.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteTr85.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteTri40.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteTri50.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteTri65.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteTri85.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteSq30.ToString(), null, "Commission"));
            // The same cast rule applies to every numeric entry from here on. Each one's binding
            // name depends on whether the enum defines a member for that value at the time of
            // compilation.
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)144).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)145).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)140).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)141).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)142).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)143).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)149).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)150).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)151).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)152).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)153).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)154).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)155).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)156).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)157).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)158).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)159).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)160).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)161).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)162).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)163).ToString(), null, "Commission"));
            // The numbers jump from 163 to 168, so values in between get no commission binding
            // from this method. Adding a product in that range needs its own line here.
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)168).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)169).ToString(), null, "Commission"));
            // These age-band members go through the same name builder as the products above. If a
            // product enum member and an age band ever produced the same ToString text, the two
            // bindings would share a name. Resolving by that name would then match more than one
            // binding, which Ninject reports as ambiguous.
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MoinsDe60Ans.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.De60a70Ans.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.De70a90Ans.ToString(), null, "Commission"));
            // The family binding that follows uses NomBindingPlateformeFamille with a fixed
            // numeric identifier instead of a product code. It is found by family rather than by
            // product, and it resolves to the same workflow type under a separate binding and
            // singleton.
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PlusDe90Ans.ToString(), null, "Commission"));

            // Famille
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope().
               Named(Infrastructure.CalculFactory.NomBindingPlateformeFamille(1037400005, null, "Commission"));


        }
    }
}
