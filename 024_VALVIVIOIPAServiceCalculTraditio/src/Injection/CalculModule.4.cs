using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Promotion;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessBase.FormuleProjection.ClientRegulier;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Injection;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessBase;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessBase.FormuleProjection.RegimeCourtsSejours;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.IACP;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Projection;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projection;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Projection;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Projection.FluxVieParticipantes;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : Ninject.Modules.NinjectModule
    {
        /// <summary>
        /// The three product codes share one coverage handler type. These bindings have no scope,
        /// so Ninject uses its default transient scope and builds a new CouverturePrioriteSante for
        /// each resolution, unlike the singleton workflows below.
        /// </summary>
        private void LoadElementPrioriteSante() {
            Bind<ICouverture>().To<CouverturePrioriteSante>().Named(CalculFactory.NomBindingCodeProduit("GAV", null));
            Bind<ICouverture>().To<CouverturePrioriteSante>().Named(CalculFactory.NomBindingCodeProduit("GMGE", null));
            Bind<ICouverture>().To<CouverturePrioriteSante>().Named(CalculFactory.NomBindingCodeProduit("GRPD", null));
        }

        /// <summary>
        /// Registers the summary, projection and commission workflows in one call. Each helper adds
        /// bindings under distinct names, so calling this method a second time on the same kernel
        /// would duplicate every name.
        /// </summary>
        public void LoadFluxOperationnels() 
        {
            LoadFluxSommaires();
            LoadFluxProjections();
            LoadFluxCommissions();
        }

        /// <summary>
        /// Registers one summary workflow per product family or rider combination, then the global
        /// summary workflows. Every binding is named, so consumers must request a workflow by the
        /// name CalculFactory produces.
        /// </summary>
        private void LoadFluxSommaires()
        {
            LoadFluxSommaireTemporaire();            
            LoadFluxSommaireVieEntiere();            
            LoadFluxSommaireVieParticipante();                
            LoadFluxSommaireOptions();          
            LoadFluxSommaireGarantie();            
            LoadFluxSommaireGRP();            
            LoadFluxSommaireEPI();            
            LoadFluxSommaireMGTemporaire();            
            LoadFluxWorkflowSommaireINVAccMal();       
            LoadFluxSommaireMGTemporaireAvecGRPD();            
            LoadFluxSommaireMGPermanent();           
            LoadFluxSommaireMGPermanentAvecGRPD();           
            LoadFluxSommaireMGPermanentAvecGAVSansGMGE();           
            LoadFluxSommaireMGPermanentAvecGMGE();           
            LoadFluxSommaireMGPermanentAvecGRPDAvecGMGE();            
            LoadFluxSommaireMGPermanentAvecGAVAvecGMGE();           
            LoadFluxSommaireeRegle120();

             // Global
            Bind<IWorkflow>().To<WorkflowFluxGlobalSommaire>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, null, "GlobalSommaire"));            
            // The first argument is a platform value, so this binding and the next resolve
            // separately from the generic GlobalSommaire binding above, which passes null. Each of
            // the three names must stay distinct, otherwise Ninject finds several matching
            // bindings and throws on resolution.
            Bind<IWorkflow>().To<WorkflowFluxGlobalSommaireInvalidite>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, null, "GlobalSommaire"));  
            Bind<IWorkflow>().To<WorkflowFluxGlobalSommaireSoinsSante>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, null, "GlobalSommaire"));
        }

        private void LoadFluxSommaireTemporaire()
        {
            // InSingletonScope shares one instance across all resolutions of this name, including
            // concurrent calculations. The workflow must therefore keep no per-calculation state
            // in fields.
            Bind<IWorkflow>().To<WorkflowSommaireTemporaire>()
                  .InSingletonScope()
                  .Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleTemporairesBindingSommaire);
        }

        private void LoadFluxSommaireVieParticipante()
        {
            // The participating-life summary is keyed under its own platform name, separate from
            // the traditional permanent family bound in LoadFluxSommaireVieEntiere, so the two
            // never collide even though both cover permanent products.
            Bind<IWorkflow>().To<WorkflowSommaireVieParticipante>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeVieParticipanteFamillePermanentesBindingSommaire);
        }

        private void LoadFluxSommaireVieEntiere()
        {
            Bind<IWorkflow>()
                .To<WorkflowSommaireVieEntiere>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamillePermanentesBindingSommaire);
        }

        private void LoadFluxSommaireOptions()
        {
            // Every option product code maps to the same workflow type, but each gets its own
            // named binding. InSingletonScope is tracked per binding, so each code receives its
            // own instance. Adding an option means adding a binding here, and registering the same
            // code twice makes resolution by that name ambiguous.
            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GAV.ToString(), null, "Sommaire"));
            
            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GMGE.ToString(), null, "Sommaire"));
            
            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GRPD.ToString(), null, "Sommaire"));
            
            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GPROG.ToString(), null, "Sommaire"));
            
            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GBARK.ToString(), null, "Sommaire"));
            
            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GSENIOR.ToString(), null, "Sommaire"));
            
            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GTI.ToString(), null, "Sommaire"));
            
            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GVGI.ToString(), null, "Sommaire"));
            
            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GIME.ToString(), null, "Sommaire"));

            // Casting a raw number to ProduitsDisponible makes ToString return the member name
            // when the value is defined in the enum, or the digits themselves (for example "171")
            // when it is not. The binding name therefore depends on the enum definition, so the
            // lookup side must build its key the same way or the resolution will miss.
            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)171).ToString(), null, "Sommaire"));

            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)172).ToString(), null, "Sommaire"));

            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)173).ToString(), null, "Sommaire"));

            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)174).ToString(), null, "Sommaire"));

            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)175).ToString(), null, "Sommaire"));

            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)176).ToString(), null, "Sommaire"));

            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)177).ToString(), null, "Sommaire"));

            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)178).ToString(), null, "Sommaire"));

            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)183).ToString(), null, "Sommaire"));

            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)184).ToString(), null, "Sommaire"));

            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)185).ToString(), null, "Sommaire"));

            Bind<IWorkflow>()
                .To<WorkflowSommaireOptionSanteAutresAvenants>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)186).ToString(), null, "Sommaire"));
        }
    }
}
