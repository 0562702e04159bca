using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ElementsVariationParProduit;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie.Globale;
using Ninject;
using Ninject.Modules;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using IScenarioProduitsVieParticipant = VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale.IScenarioProduitsVieParticipant;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie;



namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : NinjectModule
    {
        public override void Load()
        {
            // Several implementations share the ICouvertures interface. Only the name picks one,
            // so every name passed to CalculFactory here must be unique per interface, or Ninject
            // cannot choose between them.
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Couvertures>().Named(CalculFactory.NomBindingPlateformeTraditionnel);
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.CouverturesCalculProj>().Named(CalculFactory.NomBindingPlateformeVieParticipante);
            // Same class as the binding above, reached through a family-based name with the
            // "CalculProj" suffix instead of the platform name.
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.CouverturesCalculProj>().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, null, "CalculProj"));
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.CouverturesCalculSomm>().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, null));
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.CouverturesCalculSomm>().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, null));

            // Unnamed and with no scope, so a new Couverture is built for every resolve.
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow.ICouverture>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Couverture>();
            // Two different IDureePaimentAbrege interfaces exist, one in BusinessWorkflow.Globale
            // and one in BusinessComponent.Globale. Full qualification keeps the two bindings
            // apart.
            Bind<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale.IDureePaimentAbrege>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale.DureePaimentAbrege>().Named(CalculFactory.NomBindingPlateformeVieParticipante);
            Bind<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Globale.IDureePaimentAbrege>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Globale.DureePaimentAbrege>().Named(CalculFactory.NomBindingPlateformeVieParticipante);
            // IScenarioProduitsVieParticipant resolves through the using alias to the Traditionnel
            // BusinessWorkflow.Globale interface.
            Bind<IScenarioProduitsVieParticipant>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale.ScenarioProduitsVieParticipant>().Named(CalculFactory.NomBindingPlateformeVieParticipante);

            LoadLectureFraisPolice();
            LoadTypeTauxDePrime();
            LoadTypeTraitementSurprimeAllege();
            LoadTypeAssuranceLiberee();
            LoadTypeValeurRachat();
            LoadTypeTraitementRemboursementDesPrimes();
            LoadValeursDividende();
            LoadValeursOptionParticipation();
            LoadLectureTauxQX();
            LoadLectureTauxCommission();

            LoadAssembleurEntree();
            LoadAssembleurSortie();

            LoadElementVariation();

            LoadElementPrioriteSante();

            LoadFluxOperationnels();

            LoadColonneProjectionsParCouverture();
        }

        private void LoadAssembleurEntree()
        {
            // Singletons are shared by every calculation the kernel serves. These extractors must
            // therefore keep no per-request state.
            Bind<IExtracteurPolicy>().To<ExtracteurPolicy>().InSingletonScope();
            Bind<IExtracteur>().To<Extracteur>().InSingletonScope();
            Bind<IExtracteurCouverture>().To<ExtracteurCouverture>().InSingletonScope();

            LoadProjectionsConjointe();
        }

        private void LoadAssembleurSortie()
        {
            // No scope is given, so each resolve creates a new Reply. The commission reply and XML
            // writer below are instead shared singletons.
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie.IReply>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie.Reply>();
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie.IReplyCommission>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie.ReplyCommission>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie.IAsXml>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie.AsXml>().InSingletonScope();
        }

        public void LoadColonneProjectionsParCouverture()
        {
            LoadSortieVieTemporaire();
            LoadSortieMGTemporaire();
            LoadSortieMGTemporaireGRPD();
            LoadSortieParticipant();
            LoadSortieViePermanent();
            LoadSortieGarantieMMA();
            LoadSortieGarantieMU();
            LoadSortieGarantieFR();
            LoadSortieGarantieFRE();
            LoadSortieGarantieAC();
            LoadSortieGarantieGA();
            LoadSortieGarantieGAE();
            LoadSortieGarantieAE();
            LoadSortieGarantieEPI();
            LoadSortieMGLieeTempGRP();
            LoadSortieMGLieeTempGRPGRPD();
            LoadSortieMGCPPLiee();
            LoadSortieMGLieePermGRP();
            LoadSortieMGLieePermGRPGRPD();
            LoadSortieMGLieeGAVGRP();
            LoadSortieMGLieeGMGEGRP();
            LoadSortieMGLieeGRPDGMGEGRP();
            LoadSortieMGLieeGAVGMGEGRP();
            LoadSortieLieeT100OS();
            LoadSortieLieePermanentOS();
            LoadSortieLieeVie20OA();


            // Both correspondences use the "Globale" suffix and differ only by platform, so each
            // platform gets its own column mapping.
            Bind<ICorrespondanceColonnes>().To<CorrespondanceProjectionsGlobaleColonnes>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, null, "Globale"));
            Bind<ICorrespondanceColonnes>().To<CorrespondanceProjectionsGlobaleParticipantColonnes>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "Globale"));
            // Null platform and family make this name independent of both. Only the
            // "PrimeAnnuelleModale" suffix distinguishes it.
            Bind<ICorrespondanceColonnesParCodeProduit>().To<CorrespondancePrimeAnnuelleModale>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, null, "PrimeAnnuelleModale"));
        }

        public void LoadElementVariation()
        {
            
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.BaseVie, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF_CT>().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.BaseHospit, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, (FamilleProtection)1037413000, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, (FamilleProtection)1037413100, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, (FamilleProtection)1037413500, "CA"));

            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF_PI_PA_CP_PAA>().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, (FamilleProtection)1037441000, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_PI_PA_CP>().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, (FamilleProtection)1037442000, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF_PI_PA_CP_PAA>().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, (FamilleProtection)1037443000, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_PP_RC>().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, (FamilleProtection)1037451000, "CA"));
            // The same family value is also registered under platform 1037400005 below. Because
            // the platform is part of the name, each platform resolves to its own class and the
            // two do not collide.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF_PI_PA_CP_PAA>().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, (FamilleProtection)1037409000, "CA"));

            // Registered under the same family value as the binding above, but for platform
            // 1037400005. The resulting name differs, so this does not duplicate it.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_PP_RC>().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, (FamilleProtection)1037409000, "CA"));
            // Family 1 is paired with three product codes, CA, CBAL and CAT1, all mapped to the
            // same class. Each code needs its own registration because the code is part of the
            // binding name.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, (FamilleProtection)1, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, (FamilleProtection)1, "CBAL"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, (FamilleProtection)1, "CAT1"));

            LoadElementVariationExceptionSoloAssuranceSalaire();
            LoadElementVariationExceptionSoloSoinsDeSante();
            LoadElementVariationExceptionsGarantiesComplementaires();
            LoadElementVariationExceptionsAvenantInvalidite();
            LoadElementVariationExceptionAvenantSoloSoinsSante();

            // Unnamed binding, so it serves requests that carry no name. A request with a name
            // only matches bindings registered under that exact name.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_Aucun>();
        }

        private void LoadElementVariationExceptionSoloAssuranceSalaire()
        {
            // This key is built from a product code, not from a platform and family. The string is
            // the enum value's ToString(), which gives the member name if value 107 is defined in
            // the enum and the digits "107" if not. The name looked up at resolve time must be
            // built the same way.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_PI_PA_CP>().Named(CalculFactory.NomBindingCodeProduit(((VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible)107).ToString(), (string)null, "CA"));
        }
    }
}
