namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    using VALVIVIO.IPA.Service.Calcul.Infrastructure;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
    using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow;
    using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Commission;
    using Ninject.Modules;

    /// <summary>
    /// Injecteur NInject de la couche métier Calcul
    /// </summary>
    public partial class CalculModule : NinjectModule
    {
        /// <summary>
        /// Formule de détermination du mode de calcul pour projection RMCPotentiel
        /// </summary>
        private void LoadFluxProjectionRMCAutreNonApplicable()
        {
            // Binds the null workflow as the RMCPotentiel projection for Temporaire, so a lookup
            // by that name still resolves for a product where the projection does not apply. The
            // name joins the product enum text, a null second part and "RMCPotentiel_0"; the same
            // null and "_0" suffix must be used at lookup time or Ninject will find no binding.
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflowRMC>().To<WorkflowNull>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Temporaire.ToString(), null, string.Format("{0}_0", "RMCPotentiel")));
            // Same null projection for VieParticipante; each product needs its own named binding,
            // since the product name is part of the key.
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflowRMC>().To<WorkflowNull>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VieParticipante.ToString(), null, string.Format("{0}_0", "RMCPotentiel")));
            // Same null projection for VieEntiere. Adding a product without this line leaves its
            // RMCPotentiel lookup unresolved.
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflowRMC>().To<WorkflowNull>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VieEntiere.ToString(), null, string.Format("{0}_0", "RMCPotentiel")));
        }

        /// <summary>
        /// Configure le ratio de commission
        /// </summary>
        private void LoadFluxCommissions()
        {
            // Each call below adds named IWorkflow bindings. Two bindings with the same name for
            // the same interface make a named Get ambiguous in Ninject, so every name across these
            // methods must stay distinct.
            this.LoadFluxCommissionTemporaire();
            this.LoadFluxCommissionVieParticipante();
            this.LoadFluxCommissionVieEntiere();
            this.LoadFluxCommissionOptions();
            this.LoadFluxCommissionGarantie();
            this.LoadFluxCommissionEPI();
            this.LoadFluxCommissionMGTemporaire();
            this.LoadFluxCommissionMGPermanent();
        }

        /// <summary>
        /// Configure le ratio de commission Temporaire
        /// </summary>
        private void LoadFluxCommissionTemporaire()
        {
            // Temporaire commission is keyed by a fixed name from CalculFactory, not by
            // NomBindingCodeProduit. Callers must resolve it with that same name.
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionTemporaire>().InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleTemporairesBindingCommission);
        }

        /// <summary>
        /// Configure le ratio de commission Vie Participante
        /// </summary>
        private void LoadFluxCommissionVieParticipante()
        {
            // Vie Participante commission uses its own fixed CalculFactory name, separate from the
            // one bound for Temporaire.
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionVieParticipante>().InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeVieParticipanteFamilleTemporairesBindingCommission);
        }

        /// <summary>
        /// Configure le ratio de commission Vie Entière
        /// </summary>
        private void LoadFluxCommissionVieEntiere()
        {
            // Vie Entière commission is bound under the CalculFactory name for the permanent
            // family.
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionVieEntiere>().InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamillePermanentesBindingCommission);
        }

        /// <summary>
        /// Configure le ratio de commission des options santé ou autonomie
        /// </summary>
        private void LoadFluxCommissionOptions()
        {
            // Every health option product below shares
            // WorkflowCommissionOptionSanteAutresAvenants. Each binding is its own singleton, so
            // each product name gets a separate instance rather than one shared object. The key is
            // the product enum text, null and "Commission". Renaming an enum member changes its
            // key.
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSante.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstanteCns.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstantePhc.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstanteDep.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstanteCag.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstantePbi.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstantePbd.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstanteAvp.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstanteApr.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstantePbe.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstanteApe.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstanteAps.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstanteCsr.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstanteAvoir.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstanteCap.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstantePav.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstantePaa.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstantePah.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstantePsh.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstantePoi.ToString(), null, "Commission"));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionSanteAutresAvenants>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionSanteConstanteAmv.ToString(), null, "Commission"));
            // Only the autonomy option uses a different workflow,
            // WorkflowCommissionOptionAutonomie. It still uses the same "Commission" suffix, so it
            // is resolved the same way as the health options.
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionAutonomie>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionAutonomie.ToString(), null, "Commission"));
        }
    }
}
