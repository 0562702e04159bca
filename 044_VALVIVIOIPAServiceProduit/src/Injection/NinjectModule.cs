/*
 * Registers with Ninject which concrete class answers each interface of the product service:
 * assembleurs, business components, business workflows, services and cache helpers. Ninject calls
 * Load when the module is added to a kernel. Each later request for an interface then gets the
 * bound class, built through its constructor, with the constructor's parameters resolved from
 * these same bindings. Every binding is singleton-scoped, so one instance per kernel is shared by
 * all consumers. The aliases are needed because names such as ProduitGarantie exist in the
 * BusinessComponent, BusinessWorkflow and Service namespaces at once.
 */
using VALVIVIO.IPA.Service.Produit.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Helpers;
using Ninject.Modules;
using BCProduit = VALVIVIO.IPA.Service.Produit.Assembleur.Produit;
using BCRegroupement = VALVIVIO.IPA.Service.Produit.Assembleur.Regroupement;
using BCCodeDePlan = VALVIVIO.IPA.Service.Produit.Assembleur.CodeDePlan;
using IBCProduit = VALVIVIO.IPA.Service.Produit.Interface.Assembleur.IProduit;
using IBCRegroupement = VALVIVIO.IPA.Service.Produit.Interface.Assembleur.IRegroupement;
using IBCCodeDePlan = VALVIVIO.IPA.Service.Produit.Interface.Assembleur.ICodeDePlan;
using BCGestionCodeDePlan = VALVIVIO.IPA.Service.Produit.BusinessComponent.GestionCodeDePlan;
using IBCGestionCodeDePlan = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IGestionCodeDePlan;
using BCConfigurationProduit = VALVIVIO.IPA.Service.Produit.BusinessComponent.ConfigurationProduit;
using IBCConfigurationProduit = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IConfigurationProduit;
using BCProduitGarantie = VALVIVIO.IPA.Service.Produit.BusinessComponent.ProduitGarantie;
using IBCProduitGarantie = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IProduitGarantie;
using BCRegroupementProduit = VALVIVIO.IPA.Service.Produit.BusinessComponent.RegroupementProduit;
using IBCRegroupementProduit = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IRegroupementProduit;
using BCProduitProtection = VALVIVIO.IPA.Service.Produit.BusinessComponent.ProduitProtection;
using IBCProduitProtection = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IProduitProtection;
using BCProduitPolice = VALVIVIO.IPA.Service.Produit.BusinessComponent.ProduitPolice;
using IBCProduitPolice = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IProduitPolice;
using BWProduitGarantie = VALVIVIO.IPA.Service.Produit.BusinessWorkflow.ProduitGarantie;
using IBWProduitGarantie = VALVIVIO.IPA.Service.Produit.Interface.BusinessWorkflow.IProduitGarantie;
using BWProduitProtection = VALVIVIO.IPA.Service.Produit.BusinessWorkflow.ProduitProtection;
using IBWProduitProtection = VALVIVIO.IPA.Service.Produit.Interface.BusinessWorkflow.IProduitProtection;
using IServiceGestionCodeDePlan = VALVIVIO.IPA.Service.Produit.Interface.Service.IGestionCodeDePlan;
using ServiceGestionCodeDePlan = VALVIVIO.IPA.Service.Produit.Service.GestionCodeDePlan;
using IServiceConfigurationProduit = VALVIVIO.IPA.Service.Produit.Interface.Service.IConfigurationProduit;
using ServiceConfigurationProduit = VALVIVIO.IPA.Service.Produit.Service.ConfigurationProduit;
using IServiceRegroupementProduit = VALVIVIO.IPA.Service.Produit.Interface.Service.IRegroupementProduit;
using ServiceRegroupementProduit = VALVIVIO.IPA.Service.Produit.Service.RegroupementProduit;
using IServiceProduitGarantie = VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitGarantie;
using ServiceProduitGarantie = VALVIVIO.IPA.Service.Produit.Service.ProduitGarantie;
using IServiceProduitPolice = VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitPolice;
using ServiceProduitPolice = VALVIVIO.IPA.Service.Produit.Service.ProduitPolice;
using IServiceProduitProtection = VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitProtection;
using ServiceProduitProtection = VALVIVIO.IPA.Service.Produit.Service.ProduitProtection;
using IHelperPolicyProductCache = VALVIVIO.IPA.Service.Produit.Interface.Helpers.IPolicyProductCache;
using IHelperInternalPolicyProductCache = VALVIVIO.IPA.Service.Produit.Interface.Helpers.IInternalPolicyProductCache;
using IHelperCoverageProductCache = VALVIVIO.IPA.Service.Produit.Interface.Helpers.ICoverageProductCache;
using IHelperInternalCoverageProductCache = VALVIVIO.IPA.Service.Produit.Interface.Helpers.IInternalCoverageProductCache;
using HelperPolicyProductCache = VALVIVIO.IPA.Service.Produit.Helpers.PolicyProductCache;
using HelperCoverageProductCache = VALVIVIO.IPA.Service.Produit.Helpers.CoverageProductCache;
using IRuntimeCacheHelper = VALVIVIO.IPA.Service.Produit.Helpers.IRuntimeCacheHelper;
using RuntimeCacheHelper = VALVIVIO.IPA.Service.Produit.Helpers.RuntimeCacheHelper;

