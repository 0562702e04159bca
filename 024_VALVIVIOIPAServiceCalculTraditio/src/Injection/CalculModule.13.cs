using Ninject.Modules;


using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;

using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.RMC;

using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;

using VALVIVIO.IPA.Service.Calcul.Infrastructure;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection {
    public partial class CalculModule : NinjectModule {

        #region Methodes privees de chargement des bindings

        /// <summary>
        /// Charge les bindings du flux de projections GA.
        /// </summary>
        private void LoadFluxProjectionGA() {
            // All four products share the single workflow type; each Named call needs a distinct
            // name, because two bindings of IWorkflow with the same name would make a named
            // resolve ambiguous.
            this.Bind<IWorkflow>().To<WorkflowProjectionGA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierEldoradoGA.ToString(), null, "Projections"));
            this.Bind<IWorkflow>().To<WorkflowProjectionGA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierIndepmni.ToString(), null, "Projections"));
            this.Bind<IWorkflow>().To<WorkflowProjectionGA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierECC.ToString(), null, "Projections"));
            this.Bind<IWorkflow>().To<WorkflowProjectionGA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierMutlimarche.ToString(), null, "Projections"));
        }

        /// <summary>
        /// Charge les bindings du flux de projections GAE.
        /// </summary>
        private void LoadFluxProjectionGAE() {
            // The name is built from ProduitsDisponible.Sante.ToString(), so renaming that enum
            // member changes the binding name as well as every name a caller builds from it.
            this.Bind<IWorkflow>().To<WorkflowProjectionGAE>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Sante.ToString(), null, "Projections"));
        }

        /// <summary>
        /// Charge les bindings du flux de projections AE.
        /// </summary>
        private void LoadFluxProjectionAE() {
            this.Bind<IWorkflow>().To<WorkflowProjectionAE>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Emprunteur.ToString(), null, "Projections"));
        }

        /// <summary>
        /// Charge les bindings du flux de projections EPI.
        /// </summary>
        private void LoadFluxProjectionEPI() {
            this.Bind<IWorkflow>().To<WorkflowProjectionEPI>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionOuPrevoyance.ToString(), null, "Projections"));
            this.Bind<IWorkflow>().To<WorkflowProjectionEPI>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Harmonie.ToString(), null, "Projections"));
        }

        /// <summary>
        /// Charge les bindings du flux de projections EPICPP.
        /// </summary>
        private void LoadFluxProjectionEPICPP() {
            // The "_1" suffix gives these products a second binding name next to their plain
            // "Projections" binding from LoadFluxProjectionEPI, so a resolve with the suffixed
            // name reaches WorkflowProjectionEPICPP instead of WorkflowProjectionEPI.
            this.Bind<IWorkflow>().To<WorkflowProjectionEPICPP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionOuPrevoyance.ToString(), null, "Projections" + "_1"));
            this.Bind<IWorkflow>().To<WorkflowProjectionEPICPP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Harmonie.ToString(), null, "Projections" + "_1"));
        }

        /// <summary>
        /// Charge les bindings du flux de projections MGCPP
        /// </summary>
        private void LoadFluxProjectionMGCPP() {
            // Keyed by platform and family, not by product code, so this workflow is reached only
            // through a NomBindingPlateformeFamille name with the same platform number,
            // PEVCPP_Deces and "Projections".
            this.Bind<IWorkflow>().To<WorkflowProjectionMGCPP>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.PEVCPP_Deces, "Projections"));
        }

        /// <summary>
        /// Charge les bindings du flux de taux pour les calculs RMC 
        /// Attention la règle de surcharge est la suivante : On répertorie les cas Potentiel et 1 (Oui) car tout le reste va tomber en 0 (Non) 
        /// </summary>
        private void LoadFluxProjectionRMC() {
            // Only the "_1" cases are registered here; any product, platform or family without a
            // "_1" binding is expected to fall back to its "_0" binding, so the RMCPotentiel1 set
            // must list exactly the cases that answer Oui.
            this.LoadFluxProjectionRMCPotentiel1();
            this.LoadFluxProjectionRMCPotentiel0();
        }

        /// <summary>
        /// Charge les bindings du flux de calcul RMC à 1
        /// </summary>
        private void LoadFluxProjectionRMCPotentiel1() {
            // Every binding in this method uses the "RMCPotentiel_1" kind, so a name is only
            // matched when the caller builds it with that exact kind string and the same product
            // code.
            this.Bind<IWorkflowRMC>().To<WorkflowRMCTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierEldorado.ToString(), null, "RMCPotentiel" + "_1"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Panierindepem.ToString(), null, "RMCPotentiel" + "_1"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierEco.ToString(), null, "RMCPotentiel" + "_1"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierMednmni0.ToString(), null, "RMCPotentiel" + "_1"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierMednmni600.ToString(), null, "RMCPotentiel" + "_1"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierMultiMarche0.ToString(), null, "RMCPotentiel" + "_1"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierMultiMarche450.ToString(), null, "RMCPotentiel" + "_1"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierMultiEquilibre1000.ToString(), null, "RMCPotentiel" + "_1"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierMultiEquilibre500.ToString(), null, "RMCPotentiel" + "_1"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierMultiEquilibre700.ToString(), null, "RMCPotentiel" + "_1"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Plancompetence.ToString(), null, "RMCPotentiel" + "_1"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PlancompetenceComplement.ToString(), null, "RMCPotentiel" + "_1"));
            // The health workflow is keyed by platform alone, with a null family, so it only
            // matches a name built by NomBindingPlateformeFamille with the same platform number
            // and a null family.
            this.Bind<IWorkflowRMC>().To<WorkflowRMCSante>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, null, "RMCPotentiel" + "_1"));
        }


        /// <summary>
        /// Charge les bindings du flux de calcul RMC à 0
        /// </summary>
        private void LoadFluxProjectionRMCPotentiel0() {
            // Registers every "_0" binding, i.e. the Non answers that every case not registered
            // under "_1" ends up resolving to.
            this.LoadFluxProjectionRMCPotentielAutre();
            this.LoadFluxProjectionRMCAutreNonApplicable();
            this.LoadFluxProjectionRMCPotentielEPI();
        }

        /// <summary>
        /// Compléments spécifiques sur Potentiel 0
        /// </summary>
        private void LoadFluxProjectionRMCPotentielAutre() {
            // Each family on this platform is registered under "_0" to WorkflowRMCAutres; a family
            // missing from this list has no "RMCPotentiel_0" binding on this platform.
            this.Bind<IWorkflowRMC>().To<WorkflowRMCAutres>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.PEVCPP, "RMCPotentiel" + "_0"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCAutres>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.MGCPP, "RMCPotentiel" + "_0"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCAutres>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001,FamilleProtection.MGCPPTI, "RMCPotentiel" + "_0"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCAutres>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001,FamilleProtection.RP, "RMCPotentiel" + "_0"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCAutres>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001,FamilleProtection.Epargne, "RMCPotentiel" + "_0"));
        }

        private void LoadFluxProjectionRMCPotentielEPI() {
            // ProtectionOuPrevoyance and Harmonie are also bound under "Projections" and
            // "Projections_1" with IWorkflow; this binding is on IWorkflowRMC, so it shares no
            // service type with those.
            this.Bind<IWorkflowRMC>().To<WorkflowRMCEPI>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionOuPrevoyance.ToString(), null, "RMCPotentiel" + "_0"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCEPI>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Harmonie.ToString(), null, "RMCPotentiel" + "_0"));
        }

        #endregion


    }
}
