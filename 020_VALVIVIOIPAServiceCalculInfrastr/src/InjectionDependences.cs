/*
 * Registers the calculation services in the shared Ninject kernel by loading the modules of ten
 * assemblies: traditional, universal life and support calculation, their access layers and
 * formulas, plus the common calculation and formula assemblies. A lock and a check on one module
 * name let repeated or concurrent calls load them only once.
 */
using System.Reflection;
using CalculModuleTraditionnel = VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection.CalculModule;
using CalculAccessLayerModuleTraditionnel = VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.Injection.CalculModule;
using CalculFormuleModuleTraditionnel = VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.Injection.CalculModule;
using CalculModuleVieUniverselle = VALVIVIO.IPA.Service.Calcul.VieUniverselle.Injection.CalculModule;
using CalculAccessLayerModuleVieUniverselle = VALVIVIO.IPA.Service.Calcul.VieUniverselle.AccessLayer.Injection.CalculModule;
using CalculFormuleModuleVieUniverselle = VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.Injection.CalculModule;
using CalculModuleSupport = VALVIVIO.IPA.Service.Calcul.Support.Injection.CalculModule;
using CalculAccessLayerModuleSupport = VALVIVIO.IPA.Service.Calcul.Support.AccessLayer.Injection.CalculModule;
using CalculModule = VALVIVIO.IPA.Service.Calcul.Injection.CalculModule;
using CalculFormuleModule = VALVIVIO.IPA.Service.Calcul.Formules.Injection.CalculModule;
using Ninject;


namespace VALVIVIO.IPA.Service.Calcul.Infrastructure
{
    public static class InjectionDependences
    {
        /// <summary>
        /// Serializes callers so two threads cannot both pass the check and load the same modules
        /// twice.
        /// </summary>
        private static readonly object _syncLock = new object();

        public static void Initialiser()
        {
            IKernel services = InjectionKernel.Instance;
            services = InjectionKernel.Instance;
            lock (_syncLock)
            {
                // Ninject names a module by its full type name by default, so this matches the
                // CalculModule loaded below; once that load has run, later calls skip the whole
                // block.
                if (!(services.HasModule("VALVIVIO.IPA.Service.Calcul.Injection.CalculModule")))
                {
                    services.Load(typeof(CalculModuleTraditionnel).Assembly);
                    services.Load(typeof(CalculAccessLayerModuleTraditionnel).Assembly);
                    services.Load(typeof(CalculFormuleModuleTraditionnel).Assembly);

                    services.Load(typeof(CalculModuleVieUniverselle).Assembly);
                    services.Load(typeof(CalculAccessLayerModuleVieUniverselle).Assembly);
                    services.Load(typeof(CalculFormuleModuleVieUniverselle).Assembly);

                    services.Load(typeof(CalculModuleSupport).Assembly);
                    services.Load(typeof(CalculAccessLayerModuleSupport).Assembly);
                    // This assembly supplies the module the guard above looks for.
                    services.Load(typeof(CalculModule).Assembly);
                    services.Load(typeof(CalculFormuleModule).Assembly);
                }
            }
        }
    }
}
