using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Entree;
using Ninject;
using Ninject.Modules;

namespace VALVIVIO.IPA.Service.Calcul.Injection
{
    /// <summary>
    /// Module d'injection du service de calcul.
    /// </summary>
    public class CalculModule : NinjectModule
    {
        /// <summary>
        /// Charge le module d'injection du service de calcul.
        /// </summary>
        public override void Load()
        {
            // Both services are singletons, so one instance is shared by every request resolved
            // from this kernel; any state they hold is shared too.
            this.Bind<IExtracteurPolicy>().To<ExtracteurPolicy>().InSingletonScope();
            this.Bind<ICalculDataReader>().To<CalculDataReader>().InSingletonScope();
        }
    }
}
