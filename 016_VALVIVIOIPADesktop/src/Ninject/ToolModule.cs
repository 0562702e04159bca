/*
 * Registers the hashing, resource, configuration and signature-validation tools, each as one
 * shared instance.
 */
using FendeVan.Clients.Quanedor.Core.Tools;
using FendeVan.Core.Tools;
using FendeVan.Core.Tools.Interfaces;
using Ninject.Modules;
using Ninject.Syntax;

namespace VALVIVIO.IPA.Desktop.Ninject
{
  public class ToolModule : NinjectModule
  {
    /// <inheritdoc />
    public override void Load()
    {
      // Every IHasherTool consumer gets SHA-512 hashing, so changing this class changes the hash
      // for all callers.
      Bind<IHasherTool>().To<SHA512HasherTool>().InSingletonScope();
      Bind<IResourceTool>().To<ResourceTool>().InSingletonScope();
      Bind<IConfigurationTool>().To<ConfigurationTool>().InSingletonScope();
      Bind<IOutilValidationSignature>().To<OutilValidationSignature>().InSingletonScope();
    }
  }
}
