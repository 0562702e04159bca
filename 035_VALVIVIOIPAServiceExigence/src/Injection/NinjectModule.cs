/*
 * Registers the Ninject bindings for the exigences service. The business component uses Ninject's
 * default transient scope, while the TPP factory and the workflow are singletons.
 */
using System;

using System.Configuration;

using Ninject.Modules;
using Ninject.Syntax;

using VALVIVIO.IPA.Service.Exigence.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessWorkflow;

using VALVIVIO.IPA.Service.Exigence.BusinessComponent;
using VALVIVIO.IPA.Service.Exigence.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Exigence.Injection
{
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        #region Methodes

        public override void Load()
        {
            // Convert.ToBoolean returns false for a missing setting (null) and throws
            // FormatException for any text other than true or false.
            bool isDesktopMode = Convert.ToBoolean(ConfigurationManager.AppSettings["DesktopMode"]);
            bool isTppLocal = Convert.ToBoolean(ConfigurationManager.AppSettings["TPPLocal"]);
            this.Bind<Interface.BusinessComponent.IExigence>().To<Exigence.BusinessComponent.Exigence>();
            this.Bind<IServiceTPPFactory>()
                .To<ServiceTPPFactory>()
                .InSingletonScope()
                .WithConstructorArgument<bool>(isDesktopMode || isTppLocal);

            // Since the workflow is a singleton, every call shares the single component instance
            // it was built with.
            this.Bind<Interface.BusinessWorkflow.IExigence>().To<Exigence.BusinessWorkflow.Exigence>().InSingletonScope();
        }
        #endregion Methodes
    }
}
