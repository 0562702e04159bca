using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Commission;
using Ninject.Modules;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : NinjectModule
    {
        #region Flux de commission

        /// <summary>
        /// Registers the EPI commission workflow under product-code names. A workflow is found only
        /// if the lookup builds the same name through NomBindingCodeProduit with the same
        /// commission argument.
        /// </summary>
        private void LoadFluxCommissionEPI()
        {
            //Bind a réaliser pour tous les produits retournant WorkflowCommissionEPI
            Bind<IWorkflow>()
                .To<WorkflowCommissionEPI>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_INVESTISSEUR.ToString(), commission: "Commission"));

            Bind<IWorkflow>()
               .To<WorkflowCommissionEPI>()
               .InSingletonScope()
               .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_PROF_LIBERALE.ToString(), commission: "Commission"));
        }

        /// <summary>
        /// Registers the temporary MGINV commission workflow under two kinds of key: platform plus
        /// protection family, and product code. A request must use the matching naming helper to be
        /// found.
        /// </summary>
        private void LoadFluxCommissionMGTemporaire()
        {
            //Bind a réaliser pour tous les produits retournant WorkflowCommissionMGINVTemporaire
            Bind<IWorkflow>()
                .To<WorkflowCommissionMGINVTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeFamille((int)GarantiesComplementaires.MGData, FamilleProtection.TemporaireInvalidité, commission: "Commission"));

            Bind<IWorkflow>()
                .To<WorkflowCommissionMGINVTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeFamille((int)GarantiesComplementaires.MGINV, FamilleProtection.TemporaireInvaliditéMGINVModulé, commission: "Commission"));

            // The same platform is used with several families, so each family needs its own
            // binding. A family with no binding of its own fails to resolve rather than falling
            // back to another family.
            Bind<IWorkflow>()
                .To<WorkflowCommissionMGINVTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeFamille((int)GarantiesComplementaires.MGINV, FamilleProtection.TemporaireInvaliditéMGINVConstant, commission: "Commission"));

            Bind<IWorkflow>()
               .To<WorkflowCommissionMGINVTemporaire>()
               .InSingletonScope()
               .Named(CalculFactory.NomBindingPlateformeFamille((int)GarantiesComplementaires.MGINV, FamilleProtection.TemporaireInvaliditéMGINVConstantDecrochable, commission: "Commission"));

            Bind<IWorkflow>()
                .To<WorkflowCommissionMGINVTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_PROTECTION.ToString(), commission: "Commission"));

            Bind<IWorkflow>()
                .To<WorkflowCommissionMGINVTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_PROFESSIONS_LIBERALES.ToString(), commission: "Commission"));

        }

        /// <summary>
        /// Only the MGData platform is registered for the lifetime families here. A request for
        /// these families on another platform resolves nothing from this method.
        /// </summary>
        private void LoadFluxCommissionMGPermanent()
        {
            //Bind a réaliser pour tous les produits retournant WorkflowCommissionMGPermanent
            Bind<IWorkflow>()
                .To<WorkflowCommissionMGPermanent>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeFamille((int)GarantiesComplementaires.MGData, FamilleProtection.ViagereInvalidité, commission: "Commission"));

            Bind<IWorkflow>()
               .To<WorkflowCommissionMGPermanent>()
               .InSingletonScope()
               .Named(CalculFactory.NomBindingPlateformeFamille((int)GarantiesComplementaires.MGData, FamilleProtection.ViagereInvaliditéSansDID, commission: "Commission"));
        }

        #endregion

        #region Sortie

        /// <summary>
        /// Each InSingletonScope applies per binding in Ninject, so a class bound under several
        /// names gets one instance per name, not one shared instance. Any state a mapping keeps is
        /// therefore not shared between product codes.
        /// </summary>
        private void LoadSortieVieTemporaire()
        {
            // Family-level name with no product code. It sits beside the product-code names below
            // without clashing, as long as the two naming schemes never produce the same string.
            Bind<ICorrespondanceColonnes>().To<SortieVieTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleTemporaires);

            // Output mappings pass no commission argument. Their names may then match a commission
            // name for the same product, and this stays unambiguous only because the service type
            // differs (ICorrespondanceColonnes versus IWorkflow).
            Bind<ICorrespondanceColonnes>().To<SortieVieTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_AVENIR.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieVieTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_IMMOBILIER.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieVieTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_PATRIMOINE.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieVieTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_TRANSMISSION.ToString()));
        }

        /// <summary>
        /// A single family-level binding for the participating-life platform. No product-code names
        /// are registered for this mapping.
        /// </summary>
        private void LoadSortieParticipant()
        {
            Bind<ICorrespondanceColonnes>().To<SortieParticipant>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeVieParticipanteFamillePermanentes);
        }

        private void LoadSortieViePermanent()
        {
            Bind<ICorrespondanceColonnes>().To<SortieViePermanent>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamillePermanentes);
        }

        /// <summary>
        /// Adding a product to a Sortie mapping takes one more named binding. Binding the same name
        /// twice for ICorrespondanceColonnes makes a named lookup ambiguous, and Ninject then
        /// throws on activation.
        /// </summary>
        private void LoadSortieGarantieMMA()
        {
            Bind<ICorrespondanceColonnes>().To<SortieGarantieMMA>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_INDEXEL_ETUDES.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieGarantieMMA>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_EPARGNE_RETRAITE.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieGarantieMMA>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_PIERRE_PLUS.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieGarantieMMA>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_OBSEQUES.ToString()));
        }

        private void LoadSortieGarantieMU()
        {
            Bind<ICorrespondanceColonnes>().To<SortieGarantieMU>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PREVI_3_DNO.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieGarantieMU>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PREVI_3_PREMIUM.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieGarantieMU>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PREVI_3_TREND.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieGarantieMU>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PREVI_3_ESSENTIEL.ToString()));
        }

        private void LoadSortieGarantieFR()
        {
            Bind<ICorrespondanceColonnes>().To<SortieGarantieFR>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GENERATION_ENRICH_INVEST.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieGarantieFR>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GENERATION_ENRICH_OPTIMAL.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieGarantieFR>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GENERATION_ENRICH_SERENITE.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieGarantieFR>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GENERATION_ENRICH_DYNAMIQUE.ToString()));
        }

        /// <summary>
        /// E_PARGNER_ACTION is the only product bound to SortieGarantieFRE.
        /// </summary>
        private void LoadSortieGarantieFRE()
        {
            Bind<ICorrespondanceColonnes>().To<SortieGarantieFRE>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_ACTION.ToString()));
        }

        private void LoadSortieGarantieAC()
        {
            Bind<ICorrespondanceColonnes>().To<SortieGarantieAC>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PREVI_3_MOBILIS_24_DPR.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieGarantieAC>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PREVI_3_MOBILIS_24_DS.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieGarantieAC>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PREVI_3_MOBILIS_24_DUO.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieGarantieAC>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PREVI_3_MOBILIS_24_SOLO.ToString()));
        }

        #endregion
    }
}
