/*
 * Registers the library's helper services with Ninject. Most bindings use singleton scope, so one
 * instance serves the whole kernel. IIllustrationResultHelper, IIllustrationResponse and
 * ITransformHelper have no scope, so they get a new instance on each resolution.
 */
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject.Modules;
using FendeVan.Engine.Library.XSL;

namespace FendeVan.Engine.Library.Ninject
{
    public class LibraryHelpersModule : NinjectModule
    {
        private static log4net.ILog _log = log4net.LogManager.GetLogger("LibraryHelpersModule");

        public override void Load()
        {
            _log.Debug("Load Library");

            Bind<IAsHelper>().To<AsHelper>().InSingletonScope();
            // PolicyDcl resolves ISqlHelper from the kernel for every fund query; with this
            // binding, all those calls share one SqlHelper.
            Bind<ISqlHelper>().To<SqlHelper>().InSingletonScope();
            Bind<IConditionHelper>().To<ConditionHelper>().InSingletonScope();
            Bind<IIllustrationResultHelper>().To<IllustrationResultHelper>();
            Bind<IExtractor>().To<Extractor>().InSingletonScope();
            Bind<IRequestTransformHelper>().To<RequestTransformHelper>().InSingletonScope();
            Bind<IRateCache>().To<RateCache>().InSingletonScope();
           
            Bind<IIllustrationResponse>().To<IllustrationResponse>();

            Bind<ITransformHelper>().To<TransformHelper>();
        }
    }
}