namespace VALVIVIO.IPA.Service.Produit.Injection
{
    /// <summary>
    /// The base type is written in full because inside this namespace the simple name NinjectModule
    /// would resolve to this class itself rather than to Ninject's module type.
    /// </summary>
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        /// <summary>
        /// Only records bindings and builds no instance here, so the order of the Bind calls does
        /// not matter; each singleton is created on its first request.
        /// </summary>
        public override void Load()
        {
            //Assembleurs
            Bind<IBCProduit>().To<BCProduit>().InSingletonScope();
            Bind<IBCRegroupement>().To<BCRegroupement>().InSingletonScope();
            Bind<IBCCodeDePlan>().To<BCCodeDePlan>().InSingletonScope();

            //BusinessComponent
            Bind<IBCGestionCodeDePlan>().To<BCGestionCodeDePlan>().InSingletonScope();
            // Consumed by the Service ConfigurationProduit bound below, which wraps each result in
            // a ReponseService whose EstSucces is true only when that result is not null.
            Bind<IBCConfigurationProduit>().To<BCConfigurationProduit>().InSingletonScope();
            // Together with the workflow binding for IBWProduitGarantie, this satisfies both
            // constructor parameters of the Service ProduitGarantie; without either binding,
            // resolving that service fails.
            Bind<IBCProduitGarantie>().To<BCProduitGarantie>().InSingletonScope();
            Bind<IBCRegroupementProduit>().To<BCRegroupementProduit>().InSingletonScope();
            Bind<IBCProduitProtection>().To<BCProduitProtection>().InSingletonScope();
            // Required by the Service ProduitPolice, whose only constructor parameter is this
            // interface.
            Bind<IBCProduitPolice>().To<BCProduitPolice>().InSingletonScope();

            //BusinessWorkflow
            Bind<IBWProduitGarantie>().To<BWProduitGarantie>().InSingletonScope();
            Bind<IBWProduitProtection>().To<BWProduitProtection>().InSingletonScope();

            //Service
            Bind<IServiceGestionCodeDePlan>().To<ServiceGestionCodeDePlan>().InSingletonScope();
            // Services sit on top of the business components; since both layers are singletons,
            // the component a service receives is created once and shared for the kernel's
            // lifetime.
            Bind<IServiceConfigurationProduit>().To<ServiceConfigurationProduit>().InSingletonScope();
            Bind<IServiceRegroupementProduit>().To<ServiceRegroupementProduit>().InSingletonScope();
            Bind<IServiceProduitGarantie>().To<ServiceProduitGarantie>().InSingletonScope();
            Bind<IServiceProduitPolice>().To<ServiceProduitPolice>().InSingletonScope();
            Bind<IServiceProduitProtection>().To<ServiceProduitProtection>().InSingletonScope();

            //Helper
            Bind<IHelperPolicyProductCache, IHelperInternalPolicyProductCache>().To<HelperPolicyProductCache>().InSingletonScope();
            // Binding two interfaces in one call makes both resolve to the same single
            // CoverageProductCache instance, so any state it holds is seen through either
            // interface; the policy cache binding just above works the same way.
            Bind<IHelperCoverageProductCache, IHelperInternalCoverageProductCache>().To<HelperCoverageProductCache>().InSingletonScope();
            // Also a singleton, so any state it holds is shared by every class that receives it.
            Bind<IRuntimeCacheHelper>().To<RuntimeCacheHelper>().InSingletonScope();
        }
    }
}
