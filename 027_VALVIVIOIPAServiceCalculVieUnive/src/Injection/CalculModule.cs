/*
 * Registers the universal-life calculation components in a Ninject kernel. Each component is bound
 * to its interface under a string name that CalculFactory builds from the platform, a product
 * family or a product code, sometimes with a suffix such as "Projections". Load calls private
 * helpers that only add bindings and resolve nothing, so callers later choose an implementation by
 * asking the kernel for an interface together with one of these names. Bindings marked
 * InSingletonScope give one shared instance per kernel, while the others create a new instance on
 * each resolution.
 */
using Ninject;
using Ninject.Modules;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow.Projections;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessComponent.Taux;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
// The coverages are bound under the interface 018's servers resolve (the universal-life one extends it).
using ICouvertures = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Injection
{
    /// <summary>
    /// Ninject module whose Load runs when the module is loaded into a kernel; it keeps no state
    /// apart from the constant below.
    /// </summary>
    public class CalculModule : NinjectModule
    {
        /// <summary>
        /// Family identifier passed as the first argument of NomBindingPlateformeFamille; the
        /// standard assured-extractor name and both family-based global-flow names use it, which
        /// keeps them tied to the same family.
        /// </summary>
        private const int StandardPrincipalFamille = 1037400002;

        #region Implementation of NinjectModule

        /// <summary>
        /// Loads the module into the kernel.
        /// </summary>
        public override void Load()
        {
            // Transient binding: each resolution under the universal-life platform name builds a
            // new Couvertures.
            Bind<ICouvertures>().To<Couvertures>().Named(CalculFactory.NomBindingPlateformeVieUniverselle);
            // The helpers only register bindings, so their call order does not change what a name
            // resolves to; binding the same interface twice under one name would instead leave
            // that name ambiguous when it is resolved.
            LoadAssembleurEntree();
            LoadAssembleurSortie();
            LoadCouvertureElementVariation();
            LoadFluxOperationnels();
            LoadTypeTauxDePrime();
            LoadLectureTauxCommission();
            LoadTypeTraitementSurprime();
            LoadLectureTauxQX();
            LoadColonneProjectionsParCouverture();
        }

        #endregion

        #region méthodes privées

        #region Assembleurs

        private void LoadAssembleurEntree()
        {
            // The three extractors are singletons, so one instance serves every extraction from
            // this kernel and any field they keep is shared between calculations.
            Bind<IExtracteurPolicy>().To<ExtracteurPolicy>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselle);
            Bind<IExtracteur>().To<Extracteur>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselle);
            Bind<IExtracteurCouverture>().To<ExtracteurCouverture>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselle);

            LoadExtracteurAssuree();
        }

        private void LoadAssembleurSortie()
        {
            // Output assemblers are transient, so each reply gets its own Reply, AsXml and
            // ReplyCommission instance.
            Bind<IReply>().To<Reply>().Named(CalculFactory.NomBindingPlateformeVieUniverselle);
            Bind<IAsXml>().To<AsXml>().Named(CalculFactory.NomBindingPlateformeVieUniverselle);
            Bind<IReplyCommission>().To<ReplyCommission>().Named(CalculFactory.NomBindingPlateformeVieUniverselle);
        }

        private void LoadExtracteurAssuree()
        {
            // Two extractors share IExtracteurAssure: the family name built from
            // StandardPrincipalFamille, a null second part and "1" selects the standard extractor,
            // while the plain platform name on the next line selects the age-equivalent one.
            Bind<IExtracteurAssure>().To<ExtracteurAssureStandard>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(StandardPrincipalFamille, null, "1"));
            Bind<IExtracteurAssure>().To<ExtracteurAssureAgeEquivalent>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselle);
        }

        #endregion

        #region ElementVariation

        private void LoadCouvertureElementVariation()
        {
            // Coverages are selected either by family name or by product code;
            // CouvertureVieEntiere is bound three times, so the permanent family and the VUGA and
            // VUGAE codes all resolve to it, and VUVMI gets its own variant.
            Bind<ICouverture>().To<CouvertureTemporaire>().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamilleTemporaires);
            Bind<ICouverture>().To<CouvertureVieEntiere>().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamillePermanentes);
            Bind<ICouverture>().To<CouvertureVieEntiere>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUGA.ToString(), null));
            Bind<ICouverture>().To<CouvertureVieEntiere>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUGAE.ToString(), null));
            Bind<ICouverture>().To<CouvertureGarantieSexe>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUVMI.ToString(), null));
            Bind<ICouverture>().To<CouvertureGarantie>().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamilleGarantiesComplementaires);
        }

        #endregion

        #region Flux Opérationnels

        #region Projections

        private void LoadFluxOperationnels()
        {
            // Projection, global and commission flows are all bound to IWorkflow and differ only
            // by name, so each name built here must stay unique for that interface.
            LoadFluxProjections();
            LoadFluxGlobale();
            LoadFluxCommission();
        }

        private void LoadFluxProjections()
        {
            // The third argument adds the suffix "Projections" to each product-code name, which
            // separates these IWorkflow bindings from the other flows bound to the same interface,
            // while the family bindings use their dedicated projection names.
            Bind<IWorkflow>().To<WorkflowProjectionVUTemporaire>().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamilleTemporairesBindingProjections);
            Bind<IWorkflow>().To<WorkflowProjectionVUT100>().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamillePermanentesBindingProjections);
            Bind<IWorkflow>().To<WorkflowProjectionVUMMA>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUMMA.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionVUAC>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUAC.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionVUGA>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUGA.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionVUGAE>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUGAE.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionVUVMI>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUVMI.ToString(), null, "Projections"));

            // One fiscal projection workflow class serves both the temporary and the permanent
            // family, each under its own fiscal name.
            Bind<IWorkflow>().To<WorkflowProjectionFiscalite>().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamilleTemporairesBindingFiscalite);
            Bind<IWorkflow>().To<WorkflowProjectionFiscalite>().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamillePermanentesBindingFiscalite);
        }

        private void LoadFluxGlobale()
        {
            // string.Format("{0}_{1}", "Globale", 34) yields "Globale_34", and the next line
            // yields "Globale_30"; these suffixes, combined with the same
            // StandardPrincipalFamille, are the only thing that distinguishes the two family
            // global flows.
            Bind<IWorkflow>().To<WorkflowFluxGlobalVUMinAnnuel>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(StandardPrincipalFamille, null, string.Format("{0}_{1}", "Globale", 34)));
            Bind<IWorkflow>().To<WorkflowFluxGlobalVUSpecifie>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(StandardPrincipalFamille, null, string.Format("{0}_{1}", "Globale", 30)));
            // The scenario, scenario-cumul and cumul flows use fixed platform-level names instead
            // of a family-based one.
            Bind<IWorkflow>().To<WorkflowFluxScenarioVU>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselleBindingGlobaleScenario);
            Bind<IWorkflow>().To<WorkflowFluxScenarioCumulVU>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselleBindingGlobaleScenarioCumul);
            Bind<IWorkflow>().To<WorkflowFluxGlobalCumulVU>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselleBindingGlobaleCumul);
        }
        private void LoadFluxCommission()
        {
            // Temporary and permanent families share the transient coverage commission workflow,
            // complementary guarantees get their own, and only the deposit commission workflow is
            // a singleton.
            Bind<IWorkflow>().To<WorkflowCommissionVUCouvertures>().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamilleTemporairesBindingCommission);
            Bind<IWorkflow>().To<WorkflowCommissionVUCouvertures>().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamillePermanentesBindingCommission);
            Bind<IWorkflow>().To<WorkflowCommissionVUGaranties>().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamilleGarantiesComplementairesBindingCommission);
            Bind<IWorkflow>().To<WorkflowCommissionDepotVU>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselleBindingCommissionDepot);
        }

        #endregion

        #region TAUX_DE_PRIME

        private void LoadTypeTauxDePrime()
        {
            // Single premium-rate reader, shared as a singleton under the plain platform name.
            Bind<ITauxDePrimeAssureVU>().To<TauxDePrimeAssureVU>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselle);
        }

        #endregion

        #region Taux de commission

        private void LoadLectureTauxCommission()
        {
            // Commission-rate reader, likewise one shared instance per kernel.
            Bind<ITauxDeCommission>().To<TauxDeCommission>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselle);
        }

        #endregion

        #region Taux Surprime

        private void LoadTypeTraitementSurprime()
        {
            // TauxZero is the default under the platform name, and only the permanent family name
            // is bound to TauxDeSurprimeAllegeAssureVU, so which class a caller gets depends on
            // whether it asks with the family name.
            Bind<ITauxDeSurprimeAllegeAssureVU>().To<TauxZero>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselle);
            Bind<ITauxDeSurprimeAllegeAssureVU>().To<TauxDeSurprimeAllegeAssureVU>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamillePermanentes);
        }

        #endregion

        #region Taux QX

        private void LoadLectureTauxQX()
        {
            // The QX rate reader and its matrix are both singletons under the plain platform name.
            Bind<ITauxQXAssure>().To<TauxQXAssure>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselle);
            Bind<IMatriceTauxQXAssure>().To<MatriceTauxQXAssure>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselle);
        }

        #endregion

        #region ColonneProjectionsParCouverture

        private void LoadColonneProjectionsParCouverture()
        {
            // Both families share the same column correspondence, each product code listed has its
            // own class, and the global correspondence is the only singleton in this group.
            Bind<ICorrespondanceColonnes>().To<CorrespondanceProjectionsVUColonnes>().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamillePermanentes);
            Bind<ICorrespondanceColonnes>().To<CorrespondanceProjectionsVUColonnes>().Named(CalculFactory.NomBindingPlateformeVieUniverselleFamilleTemporaires);
            Bind<ICorrespondanceColonnes>().To<CorrespondanceProjectionsCMM00Colonnes>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUMMA.ToString(), null));
            Bind<ICorrespondanceColonnes>().To<CorrespondanceProjectionsCACCIColonnes>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUAC.ToString(), null));
            Bind<ICorrespondanceColonnes>().To<CorrespondanceProjectionsCGA00Colonnes>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUGA.ToString(), null));
            Bind<ICorrespondanceColonnes>().To<CorrespondanceProjectionsCGASEColonnes>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUGAE.ToString(), null));
            Bind<ICorrespondanceColonnes>().To<CorrespondanceProjectionsCVMCIColonnes>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VUVMI.ToString(), null));
            Bind<ICorrespondanceColonnes>().To<CorrespondanceProjectionsGlobaleColonnes>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieUniverselleBindingGlobale);
        }

        #endregion

        #endregion
        #endregion
    }
}
