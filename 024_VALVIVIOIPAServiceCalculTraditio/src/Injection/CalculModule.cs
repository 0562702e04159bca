/*
 * Registers with Ninject which implementation the calculation service receives for each interface:
 * coverage entry points, input extractors, output formatters, yearly variation calculators,
 * summary, projection, RMC and commission workflows, output column maps and rate readers. Load is
 * the only entry point. It calls the group loaders in sequence, and they only call Bind, so the
 * module keeps no state beyond the bindings it adds. Most bindings carry a name that CalculFactory
 * builds from a platform number, a protection family, a product code, a linked product pair or a
 * qualifier text, and a lookup must rebuild exactly that name. Unnamed bindings sit beside named
 * ones of the same interface.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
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
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire;
using VALVIVIO.IPA.Service.Calcul.Interfaces;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections;
using System.Collections.Concurrent;
using Ninject.Activation;
using Ninject.Parameters;
using Ninject.Planning.Bindings.Resolvers;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.RMC;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Commission;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;



namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : NinjectModule
    {
        /// <summary>
        /// Ninject calls Load when the module is loaded into a kernel. Each call below only adds
        /// bindings, so the sequence of groups does not decide which implementation a named lookup
        /// returns. What matters is that no two bindings of one interface share a name: Ninject
        /// would then find several matches for that name and fail to pick one. Calling Load, or one
        /// of the public loaders it calls, a second time on the same kernel would register every
        /// binding again and create exactly that clash.
        /// </summary>
        public override void Load()
        {
            // Five named ICouvertures bindings. Two names are ready-made CalculFactory properties.
            // The other three are built from a platform number with a null family, and one of them
            // also takes the qualifier "CalculProj". CouverturesCalculProj answers two names and
            // CouverturesCalculSomm answers two, so one class serves several platforms. No scope
            // is given, so Ninject creates a new instance on every resolution, and nothing one
            // calculation leaves in such an object reaches the next one.
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Couvertures>().Named(CalculFactory.NomBindingPlateformeTraditionnel);
            // This is the same class as the next binding. Here it is reached by the
            // VieParticipante platform property, and there by a key built from a platform number.
            // They are separate bindings, and each resolution of either one yields a fresh object.
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.CouverturesCalculProj>().Named(CalculFactory.NomBindingPlateformeVieParticipante);
            // The third argument "CalculProj" is part of the key. A lookup finds this binding only
            // by building the name with that same qualifier, while the two-argument keys on the
            // next two lines carry none.
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.CouverturesCalculProj>().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, null, "CalculProj"));
            // Two platform numbers, each with a null family and no qualifier, both lead to
            // CouverturesCalculSomm. The platform number alone tells their two keys apart.
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.CouverturesCalculSomm>().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, null));
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.CouverturesCalculSomm>().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, null));

            // This is the only ICouverture binding without a name. Like the ICouvertures bindings
            // it has no scope, so each resolution builds a new Couverture.
            // LoadElementPrioriteSante adds three named ICouverture bindings to
            // CouverturePrioriteSante, for the product codes GAV, GMGE and GRPD.
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow.ICouverture>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Couverture>();
            // Two distinct interfaces named IDureePaimentAbrege, one in BusinessWorkflow.Globale
            // and one in BusinessComponent.Globale, are each bound under the VieParticipante
            // platform name. Ninject matches names per service type, so this name causes no clash
            // when shared between these two interfaces, ICouvertures above and
            // IScenarioProduitsVieParticipant below. Neither binding has a scope, so each
            // resolution creates a new object.
            Bind<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale.IDureePaimentAbrege>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale.DureePaimentAbrege>().Named(CalculFactory.NomBindingPlateformeVieParticipante);
            Bind<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Globale.IDureePaimentAbrege>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Globale.DureePaimentAbrege>().Named(CalculFactory.NomBindingPlateformeVieParticipante);
            // IScenarioProduitsVieParticipant here is the using alias at the top of the file,
            // which names the interface in Traditionnel.BusinessWorkflow.Globale. A using alias
            // takes precedence over same-named types brought in by namespace imports, so this
            // binding registers exactly that interface.
            Bind<IScenarioProduitsVieParticipant>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale.ScenarioProduitsVieParticipant>().Named(CalculFactory.NomBindingPlateformeVieParticipante);

            // The rate readers are bound first. Several of these loaders pair an unnamed TauxZero
            // binding with named real readers for particular platforms, families or products.
            // Other loaders here, such as LoadLectureFraisPolice and LoadLectureTauxCommission,
            // add one unnamed singleton and nothing else.
            LoadLectureFraisPolice();
            LoadTypeTauxDePrime();
            LoadTypeTraitementSurprimeAllege();
            LoadTypeAssuranceLiberee();
            LoadTypeValeurRachat();
            // LoadTypeTraitementRemboursementDesPrimes binds its two interfaces once each, without
            // names, as singletons. The instance built for the first request is the one every
            // later request receives.
            LoadTypeTraitementRemboursementDesPrimes();
            // LoadValeursDividende and LoadValeursOptionParticipation give the dividend and option
            // cost interfaces a real reader only under a VieParticipante family name or under the
            // platform 1037400003 qualifiers "3" and "32"; each of these interfaces also has an
            // unnamed TauxZero binding.
            LoadValeursDividende();
            LoadValeursOptionParticipation();
            LoadLectureTauxQX();
            LoadLectureTauxCommission();

            // Input assemblers come before output assemblers. LoadAssembleurEntree also registers
            // the insured extractors through LoadProjectionsConjointe, so the extractor bindings
            // of the input side are all added by this one call.
            LoadAssembleurEntree();
            LoadAssembleurSortie();

            // The yearly variation calculators, keyed by platform, family and type code or by
            // product and type code. The unnamed ElementsVariation_Aucun binding is added at the
            // end of the same call.
            LoadElementVariation();

            // Adds the three named ICouverture bindings to CouverturePrioriteSante, keyed by
            // literal product codes.
            LoadElementPrioriteSante();

            // The summary, projection and commission workflows, bound to IWorkflow and, for RMC,
            // to IWorkflowRMC. The qualifier text in each name, such as "Sommaire", "Projections",
            // "Commission" or "RMCPotentiel_1", keeps a product's summary, projection and
            // commission workflows apart even though they share the product part of the key.
            LoadFluxOperationnels();

            // The output column maps are bound last. This loader is public, and besides its
            // LoadSortie* helpers it binds the two "Globale" maps and the "PrimeAnnuelleModale"
            // map itself.
            LoadColonneProjectionsParCouverture();
        }

        /// <summary>
        /// Binds the policy, general and coverage extractors as singletons. One instance of each is
        /// shared by every calculation the kernel serves, so any field such an extractor sets is
        /// visible to all of them. The method then adds the insured extractors.
        /// </summary>
        private void LoadAssembleurEntree()
        {
            Bind<IExtracteurPolicy>().To<ExtracteurPolicy>().InSingletonScope();
            Bind<IExtracteur>().To<Extracteur>().InSingletonScope();
            Bind<IExtracteurCouverture>().To<ExtracteurCouverture>().InSingletonScope();

            // LoadProjectionsConjointe is defined near the end of the class but runs here. This
            // places the IExtracteurAssure bindings in the input group.
            LoadProjectionsConjointe();
        }

        /// <summary>
        /// Reply has no scope, so it is rebuilt on each resolution and can hold the answer of one
        /// calculation without sharing it.
        /// </summary>
        private void LoadAssembleurSortie()
        {
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie.IReply>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie.Reply>();
            // ReplyCommission and AsXml are singletons. One instance per binding serves all
            // calculations, so any field either one keeps is shared between them.
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie.IReplyCommission>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie.ReplyCommission>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie.IAsXml>().To<VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie.AsXml>().InSingletonScope();
        }

        /// <summary>
        /// Public, and called from Load. Binds one ICorrespondanceColonnes per CalculFactory family
        /// name, single product code or product pair through the LoadSortie* helpers, then adds
        /// three maps of its own. The helpers only add bindings, so their sequence has no effect on
        /// lookups. Calling this method again on a loaded kernel would register each of its names a
        /// second time and make those names ambiguous.
        /// </summary>
        public void LoadColonneProjectionsParCouverture()
        {
            // The helpers from LoadSortieVieTemporaire through LoadSortieGarantieAC bind maps
            // keyed by a CalculFactory family name or by one product code. From
            // LoadSortieMGLieeTempGRP onward, most keys are product pairs built by
            // NomBindingCodeProduitLiee.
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


            // Two "Globale" column maps, keyed by platform 1037400001 and by platform 1037400003
            // with no family. The "Globale" qualifier keeps these keys separate from the
            // product-level ICorrespondanceColonnes keys of the same interface.
            Bind<ICorrespondanceColonnes>().To<CorrespondanceProjectionsGlobaleColonnes>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, null, "Globale"));
            Bind<ICorrespondanceColonnes>().To<CorrespondanceProjectionsGlobaleParticipantColonnes>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "Globale"));
            // ICorrespondanceColonnesParCodeProduit is a separate interface. Its only binding here
            // has a key with neither platform nor family, so the qualifier "PrimeAnnuelleModale"
            // alone makes up the varying part of the name.
            Bind<ICorrespondanceColonnesParCodeProduit>().To<CorrespondancePrimeAnnuelleModale>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, null, "PrimeAnnuelleModale"));
        }

        /// <summary>
        /// Chooses the variation calculator first by platform number, protection family and type
        /// code, then by product exceptions. Some families are raw values cast to
        /// FamilleProtection. The type code ("CA", "CBAL", "CAT1", "AJU" or
        /// CodeTypeAvenant.Ajustement) is part of every named key, so one product or family can map
        /// to a different calculator for each type. None of these bindings has a scope, so each
        /// resolution builds a new calculator object.
        /// </summary>
        public void LoadElementVariation()
        {
            
            // On platform 1037400001, BaseHospit is the one family that gets the _SE_SF_CT
            // variant. BaseVie and the three cast families below get ElementsVariation_SE_SF.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.BaseVie, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF_CT>().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.BaseHospit, "CA"));
            // Casting 1037413000 to FamilleProtection passes a raw value where no named member is
            // written. The key is built from that value, so the family supplied at lookup must
            // carry the same value for this binding to match.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, (FamilleProtection)1037413000, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, (FamilleProtection)1037413100, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, (FamilleProtection)1037413500, "CA"));

            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF_PI_PA_CP_PAA>().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, (FamilleProtection)1037441000, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_PI_PA_CP>().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, (FamilleProtection)1037442000, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF_PI_PA_CP_PAA>().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, (FamilleProtection)1037443000, "CA"));
            // Platform 1037400005 with family 1037451000 gets _SE_PP_RC. This is the same
            // calculator the second binding below gives to family 1037409000 on that platform.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_PP_RC>().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, (FamilleProtection)1037451000, "CA"));
            // Family 1037409000 is used here with platform 1037400004 and, on the next binding,
            // with platform 1037400005. The platform number alone keeps the two keys apart: this
            // one yields _SE_SF_PI_PA_CP_PAA and the next one _SE_PP_RC.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF_PI_PA_CP_PAA>().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, (FamilleProtection)1037409000, "CA"));

            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_PP_RC>().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, (FamilleProtection)1037409000, "CA"));
            // On platform 1037400003 the family is the raw value 1, and the three type codes "CA",
            // "CBAL" and "CAT1" each map to ElementsVariation_SE_SF. Without the type code in the
            // key, these three bindings would share one name and clash.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, (FamilleProtection)1, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, (FamilleProtection)1, "CBAL"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_SF>().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, (FamilleProtection)1, "CAT1"));

            // The product exceptions follow, keyed by product name through NomBindingCodeProduit
            // instead of by platform and family. Ninject does not rank named bindings by
            // registration, so whether a product key or a platform and family key is tried first
            // is decided where the lookup names are built.
            LoadElementVariationExceptionSoloAssuranceSalaire();
            LoadElementVariationExceptionSoloSoinsDeSante();
            LoadElementVariationExceptionsGarantiesComplementaires();
            LoadElementVariationExceptionsAvenantInvalidite();
            // The IRA codes bound by LoadElementVariationExceptionAvenantSoloSoinsSante do not
            // occur in the other exception helpers, so running it last changes no key.
            LoadElementVariationExceptionAvenantSoloSoinsSante();

            // The one unnamed IElementsVariationParProduit binding, added after all the named
            // ones. ElementsVariation_Aucun is also bound by name for PPE5 and PPE6 in
            // LoadElementVariationExceptionsGarantiesComplementaires.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_Aucun>();
        }

        /// <summary>
        /// A single product exception under the type code "CA".
        /// </summary>
        private void LoadElementVariationExceptionSoloAssuranceSalaire()
        {
            // ((ProduitsDisponible)107).ToString() returns the name of the member whose value is
            // 107, or the text "107" if no member has that value. That text becomes the product
            // part of the key, so renaming or renumbering the enum changes this name. Casting null
            // to string makes overload resolution treat the second argument of
            // NomBindingCodeProduit as a string.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_PI_PA_CP>().Named(CalculFactory.NomBindingCodeProduit(((VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible)107).ToString(), (string)null, "CA"));
        }

        /// <summary>
        /// Two groups. IR5027 and IR5044 under "CA" get ElementsVariation_SE_PP_CNE, and six codes
        /// under CodeTypeAvenant.Ajustement get ElementsVariation_IRMCP. IR5027 and IR5044 appear
        /// in both groups, and the type code is the only part of their keys that differs.
        /// </summary>
        private void LoadElementVariationExceptionSoloSoinsDeSante()
        {
       
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_PP_CNE>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IR5027.ToString(), null, "CA"));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_PP_CNE>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IR5044.ToString(), null, "CA"));

            // Ajustement
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRI0001.ToString(), null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRI0002.ToString(), null, CodeTypeAvenant.Ajustement));
            // IR5027 is already bound above under "CA". This second binding under
            // CodeTypeAvenant.Ajustement can coexist only because its third argument differs.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IR5027.ToString(), null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IR5042.ToString(), null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IR5043.ToString(), null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IR5044.ToString(), null, CodeTypeAvenant.Ajustement));
        }


        /// <summary>
        /// Fifteen IRA product codes, each mapped to ElementsVariation_IRMCP under
        /// CodeTypeAvenant.Ajustement with a null middle argument. Each resolution creates a new
        /// calculator, since no scope is set.
        /// </summary>
        private void LoadElementVariationExceptionAvenantSoloSoinsSante()
        {
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA003.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA004.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA005.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA006.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA007.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA009.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA010.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA011.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA012.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA013.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA014.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA015.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA016.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA017.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA018.ToString(),
                null, CodeTypeAvenant.Ajustement));
        }

    // <summary>
    // Maps each product and policy element type pair to the calculator of yearly value changes
    // used for it. Each binding is named by the key built in CalculFactory.NomBindingCodeProduit,
    // so the same interface can be bound many times and one is picked by name. Two bindings of
    // this interface under the same name would make resolution by that name ambiguous in Ninject,
    // so each product and type pair must appear only once across both methods.
    // </summary>
        /// <summary>
        /// Complementary guarantees, all under the "CA" type code. The middle argument is null for
        /// every entry here, so the key varies only by product name. The product part comes from
        /// the enum member's ToString(), which is its name, so renaming a ProduitsDisponible member
        /// changes the key. The factory must then build the same new key, or the binding no longer
        /// matches.
        /// </summary>
        private void LoadElementVariationExceptionsGarantiesComplementaires()
        {
            // PPMPlus and its MF, ECH and ECHMF forms, then PPM5, PPM10 with their MF forms and
            // PPM15, all get ElementsVariation_SE_SF under "CA". The product part of each key is
            // the enum member's name exactly as ToString() returns it.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlus.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlusMF.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlusECH.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlusECHMF.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5MF.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10MF.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM15.ToString(), null, "CA"));

            // The PPM5 Jumelees pair, PPM5Jumelees and PPM5JumelMF, gets the narrower
            // ElementsVariation_SE. The PPM10 pair below gets ElementsVariation_SE_SF.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5Jumelees.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5JumelMF.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10Jumelees.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10JumelMF.ToString(), null, "CA"));

            // The Associees products and their MF forms get _SE_SF under "CA", as the PPM10
            // Jumelees pair does.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5Associees.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5AsscMF.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10Associees.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10AsscMF.ToString(), null, "CA"));

            // PAM5 and PAM10 are separate product names with the same _SE_SF calculator.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PAM5.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PAM10.ToString(), null, "CA"));

            // PPE5 and PPE6 are bound by name to ElementsVariation_Aucun, the same class as the
            // unnamed binding at the end of LoadElementVariation.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_Aucun>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPE5.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_Aucun>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPE6.ToString(), null, "CA"));

            // The PEP products under "CA" get ElementsVariation_SE_PP_CNE, the calculator that
            // IR5027 and IR5044 also receive under "CA".
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_PP_CNE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PEP65Bas.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_PP_CNE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PEP65Haut.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_PP_CNE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PEP70Bas.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_PP_CNE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PEP70Haut.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_PP_CNE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PEP75Bas.ToString(), null, "CA"));
        }

        /// <summary>
        /// These are the same products as the "CA" group above, now under the literal type "AJU",
        /// so each product gets a separate calculator for this type. The other exception helpers
        /// pass CodeTypeAvenant.Ajustement instead of a literal. The keys built by the two forms
        /// are equal only if that constant holds the text "AJU".
        /// </summary>
        private void LoadElementVariationExceptionsAvenantInvalidite()
        {
            // Under "AJU", PPMPlus and PPMPlusECH get _PI_PPH, plain PPM5, PPM10 and the Associees
            // products get _PI, and the Jumelees pairs get _PIIP.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI_PPH>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlus.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI_PPH>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlusECH.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PIIP>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5Jumelees.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PIIP>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10Jumelees.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5Associees.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10Associees.ToString(), null, "AJU"));

            // The MF forms follow the split of their plain forms. PPMPlusMF and PPMPlusECHMF get
            // _PI_PPH, PPM5MF and PPM5AsscMF get _PI, and PPM5JumelMF gets _PIIP.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI_PPH>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlusMF.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI_PPH>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlusECHMF.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5MF.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PIIP>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5JumelMF.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5AsscMF.ToString(), null, "AJU"));

            // The members whose names end in a number are separate enum members with their own
            // keys. Under "AJU", PPM5_5220 and PPM10_5245 get _PI_PPH, while plain PPM5 and PPM10
            // get _PI. The two numbered Jumelees forms get _PIIP like their plain counterparts.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI_PPH>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5_5220.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI_PPH>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10_5245.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PIIP>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5Jumelees_5222.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PIIP>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10Jumelees_5246.ToString(), null, "AJU"));
        }

        /// <summary>
        /// The product codes here are literal strings passed to the two-argument
        /// NomBindingCodeProduit form, with no qualifier. The summary bindings below build their
        /// product text from ProduitsDisponible.GAV.ToString() and similar calls, which return the
        /// member name, so both forms give the same product text only while the members keep these
        /// exact names. No scope is set, so each resolution creates a new CouverturePrioriteSante.
        /// </summary>
        private void LoadElementPrioriteSante() {
            Bind<ICouverture>().To<CouverturePrioriteSante>().Named(CalculFactory.NomBindingCodeProduit("GAV", null));
            Bind<ICouverture>().To<CouverturePrioriteSante>().Named(CalculFactory.NomBindingCodeProduit("GMGE", null));
            Bind<ICouverture>().To<CouverturePrioriteSante>().Named(CalculFactory.NomBindingCodeProduit("GRPD", null));
        }

        /// <summary>
        /// Public, and called from Load. Adds the summary, projection and commission workflow
        /// bindings in that sequence. Bind does not create or resolve anything, so no group needs
        /// another to be registered first.
        /// </summary>
        public void LoadFluxOperationnels() 
        {
            LoadFluxSommaires();
            LoadFluxProjections();
            LoadFluxCommissions();
        }

        /// <summary>
        /// The summary workflows. Keys are built from a product code, a linked pair, or a platform
        /// and family, and most carry the qualifier "Sommaire". The same product can therefore have
        /// other workflows under "Projections" or "Commission" without sharing a name.
        /// </summary>
        private void LoadFluxSommaires()
        {
            // The first three helpers bind under ready-made CalculFactory properties. The rest
            // build keys from product codes or from platform and family.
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
            // LoadFluxSommaireRegle120 uses the qualifier "Sommaire120Pct" instead of "Sommaire",
            // which keeps its keys apart from those of the groups above even where the platform or
            // product is the same.
            LoadFluxSommaireRegle120();

             // Global
            Bind<IWorkflow>().To<WorkflowFluxGlobalSommaire>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, null, "GlobalSommaire"));            
            // Three "GlobalSommaire" workflows. The one before this line has neither platform nor
            // family, and this one and the next carry platform numbers 1037400004 and 1037400005.
            // Their keys differ only in the platform part, so a lookup must pass null as platform
            // to reach WorkflowFluxGlobalSommaire.
            Bind<IWorkflow>().To<WorkflowFluxGlobalSommaireInvalidite>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, null, "GlobalSommaire"));  
            Bind<IWorkflow>().To<WorkflowFluxGlobalSommaireSoinsSante>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, null, "GlobalSommaire"));
        }

        /// <summary>
        /// The Temporaire, VieParticipante and VieEntiere summary workflows each bind under a
        /// ready-made CalculFactory property, not under a name built from arguments. Only one
        /// binding sits under each of those names.
        /// </summary>
        private void LoadFluxSommaireTemporaire()
        {
            Bind<IWorkflow>().To<WorkflowSommaireTemporaire>()
                  .InSingletonScope()
                  .Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleTemporairesBindingSommaire);
        }

        private void LoadFluxSommaireVieParticipante()
        {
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

        /// <summary>
        /// Twenty-one option product codes, each bound to WorkflowSommaireOptionSanteAutresAvenants
        /// under "Sommaire". Nine use named ProduitsDisponible members and twelve use numbers cast
        /// to the enum. In Ninject the singleton scope belongs to each binding, so each of these
        /// names keeps its own instance of the class.
        /// </summary>
        private void LoadFluxSommaireOptions()
        {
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

            // From here on the product is a number cast to ProduitsDisponible. The key carries
            // whatever ToString() returns for it: the member name if one has that value, otherwise
            // the digits. Renaming or renumbering the enum therefore changes the key.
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

        /// <summary>
        /// Thirty product codes under "Sommaire", all pointing to WorkflowSommaireGarantie. Each
        /// binding is its own singleton.
        /// </summary>
        private void LoadFluxSommaireGarantie()
        {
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
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.FAMILLE_PROTEGEE_PLUS.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.FAMILLE_PROTEGEE_STANDARD.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.FAMILLE_PROTEGEE_PLUS_REVENU_IMPUTABLE.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGarantie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.FAMILLE_PROTEGEE_STANDARD_REVENU_IMPUTABLE.ToString(), null, "Sommaire"));
        }

        /// <summary>
        /// Eleven GRP product codes share WorkflowSommaireGRPSante under "Sommaire". The last
        /// binding of the method keys the same class by platform alone.
        /// </summary>
        private void LoadFluxSommaireGRP()
        {
          
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IKGRPSanteM.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IKGRPSanteMO.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GH2SanteM.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GH2SanteMO.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IKGRPSanteF.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IKGRPSanteFO.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GH2SanteF.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GH2SanteFO.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GRPSanteM.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GRPSanteMO.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GRPSanteF.ToString(), null, "Sommaire"));
            // (int)PlateformeFamille.GroupeServices turns the enum into the integer that the first
            // parameter takes. The key has no family, only that platform value and "Sommaire".
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille((int)PlateformeFamille.GroupeServices, null, "Sommaire"));
        }

        /// <summary>
        /// Two products share WorkflowSommaireEPI.
        /// </summary>
        private void LoadFluxSommaireEPI()
        {
            Bind<IWorkflow>().To<WorkflowSommaireEPI>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.EPIAff.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireEPI>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.EPINonAff.ToString(), null, "Sommaire"));
        }

        /// <summary>
        /// WorkflowSommaireMGINVTemporaire is reached by two kinds of key: platform MGContractuel
        /// with the Jeunes or Seniors family, and five product codes. Both kinds carry "Sommaire",
        /// so a lookup built either way can reach the class.
        /// </summary>
        private void LoadFluxSommaireMGTemporaire()
        {

            // The (int) cast turns PlateformeFamille.MGContractuel into the integer the first
            // parameter takes. Jeunes and Seniors are the only parts that differ between the first
            // two keys.
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille((int)PlateformeFamille.MGContractuel, FamilleProtection.Jeunes, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille((int)PlateformeFamille.MGContractuel, FamilleProtection.Seniors, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM1.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM12.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireVO.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireVO2.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.H46NIECHP27MO.ToString(), null, "Sommaire"));
        }

        /// <summary>
        /// The platform is the same MGContractuel as for the summaries above, but the INVAvenir
        /// family selects WorkflowSommaireINVAccMal. The family part alone separates this key from
        /// the Jeunes and Seniors keys.
        /// </summary>
        private void LoadFluxWorkflowSommaireINVAccMal()
        {   
            Bind<IWorkflow>().To<WorkflowSommaireINVAccMal>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille((int)PlateformeFamille.MGContractuel, FamilleProtection.INVAvenir, "Sommaire"));
        }
        
        
        /// <summary>
        /// MGTemporaireM2, MGTemporaireM3 and the three GrpD codes share
        /// WorkflowSommaireMGTemporaireAvecGRPD. MGTemporaireM1 itself is bound to
        /// WorkflowSommaireMGINVTemporaire in LoadFluxSommaireMGTemporaire.
        /// </summary>
        private void LoadFluxSommaireMGTemporaireAvecGRPD()
        {
            Bind<IWorkflow>().To<WorkflowSommaireMGTemporaireAvecGRPD>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM2.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGTemporaireAvecGRPD>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM3.ToString(), null, "Sommaire"));

            Bind<IWorkflow>().To<WorkflowSommaireMGTemporaireAvecGRPD>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM1GrpD.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGTemporaireAvecGRPD>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM2GrpD.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGTemporaireAvecGRPD>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM3GrpD.ToString(), null, "Sommaire"));
        }


        /// <summary>
        /// Three MGPermanent codes share WorkflowSommaireMGPermanent under "Sommaire".
        /// </summary>
        private void LoadFluxSommaireMGPermanent()
        {
            Bind<IWorkflow>().To<WorkflowSommaireMGPermanent>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGPermanent2_3.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGPermanent>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGPermanent4.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGPermanent>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGPermanent5.ToString(), null, "Sommaire"));
        }

		/// <summary>
		/// This loader and the four that follow bind one or three ACCOM_CLASSIQUE codes each to a
		/// workflow class whose name lists the attached options. The interface is written as
		/// Interfaces.Traditionnel.BusinessWorkflow.IWorkflow.
		/// </summary>
		private void LoadFluxSommaireMGPermanentAvecGRPD()
		{
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGRPD>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_SANS_GRAPHIQUE.ToString(), null, "Sommaire"));
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGRPD>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_SANS_GRAPHIQUE_AIDE_VIE.ToString(), null, "Sommaire"));
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGRPD>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_AVEC_GRAPHIQUE.ToString(), null, "Sommaire"));
		}

		private void LoadFluxSommaireMGPermanentAvecGAVSansGMGE()
		{
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGAVSansGMGE>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_MODIFIE.ToString(), null, "Sommaire"));
		}

		private void LoadFluxSommaireMGPermanentAvecGMGE()
		{
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGMGE>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_MODIFIE_GARANTIE_MAINTIEN.ToString(), null, "Sommaire"));
		}

		private void LoadFluxSommaireMGPermanentAvecGRPDAvecGMGE()
		{
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGRPDAvecGMGE>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_SANS_GRAPHIQUE_GARANTIE_MAINTIEN.ToString(), null, "Sommaire"));
		}

		private void LoadFluxSommaireMGPermanentAvecGAVAvecGMGE()
		{
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGAVAvecGMGE>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_MODIFIE_GARANTIE_MAINTIEN_GRAPHIQUE_BONIFIE.ToString(), null, "Sommaire"));
		}

        #region Loaders
        /// <summary>
        /// The workflows here use "Sommaire120Pct" as qualifier. Two are keyed by platform
        /// 1037400001 and a family. The rest are keyed by a pair of product codes through
        /// NomBindingCodeProduitLiee, and all of those point to WorkflowSommaireRegle120AvecGRP.
        /// </summary>
        private void LoadFluxSommaireRegle120()
        {
            // IIndicateurRegle120Pct gets one unnamed singleton binding, added inside a workflow
            // loader. Where a binding is added within Load has no effect on how it is resolved.
            Bind<IIndicateurRegle120Pct>().To<IndicateurRegle120Pct>().InSingletonScope();

            // Sommaire120Pct and Sommaire120PctNonFiscal are two families on the same platform,
            // and both lead to WorkflowSommaireRegle120SansGRP.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120SansGRP>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.Sommaire120Pct, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120SansGRP>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.Sommaire120PctNonFiscal, "Sommaire120Pct"));

            // NomBindingCodeProduitLiee takes two product codes, each followed by a null, and then
            // the qualifier. The key stands for the pair, so one first code can map to this
            // workflow with several second codes: SomProtecSanteMedPakCompAvecGRP80 appears below
            // with both v2 and v3.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompAvecGRP.ToString(),
                                                                                                                                     null, ProduitsDisponible.NouvelleSommaireIndiv120.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompAvecGRP80.ToString(),
                                                                                                                                     null, ProduitsDisponible.NouvelleSommaireIndiv120v2.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompAvecGRP80.ToString(),
                                                                                                                                     null, ProduitsDisponible.NouvelleSommaireIndiv120v3.ToString(), null, "Sommaire120Pct"));

            // SomProtecSanteMedPakCompNormeCAQ appears with two different second codes, each
            // forming its own key to the same workflow.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompNormeCAQ.ToString(),
                                                                                                                                    null, ProduitsDisponible.ValvivioLaNouvelleSommaire.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompNormeCAQ.ToString(),
                                                                                                                                    null, ProduitsDisponible.ValvivioLaSommaire2014.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompNormeMD80.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireProtectionSante80v2.ToString(), null, "Sommaire120Pct"));

            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompNormeOSCAR.ToString(),
                                                                                                                                     null, ProduitsDisponible.NouvelleSommaireIndiv120v4.ToString(), null, "Sommaire120Pct"));
            // The second code NouvelleSommaireIndiv120v4 pairs with three first codes: the
            // NormeOSCAR code, ExclusifSommaireOscar and BonSommaire. Each pair is a separate key.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ExclusifSommaireOscar.ToString(),
                                                                                                                                    null, ProduitsDisponible.NouvelleSommaireIndiv120v4.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ExclusifSommaireOscarv2.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne120v2.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.BonSommaire.ToString(),
                                                                                                                                    null, ProduitsDisponible.NouvelleSommaireIndiv120v4.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.BonSommairev2.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne120v2.ToString(), null, "Sommaire120Pct"));

            // These first codes begin with SommProtec rather than SomProtec, so they are separate
            // enum members and form separate keys from the pairs above.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompAvecGRP.ToString(),
                                                                                                                                    null, ProduitsDisponible.NouvelleSommaireIndiv120.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompAvecGRP80.ToString(),
                                                                                                                                    null, ProduitsDisponible.NouvelleSommaireIndiv120v2.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompAvecGRP80.ToString(),
                                                                                                                                    null, ProduitsDisponible.NouvelleSommaireIndiv120v3.ToString(), null, "Sommaire120Pct"));

            // Here the CAQ, MD80 and OSCAR first codes pair with SommaireCollectivePatronne second
            // codes, unlike the SomProtec forms above.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompNormeCAQ.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne80.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompNormeCAQ.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne80v2.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompNormeMD80.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne120.ToString(), null, "Sommaire120Pct"));

            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompNormeOSCAR.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne120v2.ToString(), null, "Sommaire120Pct"));
            // ExclusifSommaireOscar120 and BonSommaire120 are separate members from
            // ExclusifSommaireOscar and BonSommaire, and both pair with
            // SommaireCollectivePatronne120v2.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ExclusifSommaireOscar120.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne120v2.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.BonSommaire120.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne120v2.ToString(), null, "Sommaire120Pct"));
        }
        /// <summary>
        /// A column map for one product pair. NomBindingCodeProduitLiee takes four arguments here
        /// and no qualifier. Ninject keeps the names of ICorrespondanceColonnes and IWorkflow
        /// apart, so a map and a workflow keyed by one pair would not clash.
        /// </summary>
        private void LoadSortieLieeT100OS()
        {
            Bind<ICorrespondanceColonnes>().To<SortieLieeT100OS>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommaireProtectionSanteOSCAR.ToString(),
                                                                                                                                    null, ProduitsDisponible.T100Service1.ToString(), null));
        }
        /// <summary>
        /// Four pairs share SortieLieePermanentOS. T100Service1 is the second code here with
        /// SommaireProtectionSante80v3 and, in LoadSortieLieeT100OS, with
        /// SommaireProtectionSanteOSCAR. The different first codes keep those two keys apart.
        /// </summary>
        private void LoadSortieLieePermanentOS()
        {

            Bind<ICorrespondanceColonnes>().To<SortieLieePermanentOS>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.NouvelleSommaireIndiv80.ToString(),
                                                                                                                                    null, ProduitsDisponible.PermanentService1.ToString(), null));
            Bind<ICorrespondanceColonnes>().To<SortieLieePermanentOS>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.NouvelleSommaireIndiv80v3.ToString(),
                                                                                                                                    null, ProduitsDisponible.PermanentService2.ToString(), null));
            Bind<ICorrespondanceColonnes>().To<SortieLieePermanentOS>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.NouvelleSommaireIndiv80v4.ToString(),
                                                                                                                                    null, ProduitsDisponible.PermanentService3.ToString(), null));
            Bind<ICorrespondanceColonnes>().To<SortieLieePermanentOS>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommaireProtectionSante80v3.ToString(),
                                                                                                                                    null, ProduitsDisponible.T100Service1.ToString(), null));
        }
        #endregion

        #region Bindings liées vie

        /// <summary>
        /// A single pair, Prod23 with Prod120, mapped to SortieLieeVie20OA without a qualifier.
        /// </summary>
        private void LoadSortieLieeVie20OA()
        {
            Bind<ICorrespondanceColonnes>()
                .To<SortieLieeVie20OA>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.Prod23.ToString(), null, ProduitsDisponible.Prod120.ToString(), null));
        }
        #endregion

        #region Bindings projections
        /// <summary>
        /// Projection workflows. Two bindings come first: WorkflowFluxGlobale under a CalculFactory
        /// property, and WorkflowFiscaliteGlobalTRAD under platform 1037400001 with
        /// "FiscaliteGlobal". The group loaders that follow each cover one line of products.
        /// </summary>
        private void LoadFluxProjections()
        {

            Bind<IWorkflow>()
                .To<WorkflowFluxGlobale>()
                .InSingletonScope().Named(CalculFactory.NomBindingTraditionnelBindingGlobale);

            // WorkflowFiscaliteGlobalPAR uses the same "FiscaliteGlobal" qualifier on platform
            // 1037400003, in LoadFluxProjectionVieParticipantTemporaire. The platform number is
            // the only part that separates the two keys.
            Bind<IWorkflow>()
                .To<WorkflowFiscaliteGlobalTRAD>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, null, "FiscaliteGlobal"));

            // LoadFluxProjectionTemporaire, LoadFluxProjectionVieEntiere and
            // LoadFluxProjectionVieParticipantTemporaire key by ready-made names or by platform.
            // The other loaders key mainly by product code with "Projections", by a one-argument
            // product code, or by a linked product pair.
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
            // LoadFluxProjectionRMC binds IWorkflowRMC, not IWorkflow, so Ninject keeps its
            // "RMCPotentiel" names apart from every IWorkflow name in this module.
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
        /// The workflows for platform 1037400003. Besides the projection bound under a
        /// CalculFactory property, each scenario gets a key of platform number plus qualifier:
        /// "GlobaleScenario", "EclipseDePrime", the digit strings "2", "3", "4", "5" and "32", and
        /// "FiscaliteGlobal". The digit strings are text, and a lookup must build them as the same
        /// text. "3" and "32" are also the qualifiers of the BAL and T1 rate bindings in
        /// LoadValeursOptionParticipation.
        /// </summary>
        private void LoadFluxProjectionVieParticipantTemporaire()
        {
            Bind<IWorkflow>()
                .To<WorkflowProjectionVieParticipante>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieParticipanteFamillePermanentesBindingProjections);

            Bind<IWorkflow>()
                .To<WorkflowGlobalScenarioPAR>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "GlobaleScenario"));

            Bind<IWorkflow>()
                .To<WorkflowProjectionScenarioPAREclipseDePrimes>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "EclipseDePrime"));

            // From here the qualifier is a short digit string. This key and those of the next four
            // bindings differ only in that string.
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

            // The qualifier "32" selects WorkflowProjectionScenarioPARSupplement. In
            // LoadValeursOptionParticipation, "32" is the only qualifier under which TauxCoutT1 is
            // bound, and it also carries the three BAL rate bindings.
            Bind<IWorkflow>()
                .To<WorkflowProjectionScenarioPARSupplement>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "32"));

            Bind<IWorkflow>()
                .To<WorkflowFiscaliteGlobalPAR>()
                .InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "FiscaliteGlobal"));
        }
        #endregion
        #region Binding Mg Temporaire

        /// <summary>
        /// Prod7 to Prod10 and Prod39 share WorkflowProjectionMGTemporaire under "Projections". The
        /// loaders that follow repeat the pattern for other product numbers.
        /// </summary>
        private void LoadFluxProjectionMGTemporaire()
        {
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

        /// <summary>
        /// Prod11 to Prod14 and Prod44 get the GRPD variant,
        /// WorkflowProjectionMGTemporaireAvecGRPD.
        /// </summary>
        private void LoadFluxProjectionMGTemporaireAvecGRPD()
        {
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

        /// <summary>
        /// Prod40 to Prod42 share WorkflowProjectionMGPermanent, Prod45 to Prod47 share its GRPD
        /// variant, and Prod48 and Prod43 each have a class of their own in the next two loaders.
        /// </summary>
        private void LoadFluxProjectionMGPermanent()
        {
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

        #region Projections
        /// <summary>
        /// $@"Projections" is an interpolated verbatim string with no holes, so it evaluates to
        /// plain "Projections". The key is the same as one built with the literal.
        /// </summary>
        private void LoadFluxProjectionMGPermanentAvecGRPDAvecGMGE()
        {
            Bind<IWorkflow>().To<WorkflowProjectionMGPermanentAvecGRPDAvecGMGE>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MSPE.ToString(), null, $@"Projections"));
        }

        private void LoadFluxProjectionMGPermanentAvecGAVAvecGMGE()
        {
            Bind<IWorkflow>().To<WorkflowProjectionMGPermanentAvecGAVAvecGMGE>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MSPM.ToString(), null, $@"Projections"));
        }

        /// <summary>
        /// The Traditionnel Temporaires and Permanentes fiscal names both lead to
        /// WorkflowProjectionFiscalite. As separate bindings, they each hold their own singleton.
        /// </summary>
        private void LoadFluxProjectionFiscalite()
        {
            //bindings flux Fiscalité
            Bind<IWorkflow>().To<WorkflowProjectionFiscalite>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleTemporairesBindingFiscalite);
            Bind<IWorkflow>().To<WorkflowProjectionFiscalite>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeTraditionnelFamillePermanentesBindingFiscalite);

            // The VieParticipante fiscal name gets WorkflowProjectionFiscaliteParticipant, and the
            // FiscaliteT1 name bound next gets WorkflowProjectionFiscaliteT1.
            Bind<IWorkflow>().To<WorkflowProjectionFiscaliteParticipant>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieParticipanteFamillePermanentesBindingFiscalite);

            // workflow de T1
            Bind<IWorkflow>().To<WorkflowProjectionFiscaliteT1>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieParticipanteFamillePermanentesBindingFiscaliteT1);
        }

        /// <summary>
        /// Linked option pairs. OptTempDeces is the second code of two pairs that lead to different
        /// classes: paired with IS it selects WorkflowProjectionCouvLieeOptSanteVie, and paired
        /// with TempDeces it selects WorkflowProjectionCouvLieeOptSanteAutres. ISC likewise pairs
        /// with OptPrev and OptGIPDAutonomie for two different classes.
        /// </summary>
        private void LoadFluxProjectionCouvLieeOptions()
        {
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptSanteVie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.IS.ToString(), null, ProduitsDisponible.OptTempDeces.ToString(), null));

            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptSanteAutres>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.IPBRI.ToString(), null, ProduitsDisponible.OptMG.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptSanteAutres>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ISC.ToString(), null, ProduitsDisponible.OptPrev.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptSanteAutres>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.CIC.ToString(), null, ProduitsDisponible.OptISC.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptSanteAutres>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.TempDeces.ToString(), null, ProduitsDisponible.OptTempDeces.ToString(), null));
            // The options GRPD and GAV of the term LT10I, under their plan codes of the sample catalog
            // (Calcul.sql), as the term death's option above.
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptSanteAutres>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.LT10I.ToString(), null, "GRPDT", null));
            // The second codes "GRPDT" and "GAVT" are literal text, not enum names. The key holds
            // exactly that text, so the lookup must pass the same spelling.
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptSanteAutres>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.LT10I.ToString(), null, "GAVT", null));

            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeOptAutonomie>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ISC.ToString(), null, ProduitsDisponible.OptGIPDAutonomie.ToString(), null));
        }

        /// <summary>
        /// GRP pairs. GRPDPER is the second code for PER, PERIND and PERCOL, MC is the second code
        /// for ECP and MSPM, and MSP pairs with both GMGEMSP and GRPD. Each pair is one key, so a
        /// code can be reused in another pair.
        /// </summary>
        private void LoadFluxProjectionCouvLieeGRP()
        {
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MGP.ToString(), null, ProduitsDisponible.GMGE.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MSP.ToString(), null, ProduitsDisponible.GMGEMSP.ToString(), null));

            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MSP.ToString(), null, ProduitsDisponible.GRPD.ToString(), null));

            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.EC.ToString(), null, ProduitsDisponible.GRPDEC.ToString(), null));

            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.EC.ToString(), null, ProduitsDisponible.GRPDECPlus.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PREV.ToString(), null, ProduitsDisponible.GRPDPREV.ToString(), null));

            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PER.ToString(), null, ProduitsDisponible.GRPDPER.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PERIND.ToString(), null, ProduitsDisponible.GRPDPER.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ECP.ToString(), null, ProduitsDisponible.MC.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PERCOL.ToString(), null, ProduitsDisponible.GRPDPER.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MSPM.ToString(), null, ProduitsDisponible.MC.ToString(), null));
        }

        /// <summary>
        /// The CPP forms of those products pair with CPP second codes, and
        /// WorkflowProjectionCouvLieeGRPCPP is the class they get.
        /// </summary>
        private void LoadWorkflowProjectionCouvLieeGRPCPP()
        {
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPCPP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MGPCPP.ToString(), null, ProduitsDisponible.GRPCPP.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPCPP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MSPCPP.ToString(), null, ProduitsDisponible.GRPCPPMSP.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPCPP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.IPBRICPP.ToString(), null, ProduitsDisponible.GRPCPPIPBRI.ToString(), null));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPCPP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ISCPP.ToString(), null, ProduitsDisponible.GRPCPPIS.ToString(), null));
        }
        #endregion

        #region (Instantiation > Flux Projections > Liee > GRP) GRP avec GRP Décès ET GRP Option

        /// <summary>
        /// NomBindingCodeProduitLiee is called here with three arguments, without the trailing null
        /// that the other pair bindings pass. The name comes from whichever overload builds it, so
        /// a lookup for these pairs must use the same form.
        /// </summary>
        private void LoadFluxProjectionCouvLieeGRPAvecGRPD()
        {
            Bind<IWorkflow>()
                .To<WorkflowProjectionCouvLieeGRPAvecGRPD>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceParent.ToString(), null, ProduitsDisponible.GarantieReserveeDiff.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceParentInverse.ToString(), null, ProduitsDisponible.GarantieReserveeDiffInverse.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceParentInverse.ToString(), null, ProduitsDisponible.GarantieReserveeParentDiff.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceConjointSurvivanant.ToString(), null, ProduitsDisponible.GarantieReserveeParentDiffInverse.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceConjointSurvivanant.ToString(), null, ProduitsDisponible.GarantieReserveeConjointSurvivantDiff.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceConjointSurvivanantInverse.ToString(), null, ProduitsDisponible.GarantieReserveeConjointSurvivantDiffInverse.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceDependant.ToString(), null, ProduitsDisponible.GarantieReserveeDependantDiff.ToString()));
            // GarantieReserveeDependantDiff is the second code for three first codes:
            // GarantieResidenceDependant, its Inverse form and GarantieResidenceEnfant.
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceDependantInverse.ToString(), null, ProduitsDisponible.GarantieReserveeDependantDiff.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionCouvLieeGRPAvecGRPD>().InSingletonScope().
                Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.GarantieResidenceEnfant.ToString(), null, ProduitsDisponible.GarantieReserveeDependantDiff.ToString()));
        }

        #endregion

        #region (Instantiation > Flux Projections > Temporaire

        /// <summary>
        /// The Temporaires family projection is keyed by a CalculFactory property, not by product
        /// codes.
        /// </summary>
        private void LoadFluxProjectionTemporaire()
        {
            Bind<IWorkflow>()
                .To<WorkflowProjectionTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleTemporairesBindingProjections);
        }

        #endregion

        #region (Instantiation > Flux Projections) T100

        /// <summary>
        /// T100 projections are keyed by product code alone, through the one-argument
        /// NomBindingCodeProduit. Unlike the MG and GRP projection keys they have no "Projections"
        /// qualifier, so a lookup for a T100 product must use the same one-argument form.
        /// </summary>
        private void LoadFluxProjectionT100()
        {

            Bind<IWorkflow>()
                .To<WorkflowProjectionT100>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.T100.ToString()));

            // The Inverse forms are separate enum members, so each needs its own binding to reach
            // WorkflowProjectionT100.
            Bind<IWorkflow>()
                .To<WorkflowProjectionT100>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.T100ClassiqueInverse.ToString()));

            Bind<IWorkflow>()
                .To<WorkflowProjectionT100>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.T100Vie.ToString()));

            Bind<IWorkflow>()
                .To<WorkflowProjectionT100>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.T100VieInverse.ToString()));
        }

        #endregion

        #region (Instantiation > Flux Projections > Vie Entière

        private void LoadFluxProjectionVieEntiere()
        {

            Bind<IWorkflow>()
                .To<WorkflowProjectionVieEntiere>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamillePermanentesBindingProjections);
        }

        #endregion

        /// <summary>
        /// Option projections, keyed by one-argument product codes. OptionSanteVie has its own
        /// class, three other health option codes share WorkflowProjectionOptSanteAutres, and the
        /// last binding gets WorkflowProjectionOptAutonomie.
        /// </summary>
        private void LoadFluxProjectionOpions()
        {
            Bind<IWorkflow>().To<WorkflowProjectionOptSanteVie>().InSingletonScope()
                              .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.OptionSanteVie.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionOptSanteAutres>().InSingletonScope()
                              .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.OptionSanteAgirCie.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionOptSanteAutres>().InSingletonScope()
                              .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.OptionSanteAgir.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionOptSanteAutres>().InSingletonScope()
                              .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.OptionSanteAutre.ToString()));
            Bind<IWorkflow>().To<WorkflowProjectionOptAutonomie>().InSingletonScope()
                              .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.OptionAutonomieAgeasEmprunteur.ToString()));
        }

        /// <summary>
        /// Fifteen PI_ codes share WorkflowProjectionGRP under "Projections". Codes that add a
        /// further suffix, such as PI_CV_MMA or PI_IP_AC, are other members, and the next loaders
        /// send them to other classes.
        /// </summary>
        private void LoadFluxProjectionGRP()
        {
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_GN.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_AV.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_CL.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_CV.ToString(), null, "Projections"));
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
        /// The _MMA, _AC, _MU and _FR codes go to their own workflow classes, although many share
        /// prefixes like PI_IP or PI_MR with the plain GRP codes above. The whole member name
        /// enters the key.
        /// </summary>
        private void LoadFluxProjectionMMA()
        {
            Bind<IWorkflow>().To<WorkflowProjectionMMA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_CV_MMA.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionMMA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_CA_MMA.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionMMA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_IP_MMA.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionMMA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MR_MMA.ToString(), null, "Projections"));
        }

        private void LoadFluxProjectionAC()
        {
            Bind<IWorkflow>().To<WorkflowProjectionAC>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MR_AC.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionAC>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MP_AC.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionAC>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_IP_AC.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionAC>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_IQ_AC.ToString(), null, "Projections"));
        }

        private void LoadFluxProjectionMU()
        {
            Bind<IWorkflow>().To<WorkflowProjectionMU>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_CV_MU.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionMU>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_RC_MU.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionMU>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_IP_MU.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionMU>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MR_MU.ToString(), null, "Projections"));
        }

        private void LoadFluxProjectionFR()
        {
            Bind<IWorkflow>().To<WorkflowProjectionFracture>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_FG_FR.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionFracture>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MR_FR.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionFracture>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_IP_FR.ToString(), null, "Projections"));
            Bind<IWorkflow>().To<WorkflowProjectionFracture>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_MP_FR.ToString(), null, "Projections"));
        }

        private void LoadFluxProjectionFRE()
        {
            Bind<IWorkflow>().To<WorkflowProjectionFRE>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PI_TC_FRE.ToString(), null, "Projections"));
        }

        #region Methodes privees de chargement des bindings

        /// <summary>
        /// Charge les bindings du flux de projections GA.
        /// </summary>
        private void LoadFluxProjectionGA() {
            // Four Panier codes share WorkflowProjectionGA under "Projections".
            this.Bind<IWorkflow>().To<WorkflowProjectionGA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierEldoradoGA.ToString(), null, "Projections"));
            this.Bind<IWorkflow>().To<WorkflowProjectionGA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierIndepmni.ToString(), null, "Projections"));
            this.Bind<IWorkflow>().To<WorkflowProjectionGA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierECC.ToString(), null, "Projections"));
            this.Bind<IWorkflow>().To<WorkflowProjectionGA>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PanierMutlimarche.ToString(), null, "Projections"));
        }

        /// <summary>
        /// Charge les bindings du flux de projections GAE.
        /// </summary>
        private void LoadFluxProjectionGAE() {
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
            // ProtectionOuPrevoyance and Harmonie have three workflow keys in this module:
            // "Projections" here, "Projections_1" in LoadFluxProjectionEPICPP, and
            // "RMCPotentiel_0" for WorkflowRMCEPI, which is an IWorkflowRMC binding.
            this.Bind<IWorkflow>().To<WorkflowProjectionEPI>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionOuPrevoyance.ToString(), null, "Projections"));
            this.Bind<IWorkflow>().To<WorkflowProjectionEPI>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Harmonie.ToString(), null, "Projections"));
        }

        /// <summary>
        /// Charge les bindings du flux de projections EPICPP.
        /// </summary>
        private void LoadFluxProjectionEPICPP() {
            // "Projections" + "_1" is a compile-time concatenation that gives "Projections_1".
            // That suffix is all that separates these keys from the EPI bindings for the same two
            // products.
            this.Bind<IWorkflow>().To<WorkflowProjectionEPICPP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionOuPrevoyance.ToString(), null, "Projections" + "_1"));
            this.Bind<IWorkflow>().To<WorkflowProjectionEPICPP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Harmonie.ToString(), null, "Projections" + "_1"));
        }

        /// <summary>
        /// Charge les bindings du flux de projections MGCPP
        /// </summary>
        private void LoadFluxProjectionMGCPP() {
            // MGCPP projections are keyed by platform 1037400001 and family PEVCPP_Deces, not by
            // product code.
            this.Bind<IWorkflow>().To<WorkflowProjectionMGCPP>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.PEVCPP_Deces, "Projections"));
        }

        /// <summary>
        /// Charge les bindings du flux de taux pour les calculs RMC 
        /// Attention la règle de surcharge est la suivante : On répertorie les cas Potentiel et 1 (Oui) car tout le reste va tomber en 0 (Non) 
        /// </summary>
        private void LoadFluxProjectionRMC() {
            // The "_1" group is bound, then the "_0" group. Both only add bindings, so this
            // sequence does not affect which workflow a name returns.
            this.LoadFluxProjectionRMCPotentiel1();
            this.LoadFluxProjectionRMCPotentiel0();
        }

        /// <summary>
        /// Charge les bindings du flux de calcul RMC à 1
        /// </summary>
        private void LoadFluxProjectionRMCPotentiel1() {
            // Twelve product codes map to WorkflowRMCTemporaire under "RMCPotentiel_1", text that
            // the compiler builds from the two literals.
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
            // WorkflowRMCSante is keyed by platform 1037400005 and "RMCPotentiel_1", with no
            // product. The same platform number keys WorkflowCommissionSoinsSanteGarantie under
            // "Commission".
            this.Bind<IWorkflowRMC>().To<WorkflowRMCSante>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, null, "RMCPotentiel" + "_1"));
        }


        /// <summary>
        /// Charge les bindings du flux de calcul RMC à 0
        /// </summary>
        private void LoadFluxProjectionRMCPotentiel0() {
            // Three groups under "RMCPotentiel_0": WorkflowRMCAutres by platform and family,
            // WorkflowNull for three product codes, and WorkflowRMCEPI for two product codes.
            this.LoadFluxProjectionRMCPotentielAutre();
            this.LoadFluxProjectionRMCAutreNonApplicable();
            this.LoadFluxProjectionRMCPotentielEPI();
        }

        /// <summary>
        /// Compléments spécifiques sur Potentiel 0
        /// </summary>
        private void LoadFluxProjectionRMCPotentielAutre() {
            // Five families on platform 1037400001 (PEVCPP, MGCPP, MGCPPTI, RP and Epargne) share
            // WorkflowRMCAutres, and the family is the only part of the key that varies.
            this.Bind<IWorkflowRMC>().To<WorkflowRMCAutres>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.PEVCPP, "RMCPotentiel" + "_0"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCAutres>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.MGCPP, "RMCPotentiel" + "_0"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCAutres>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001,FamilleProtection.MGCPPTI, "RMCPotentiel" + "_0"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCAutres>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001,FamilleProtection.RP, "RMCPotentiel" + "_0"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCAutres>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001,FamilleProtection.Epargne, "RMCPotentiel" + "_0"));
        }

        /// <summary>
        /// ProtectionOuPrevoyance and Harmonie get WorkflowRMCEPI under "RMCPotentiel_0".
        /// </summary>
        private void LoadFluxProjectionRMCPotentielEPI() {
            this.Bind<IWorkflowRMC>().To<WorkflowRMCEPI>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionOuPrevoyance.ToString(), null, "RMCPotentiel" + "_0"));
            this.Bind<IWorkflowRMC>().To<WorkflowRMCEPI>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Harmonie.ToString(), null, "RMCPotentiel" + "_0"));
        }

        #endregion

    // <summary>
    // Injecteur NInject de la couche métier Calcul
    // </summary>
        /// <summary>
        /// Formule de détermination du mode de calcul pour projection RMCPotentiel
        /// </summary>
        private void LoadFluxProjectionRMCAutreNonApplicable()
        {
            // string.Format("{0}_0", "RMCPotentiel") yields "RMCPotentiel_0", the same text as the
            // "RMCPotentiel" + "_0" used in the sibling methods. These three product keys
            // therefore belong to the same "_0" group, and they lead to WorkflowNull.
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflowRMC>().To<WorkflowNull>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.Temporaire.ToString(), null, string.Format("{0}_0", "RMCPotentiel")));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflowRMC>().To<WorkflowNull>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VieParticipante.ToString(), null, string.Format("{0}_0", "RMCPotentiel")));
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflowRMC>().To<WorkflowNull>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VieEntiere.ToString(), null, string.Format("{0}_0", "RMCPotentiel")));
        }

        /// <summary>
        /// Configure le ratio de commission
        /// </summary>
        private void LoadFluxCommissions()
        {
            // Commission workflows. The first three loaders use ready-made CalculFactory
            // properties. The others build product or platform and family keys that carry
            // "Commission".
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
            // The Temporaires commission is reached by a CalculFactory property, as are the
            // VieParticipante and VieEntiere commissions below.
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionTemporaire>().InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleTemporairesBindingCommission);
        }

        /// <summary>
        /// Configure le ratio de commission Vie Participante
        /// </summary>
        private void LoadFluxCommissionVieParticipante()
        {
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionVieParticipante>().InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeVieParticipanteFamilleTemporairesBindingCommission);
        }

        /// <summary>
        /// Configure le ratio de commission Vie Entière
        /// </summary>
        private void LoadFluxCommissionVieEntiere()
        {
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionVieEntiere>().InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamillePermanentesBindingCommission);
        }

        /// <summary>
        /// Configure le ratio de commission des options santé ou autonomie
        /// </summary>
        private void LoadFluxCommissionOptions()
        {
            // AccidentResidentielOptionSante and twenty Constante codes share
            // WorkflowCommissionOptionSanteAutresAvenants under "Commission".
            // AccidentResidentielOptionAutonomie at the end gets
            // WorkflowCommissionOptionAutonomie.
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
            this.Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowCommissionOptionAutonomie>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AccidentResidentielOptionAutonomie.ToString(), null, "Commission"));
        }

        /// <summary>
        /// Every product code in this method goes to WorkflowCommissionSoinsSanteGarantie under
        /// "Commission". Some codes are named members and others are numbers cast to
        /// ProduitsDisponible, whose keys take the member name or the digits from ToString(). After
        /// MoinsDe60Ans through PlusDe90Ans, a final binding keys the same class by platform
        /// 1037400005 with no product.
        /// </summary>
        private void LoadFluxCommissionGarantie()
        {
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSante2Mois.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteSr35.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteSr50.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VALVIVIOSanteSr65.ToString(), null, "Commission"));
            // (ProduitsDisponible)135 sits between named members. Whatever ToString() returns for
            // it becomes the product part of the key.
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
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)168).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(((ProduitsDisponible)169).ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MoinsDe60Ans.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.De60a70Ans.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()  
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.De70a90Ans.ToString(), null, "Commission"));
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PlusDe90Ans.ToString(), null, "Commission"));

            // Famille
            Bind<IWorkflow>().To<WorkflowCommissionSoinsSanteGarantie>().InSingletonScope().
               Named(Infrastructure.CalculFactory.NomBindingPlateformeFamille(1037400005, null, "Commission"));


        }

        #region Flux de commission

        /// <summary>
        /// Two E_PARGNER codes keyed with the two-argument form NomBindingCodeProduit(code,
        /// "Commission"). Here "Commission" is the second argument, while LoadFluxCommissionOptions
        /// and LoadFluxCommissionGarantie pass null second and "Commission" third. The name depends
        /// on the overload that builds it, so lookups must use the same form.
        /// </summary>
        private void LoadFluxCommissionEPI()
        {
            //Bind a réaliser pour tous les produits retournant WorkflowCommissionEPI
            Bind<IWorkflow>()
                .To<WorkflowCommissionEPI>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_INVESTISSEUR.ToString(), "Commission"));

            Bind<IWorkflow>()
               .To<WorkflowCommissionEPI>()
               .InSingletonScope()
               .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_PROF_LIBERALE.ToString(), "Commission"));
        }

        /// <summary>
        /// WorkflowCommissionMGINVTemporaire is keyed four times by platform and family, with the
        /// platform taken from (int)GarantiesComplementaires members, and twice by E_PARGNER
        /// product codes in the two-argument form.
        /// </summary>
        private void LoadFluxCommissionMGTemporaire()
        {
            //Bind a réaliser pour tous les produits retournant WorkflowCommissionMGINVTemporaire
            Bind<IWorkflow>()
                .To<WorkflowCommissionMGINVTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeFamille((int)GarantiesComplementaires.MGData, FamilleProtection.TemporaireInvalidité, "Commission"));

            // Three TemporaireInvaliditéMGINV families share the MGINV platform value. Only the
            // family separates their keys.
            Bind<IWorkflow>()
                .To<WorkflowCommissionMGINVTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeFamille((int)GarantiesComplementaires.MGINV, FamilleProtection.TemporaireInvaliditéMGINVModulé, "Commission"));

            Bind<IWorkflow>()
                .To<WorkflowCommissionMGINVTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeFamille((int)GarantiesComplementaires.MGINV, FamilleProtection.TemporaireInvaliditéMGINVConstant, "Commission"));

            Bind<IWorkflow>()
               .To<WorkflowCommissionMGINVTemporaire>()
               .InSingletonScope()
               .Named(CalculFactory.NomBindingPlateformeFamille((int)GarantiesComplementaires.MGINV, FamilleProtection.TemporaireInvaliditéMGINVConstantDecrochable, "Commission"));

            // E_PARGNER_PROTECTION and E_PARGNER_PROFESSIONS_LIBERALES use the same two-argument
            // form as the EPI commissions, with "Commission" in the second position.
            Bind<IWorkflow>()
                .To<WorkflowCommissionMGINVTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_PROTECTION.ToString(), "Commission"));

            Bind<IWorkflow>()
                .To<WorkflowCommissionMGINVTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.E_PARGNER_PROFESSIONS_LIBERALES.ToString(), "Commission"));

        }

        /// <summary>
        /// ViagereInvalidité and ViagereInvaliditéSansDID, both under
        /// (int)GarantiesComplementaires.MGData, share WorkflowCommissionMGPermanent. The same
        /// platform value with TemporaireInvalidité keys the MGINV commission above.
        /// </summary>
        private void LoadFluxCommissionMGPermanent()
        {
            //Bind a réaliser pour tous les produits retournant WorkflowCommissionMGPermanent
            Bind<IWorkflow>()
                .To<WorkflowCommissionMGPermanent>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeFamille((int)GarantiesComplementaires.MGData, FamilleProtection.ViagereInvalidité, "Commission"));

            Bind<IWorkflow>()
               .To<WorkflowCommissionMGPermanent>()
               .InSingletonScope()
               .Named(CalculFactory.NomBindingPlateformeFamille((int)GarantiesComplementaires.MGData, FamilleProtection.ViagereInvaliditéSansDID, "Commission"));
        }

        #endregion

        #region Sortie

        /// <summary>
        /// SortieVieTemporaire serves the Traditionnel Temporaires family through a CalculFactory
        /// property and four E_PARGNER products through one-argument product keys.
        /// </summary>
        private void LoadSortieVieTemporaire()
        {
            Bind<ICorrespondanceColonnes>().To<SortieVieTemporaire>()
                .InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleTemporaires);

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
        /// The VieParticipante Permanentes family name gets SortieParticipant, and the Traditionnel
        /// Permanentes name gets SortieViePermanent in the next loader. These are different
        /// properties, so the two bindings do not clash.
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
        /// Column maps keyed by product code alone, with no qualifier. These are
        /// ICorrespondanceColonnes bindings, so product keys built with "Projections" or
        /// "Commission" for workflows never meet them.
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

    // <summary>
    // Classe de modules avec Ninject
    // </summary>
        // Sortie

        /// <summary>
        /// Chargement des sorties pour les modules de GarantieGA
        /// </summary>
        private void LoadSortieGarantieGA()
        {
            // Four product codes share SortieGarantieGA. Each is a one-argument product key.
            Bind<ICorrespondanceColonnes>().To<SortieGarantieGA>().InSingletonScope().Named(CalculFactory.
                NomBindingCodeProduit(ProduitsDisponible.CouvAccidentHospitalisation.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieGarantieGA>().InSingletonScope().Named(CalculFactory.
                NomBindingCodeProduit(ProduitsDisponible.CouverturesComplementaires.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieGarantieGA>().InSingletonScope().Named(CalculFactory.
                NomBindingCodeProduit(ProduitsDisponible.AccidentVieRegimeArt83.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieGarantieGA>().InSingletonScope().Named(CalculFactory.
                NomBindingCodeProduit(ProduitsDisponible.ContratCollectifFacultatifIndemniteArret.ToString()));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de GarantieGAE
        /// </summary>
        private void LoadSortieGarantieGAE()
        {
            Bind<ICorrespondanceColonnes>().To<SortieGarantieGAE>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GarantieDecesMensualiteDifferee.ToString()));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de GarantieAE
        /// </summary>
        private void LoadSortieGarantieAE()
        {
            Bind<ICorrespondanceColonnes>().To<SortieGarantieAE>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GarantieDecesLogement.ToString()));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de GarantieEPI
        /// </summary>
        private void LoadSortieGarantieEPI()
        {
            Bind<ICorrespondanceColonnes>().To<SortieGarantieEPI>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PrevoyanceEmprunteur.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieGarantieEPI>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IndemniteTemporaireTotale.ToString()));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de SortieMGTemporaire
        /// </summary>
        private void LoadSortieMGTemporaire()
        {
            // Five product codes for SortieMGTemporaire. TemporaireCapitalConstant,
            // TemporaireCapitalConstantPretAmortissable and FinancementAlternatif are also first
            // codes of pairs in LoadSortieMGLieeTempGRP, where the pair key selects
            // SortieMGLieeTempGRP instead.
            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaire>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.TemporaireCourtTerme.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaire>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.TemporaireLongTerme.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaire>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.TemporaireCapitalConstant.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaire>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.TemporaireCapitalConstantPretAmortissable.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaire>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.FinancementAlternatif.ToString()));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de SortieMGTemporaireGRPD
        /// </summary>
        private void LoadSortieMGTemporaireGRPD()
        {
            // The GRPD product codes. PlusGRPDECRPerm, PlusGRPDECRPretAmortissable and
            // FinancementAlternatifGRPD are also first codes of pairs in
            // LoadSortieMGLieeTempGRPGRPD.
            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaireGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PlusGRPDECR.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaireGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PlusGRPDEcrRegul.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaireGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PlusGRPDECRPerm.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaireGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PlusGRPDECRPretAmortissable.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaireGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.FinancementAlternatifGRPD.ToString()));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de SortieMGLieeTempGRP
        /// </summary>
        private void LoadSortieMGLieeTempGRP()
        {
            // Pairs for SortieMGLieeTempGRP. TemporaireCapitalConstantPretAmortissable pairs with
            // two second codes and FinancementAlternatif with two, and each pair is a separate
            // key.
            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.TemporaireCapitalConstant.ToString(), null, ProduitsDisponible.GRPDualiseur.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.TemporaireCapitalConstantPretAmortissable.ToString(), null, ProduitsDisponible.TemporaireGRPCourtTerme.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.TemporaireCapitalConstantPretAmortissable.ToString(), null, ProduitsDisponible.TemporairePermGRP.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.FinancementAlternatif.ToString(), null, ProduitsDisponible.FinancementAlternatifGRP.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.FinancementAlternatif.ToString(), null, ProduitsDisponible.FinancementAlternatifPermGRP.ToString(), null));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de SortieMGCPPLiee
        /// </summary>
        private void LoadSortieMGCPPLiee()
        {
            // SortieMGCPPLiee is bound under a ready-made CalculFactory property for the CPP
            // family, not under a product pair.
            Bind<ICorrespondanceColonnes>().To<SortieMGCPPLiee>().InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleMaladiesGravesCPP);
        }

        /// <summary>
        /// Chargement des sorties pour les modules de SortieMGLieeTempGRPGRPD
        /// </summary>
        private void LoadSortieMGLieeTempGRPGRPD()
        {
            // The GRPD forms of the pairs in LoadSortieMGLieeTempGRP. TemporaireGRPCourtTerme and
            // TemporairePermGRP are second codes in both methods, but the first codes differ, so
            // the keys stay apart.
            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRPGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PlusGRPDECRPerm.ToString(), null, ProduitsDisponible.GRPDualiseur.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRPGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PlusGRPDECRPretAmortissable.ToString(), null, ProduitsDisponible.TemporaireGRPCourtTerme.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRPGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PlusGRPDECRPretAmortissable.ToString(), null, ProduitsDisponible.TemporairePermGRP.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRPGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.FinancementAlternatifGRPD.ToString(), null, ProduitsDisponible.FinancementAlternatifGRPGRPD.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRPGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.FinancementAlternatifGRPD.ToString(), null, ProduitsDisponible.FinancementAlternatifPermGRPGRPD.ToString(), null));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de SortieMGLieePermGRP
        /// </summary>
        private void LoadSortieMGLieePermGRP()
        {
            // PermanenteCapitalConstantPretAmortissable and PermanenteCourtTerme share the second
            // code TemporaireCapitalConstantLieePermGRPPretAmortissable. The first code is what
            // separates their keys.
            Bind<ICorrespondanceColonnes>().To<SortieMGLieePermGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PermanenteCapitalConstant.ToString(), null, ProduitsDisponible.TemporaireCapitalConstantLieePermGRP.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieePermGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PermanenteCapitalConstantPretAmortissable.ToString(), null, ProduitsDisponible.TemporaireCapitalConstantLieePermGRPPretAmortissable.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieePermGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PermanenteCourtTerme.ToString(), null, ProduitsDisponible.TemporaireCapitalConstantLieePermGRPPretAmortissable.ToString(), null));
        }

        /// <summary>
        /// SortieMGLieeGRP is the second code of two pairs in this method and of the GAVGRP,
        /// GRPDGMGEGRP and GAVGMGEGRP pairs below. The first code tells those keys apart.
        /// </summary>
        private void LoadSortieMGLieePermGRPGRPD()
        {
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieePermGRPGRPD>()
                .InSingletonScope()
                .Named(
                    Infrastructure.CalculFactory.NomBindingCodeProduitLiee(
                        ProduitsDisponible.MGLieePermGRP.ToString(), 
                        null, ProduitsDisponible.SortieMGLieePermGRPGRPD.ToString(), 
                        null));
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieePermGRPGRPD>()
                .InSingletonScope()
                .Named(
                    Infrastructure.CalculFactory.NomBindingCodeProduitLiee(
                        ProduitsDisponible.MGLieeAnnuellesGRP.ToString(), 
                        null, ProduitsDisponible.SortieMGLieeGRP.ToString(), 
                        null));
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieePermGRPGRPD>()
                .InSingletonScope()
                .Named(
                    Infrastructure.CalculFactory.NomBindingCodeProduitLiee(
                        ProduitsDisponible.MGLieeFractionnairesGRP.ToString(), 
                        null, 
                        ProduitsDisponible.SortieMGLieeGRP.ToString(), null));
        }

        private void LoadSortieMGLieeGAVGRP()
        {
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieeGAVGRP>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MGLieeGAVGRP.ToString(), 
                    null, ProduitsDisponible.SortieMGLieeGRP.ToString(), null));
        }

        /// <summary>
        /// This pair uses SortieMGLieeGMGEGRP as its second code rather than SortieMGLieeGRP.
        /// </summary>
        private void LoadSortieMGLieeGMGEGRP()
        {
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieeGMGEGRP>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MGLieeGMGEGRP.ToString(), 
                    null, ProduitsDisponible.SortieMGLieeGMGEGRP.ToString(), null));
        }

        private void LoadSortieMGLieeGRPDGMGEGRP()
        {
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieeGRPDGMGEGRP>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MGLieeGRPDGMGEGRP.ToString(),
                    null, ProduitsDisponible.SortieMGLieeGRP.ToString(), null));
        }

        private void LoadSortieMGLieeGAVGMGEGRP()
        {
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieeGAVGMGEGRP>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MGLieeGAVGMGEGRP.ToString(),
                    null, ProduitsDisponible.SortieMGLieeGRP.ToString(), null));
        }

        /// <summary>
        /// Six insured premium rate interfaces each get one unnamed singleton.
        /// ITauxAjustementDePrimeAssure has an unnamed TauxZero binding plus named ones: the real
        /// reader for a VieParticipante category key with family PermanentesMonoCombinees and for
        /// the Traditionnel category key, and TauxZero again for two product codes.
        /// </summary>
        private void LoadTypeTauxDePrime()
        {
            Bind<ITauxDePrimeAssure>().To<TauxDePrimeAssure>().InSingletonScope();
            Bind<ITauxDePrimeAssureBaseAvecGAV>().To<TauxDePrimeAssureBaseAvecGAV>().InSingletonScope();
            Bind<ITauxDePrimeAssureBaseAvecGMGE>().To<TauxDePrimeAssureBaseAvecGMGE>().InSingletonScope();
            Bind<ITauxDePrimeAssureBaseAvecGRPD>().To<TauxDePrimeAssureBaseAvecGRPD>().InSingletonScope();
            Bind<ITauxDePrimeAssureBaseMG>().To<TauxDePrimeAssureBaseMG>().InSingletonScope();
            Bind<ITauxDePrimeAssureCie>().To<TauxDePrimeAssureCie>().InSingletonScope();
            // Ninject's To<T> requires T to implement the bound interface. TauxZero is bound to
            // many rate interfaces in this module, so it must implement each of them.
            Bind<ITauxAjustementDePrimeAssure>().To<TauxZero>().InSingletonScope();
            // This key combines a category value, cast to int, with the family
            // PermanentesMonoCombinees. It is the one ITauxAjustementDePrimeAssure key that
            // carries a family.
            Bind<ITauxAjustementDePrimeAssure>()
                .To<TauxAjustementDePrimeAssure>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingPlateformeFamille((int)Categorie.VieParticipante,
                    FamilleProtection.PermanentesMonoCombinees));
            // The one-argument NomBindingPlateformeFamille form: a category value only, with no
            // family or qualifier.
            Bind<ITauxAjustementDePrimeAssure>().To<TauxAjustementDePrimeAssure>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingPlateformeFamille((int)Categorie.Traditionnel));
            // Two product codes are bound to TauxZero by product key, while the category key gives
            // the real reader. Which key applies to a given product depends on the names the
            // lookup builds and tries.
            Bind<ITauxAjustementDePrimeAssure>().To<TauxZero>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.SortieAssuranceLiberee.ToString()));
            Bind<ITauxAjustementDePrimeAssure>().To<TauxZero>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.TransfertBaseSortieLiberee.ToString()));
            // ITauxAjustementDePrimeAssureSansRabais has the same shape: an unnamed TauxZero, and
            // the real reader under the Traditionnel category only.
            Bind<ITauxAjustementDePrimeAssureSansRabais>().To<TauxZero>().InSingletonScope();
            Bind<ITauxAjustementDePrimeAssureSansRabais>()
                .To<TauxAjustementDePrimeAssureSansRabais>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingPlateformeFamille((int)Categorie.Traditionnel));
        }

        /// <summary>
        /// Six interfaces, each with one unnamed singleton binding and no named alternatives.
        /// </summary>
        private void LoadTypeTraitementSurprimeAllege()
        {
            Bind<ITraitementSurprime>().To<TraitementSurprime>().InSingletonScope();
            Bind<ITauxDeSurprimeAllegeAssure>().To<TauxDeSurprimeAllegeAssure>().InSingletonScope();
            Bind<ITauxDeSurprimeAllegeAssureBaseMG>().To<TauxDeSurprimeAllegeAssureBaseMG>().InSingletonScope();
            Bind<ITauxDeSurprimeAllegeAssureBaseAvecGMGE>().To<TauxDeSurprimeAllegeAssureBaseAvecGMGE>().InSingletonScope();
            Bind<ITauxDeSurprimeAllegeAssureBaseAvecGRPD>().To<TauxDeSurprimeAllegeAssureBaseAvecGRPD>().InSingletonScope();
            Bind<ITauxDeSurprimeAllegeAssureBaseAvecGAV>().To<TauxDeSurprimeAllegeAssureBaseAvecGAV>().InSingletonScope();
        }

        /// <summary>
        /// ITauxDePrimeUniqueNetteAssure has an unnamed TauxZero, the real reader under the
        /// Traditionnel and VieParticipante Permanentes family names, and TauxZero by name for four
        /// MGLiee product codes.
        /// </summary>
        private void LoadTypeAssuranceLiberee()
        {
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxZero>().InSingletonScope();
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxDePrimeUniqueNetteAssure>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingPlateformeTraditionnelFamillePermanentes);
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxDePrimeUniqueNetteAssure>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingPlateformeVieParticipanteFamillePermanentes);
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxZero>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGLieeGAV.ToString()));
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxZero>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGLieeGMGE.ToString()));
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxZero>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGLieeGAVGMGE.ToString()));
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxZero>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGLieeGRPDGMGE.ToString()));
        }

        /// <summary>
        /// ITauxDeValeurRachatAssure has an unnamed TauxZero and the real reader under the
        /// Traditionnel Permanentes property and for PARRIV2 to PARRIV4. The four MPAYN codes are
        /// bound to TauxZero by name.
        /// </summary>
        private void LoadTypeValeurRachat()
        {
            Bind<ITauxDeValeurRachatAssure>().To<TauxZero>().InSingletonScope();
            Bind<ITauxDeValeurRachatAssure>().To<TauxDeValeurRachatAssure>().InSingletonScope().Named(CalculFactory.NomBindingTraditionnelFamillePermanentes);

            Bind<ITauxDeValeurRachatAssure>().To<TauxDeValeurRachatAssure>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PARRIV2.ToString())); ;
            Bind<ITauxDeValeurRachatAssure>().To<TauxDeValeurRachatAssure>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PARRIV3.ToString())); ;
            Bind<ITauxDeValeurRachatAssure>().To<TauxDeValeurRachatAssure>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PARRIV4.ToString())); ;

            Bind<ITauxDeValeurRachatAssure>().To<TauxZero>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MPAYN.ToString())); ;
            Bind<ITauxDeValeurRachatAssure>().To<TauxZero>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MPAYNM.ToString())); ;
            Bind<ITauxDeValeurRachatAssure>().To<TauxZero>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MPAYNC.ToString())); ;
            Bind<ITauxDeValeurRachatAssure>().To<TauxZero>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MPAYNMC.ToString())); ;
        }
        private void LoadTypeTraitementRemboursementDesPrimes()
        {
            Bind<ITraitementRemboursementDesPrimes>().To<TraitementRemboursementDesPrimes>().InSingletonScope();
            Bind<ITauxRemboursementDesPrimes>().To<TauxRemboursementDesPrimes>().InSingletonScope();
        }
        /// <summary>
        /// ITauxDividende has a real reader only under the VieParticipante Permanentes family name.
        /// Apart from that name, its only binding is the unnamed TauxZero.
        /// </summary>
        private void LoadValeursDividende()
        {
            Bind<ITauxDividende>().To<TauxZero>().InSingletonScope();

            Bind<ITauxDividende>().To<TauxDividende>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieParticipanteFamillePermanentes);
        }
        /// <summary>
        /// Rate bindings for platform 1037400003, keyed by the qualifiers of the scenario
        /// workflows. "3", the qualifier of WorkflowProjectionScenarioPARBAL, gets TauxCoutBAL,
        /// TauxDeValeurRachatBAL and TauxDividendeBAL. "32", the qualifier of
        /// WorkflowProjectionScenarioPARSupplement, gets those three and TauxCoutT1. Each interface
        /// also has an unnamed TauxZero binding.
        /// </summary>
        private void LoadValeursOptionParticipation()
        {
            Bind<ITauxCoutT1>().To<TauxZero>().InSingletonScope();
            Bind<ITauxCoutT1>().To<TauxCoutT1>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "32"));
            Bind<ITauxCoutBAL>().To<TauxZero>().InSingletonScope();
            Bind<ITauxCoutBAL>().To<TauxCoutBAL>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "3"));
            Bind<ITauxCoutBAL>().To<TauxCoutBAL>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "32"));
            Bind<ITauxDeValeurRachatBAL>().To<TauxZero>().InSingletonScope();
            Bind<ITauxDeValeurRachatBAL>().To<TauxDeValeurRachatBAL>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "3"));
            Bind<ITauxDeValeurRachatBAL>().To<TauxDeValeurRachatBAL>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "32"));
            Bind<ITauxDividendeBAL>().To<TauxZero>().InSingletonScope();
            Bind<ITauxDividendeBAL>().To<TauxDividendeBAL>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "3"));
            Bind<ITauxDividendeBAL>().To<TauxDividendeBAL>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "32"));
        }
        /// <summary>
        /// The only ITauxFraisPolice binding, unnamed and singleton.
        /// </summary>
        private void LoadLectureFraisPolice()
        {
            Bind<ITauxFraisPolice>().To<TauxFraisPolice>().InSingletonScope();

        }
        /// <summary>
        /// ITauxQXAssure has the real reader under the Traditionnel Temporaires and Permanentes
        /// names, and an unnamed TauxZero binding.
        /// </summary>
        private void LoadLectureTauxQX()
        {

            Bind<ITauxQXAssure>().To<TauxZero>().InSingletonScope();
            Bind<ITauxQXAssure>().To<TauxQXAssure>().InSingletonScope().Named(CalculFactory.NomBindingTraditionnelFamilleTemporaires);
            Bind<ITauxQXAssure>().To<TauxQXAssure>().InSingletonScope().Named(CalculFactory.NomBindingTraditionnelFamillePermanentes);
        }
        /// <summary>
        /// IExtracteurAssure has ExtracteurAssureStandard without a name, and
        /// ExtracteurAssureAgeEquivalent under the family Temporaires with no platform and three
        /// qualifier strings.
        /// </summary>
        private void LoadProjectionsConjointe()
        {
            Bind<IExtracteurAssure>().To<ExtracteurAssureStandard>().InSingletonScope();
            // "2" and "3" are qualifier text with a null platform. They are the same strings that
            // key scenario workflows on platform 1037400003, but those are IWorkflow bindings with
            // a platform number, so neither the interface nor the key is shared.
            Bind<IExtracteurAssure>().To<ExtracteurAssureAgeEquivalent>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, FamilleProtection.Temporaires, "2"));
            Bind<IExtracteurAssure>().To<ExtracteurAssureAgeEquivalent>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, FamilleProtection.Temporaires, "3"));
            // Here "1037400001" is passed as qualifier text, not as the integer first argument
            // used elsewhere, and the platform slot is null. The key differs from any key built
            // with 1037400001 as platform, and a lookup reaches it only by passing that text as
            // qualifier.
            Bind<IExtracteurAssure>().To<ExtracteurAssureAgeEquivalent>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, FamilleProtection.Temporaires, "1037400001"));
        }
        /// <summary>
        /// The only ITauxDeCommission binding, unnamed and singleton.
        /// </summary>
        private void LoadLectureTauxCommission()
        {
            Bind<ITauxDeCommission>().To<TauxDeCommission>().InSingletonScope();
        }
    }
}
