using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections;
using System.Collections.Concurrent;
using Ninject;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : Ninject.Modules.NinjectModule
    {
        #region Bindings liées vie

        private void LoadSortieLieeVie20OA()
        {
            // This maps output columns for the pair Prod23 with Prod120. The key is built from
            // both codes, so a lookup must pass the same two codes in the same argument positions
            // to find it.
            Bind<ICorrespondanceColonnes>()
                .To<SortieLieeVie20OA>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.Prod23.ToString(), null, ProduitsDisponible.Prod120.ToString(), null));
        }
        #endregion

        #region Bindings projections
        /// <summary>
        /// Registers every projection and tax workflow. Each binding is a singleton, so a workflow
        /// instance is shared by all calculations that resolve the same name and must not keep
        /// per-contract state between calls.
        /// </summary>
        private void LoadFluxProjections()
        {

            // This is the entry workflow resolved by its fixed name rather than by a product or
            // family key.
            Bind<IWorkflow>()
                .To<WorkflowFluxGlobale>()
                .InSingletonScope().Named(CalculFactory.NomBindingTraditionnelBindingGlobale);

            // The tax workflow for family 1037400001 uses the "FiscaliteGlobal" suffix; family
            // 1037400003 binds its own tax workflow under the same suffix, so the family number
            // alone separates them.
            Bind<IWorkflow>()
                .To<WorkflowFiscaliteGlobalTRAD>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, null, "FiscaliteGlobal"));

            // Registration order does not matter for lookup, since every binding is resolved by
            // its name. Names must stay unique per interface, because two IWorkflow bindings with
            // the same name make a named resolve ambiguous and fail.
            LoadFluxProjectionTemporaire();
            LoadFluxProjectionT100();
            LoadFluxProjectionVieEntiere();
            LoadFluxProjectionOpions();
            LoadFluxProjectionGRP();
            LoadFluxProjectionMMA();
            LoadFluxProjectionAC();
            LoadFluxProjectionMU();
            LoadFluxProjectionFR();
            LoadFluxProjectionFRE();
            LoadFluxProjectionGA();
            LoadFluxProjectionGAE();
            LoadFluxProjectionAE();
            LoadFluxProjectionEPI();
            LoadFluxProjectionEPICPP();
            LoadFluxProjectionRMC();
            LoadFluxProjectionVieParticipantTemporaire();
            LoadFluxProjectionMGTemporaire();
            LoadFluxProjectionMGTemporaireAvecGRPD();
            LoadFluxProjectionMGPermanent();
            LoadFluxProjectionMGPermanentAvecGRPD();
            LoadFluxProjectionMGPermanentAvecGAVSansGMGE();
            LoadFluxProjectionMGPermanentAvecGMGE();
            LoadFluxProjectionMGPermanentAvecGRPDAvecGMGE();
            LoadFluxProjectionMGPermanentAvecGAVAvecGMGE();
            LoadFluxProjectionMGCPP();
            LoadFluxProjectionFiscalite();
            LoadFluxProjectionCouvLieeOptions();
            LoadFluxProjectionCouvLieeGRP();
            LoadWorkflowProjectionCouvLieeGRPCPP();
            LoadFluxProjectionCouvLieeGRPAvecGRPD();
        }
        #endregion

        #region Bindings projections Temporaire Vie Des Participants
        /// <summary>
        /// Binds the scenario workflows of family 1037400003. The permanent-family projection uses
        /// its own fixed name, while each scenario shares the family number with a distinct suffix.
        /// </summary>
        private void LoadFluxProjectionVieParticipantTemporaire()
        {
            Bind<IWorkflow>()
                .To<WorkflowProjectionVieParticipante>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieParticipanteFamillePermanentesBindingProjections);

            // Every workflow of family 1037400003 is keyed by the same family number with a null
            // second argument, so only the last argument tells them apart.
            Bind<IWorkflow>()
                .To<WorkflowGlobalScenarioPAR>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "GlobaleScenario"));

            Bind<IWorkflow>()
                .To<WorkflowProjectionScenarioPAREclipseDePrimes>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "EclipseDePrime"));

            // The scenario keys "2", "3", "4", "5" and "32" are passed as strings, so the key a
            // caller builds must use the same digits as text for the lookup to match.
            Bind<IWorkflow>()
                .To<WorkflowProjectionScenarioPARRemiseArgent>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "2"));

            Bind<IWorkflow>()
                .To<WorkflowProjectionScenarioPARBAL>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "3"));

            Bind<IWorkflow>()
                .To<WorkflowProjectionScenarioPARReductionPrimes>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "4"));

            Bind<IWorkflow>()
                .To<WorkflowProjectionScenarioPARDepot>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "5"));

            Bind<IWorkflow>()
                .To<WorkflowProjectionScenarioPARSupplement>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "32"));

            Bind<IWorkflow>()
                .To<WorkflowFiscaliteGlobalPAR>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "FiscaliteGlobal"));
        }
        #endregion
        #region Binding Mg Temporaire

        private void LoadFluxProjectionMGTemporaire()
        {
            // The same workflow type is bound once per product code. Ninject keeps a singleton per
            // binding, so each product gets its own shared instance of this class, not one
            // instance shared by all five.
            Bind<IWorkflow>()
                .To<WorkflowProjectionMGTemporaire>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod7.ToString(), null, "Projections"));

            Bind<IWorkflow>()
                .To<WorkflowProjectionMGTemporaire>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod8.ToString(), null, "Projections"));

            Bind<IWorkflow>()
                .To<WorkflowProjectionMGTemporaire>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod9.ToString(), null, "Projections"));

            Bind<IWorkflow>()
                .To<WorkflowProjectionMGTemporaire>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod10.ToString(), null, "Projections"));

            Bind<IWorkflow>()
                .To<WorkflowProjectionMGTemporaire>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod39.ToString(), null, "Projections"));

        }

        private void LoadFluxProjectionMGTemporaireAvecGRPD()
        {
            // Products bound here must not also appear in the plain temporary binding, or two
            // workflows would compete for the same "Projections" key.
            Bind<IWorkflow>()
                .To<WorkflowProjectionMGTemporaireAvecGRPD>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod11.ToString(), null, "Projections"));
            Bind<IWorkflow>()
                .To<WorkflowProjectionMGTemporaireAvecGRPD>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod12.ToString(), null, "Projections"));
            Bind<IWorkflow>()
                .To<WorkflowProjectionMGTemporaireAvecGRPD>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod13.ToString(), null, "Projections"));
            Bind<IWorkflow>()
                .To<WorkflowProjectionMGTemporaireAvecGRPD>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod14.ToString(), null, "Projections"));
            Bind<IWorkflow>()
                .To<WorkflowProjectionMGTemporaireAvecGRPD>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod44.ToString(), null, "Projections"));
        }

        private void LoadFluxProjectionMGPermanent()
        {
            // Product codes for permanent variants are kept apart from the temporary ones; adding
            // a code here that is already bound elsewhere under "Projections" breaks its lookup.
            Bind<IWorkflow>()
                .To<WorkflowProjectionMGPermanent>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod40.ToString(), null, "Projections"));

            Bind<IWorkflow>()
                .To<WorkflowProjectionMGPermanent>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod41.ToString(), null, "Projections"));

            Bind<IWorkflow>()
                .To<WorkflowProjectionMGPermanent>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod42.ToString(), null, "Projections"));
        }

        private void LoadFluxProjectionMGPermanentAvecGRPD()
        {
            Bind<IWorkflow>()
                .To<WorkflowProjectionMGPermanentAvecGRPD>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod45.ToString(), null, "Projections"));
            Bind<IWorkflow>()
                .To<WorkflowProjectionMGPermanentAvecGRPD>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod46.ToString(), null, "Projections"));
            Bind<IWorkflow>()
                .To<WorkflowProjectionMGPermanentAvecGRPD>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod47.ToString(), null, "Projections"));
        }

        private void LoadFluxProjectionMGPermanentAvecGAVSansGMGE()
        {
            // Only Prod48 uses this variant, so a new product of the same kind needs its own
            // binding line added here.
            Bind<IWorkflow>()
                .To<WorkflowProjectionMGPermanentAvecGAVSansGMGE>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod48.ToString(), null, "Projections"));

        }

        private void LoadFluxProjectionMGPermanentAvecGMGE()
        {
            Bind<IWorkflow>()
                .To<WorkflowProjectionMGPermanentAvecGMGE>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Prod43.ToString(), null, "Projections"));
        }
        #endregion
    }
}
