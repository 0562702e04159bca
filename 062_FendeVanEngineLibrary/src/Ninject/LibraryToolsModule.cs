/*
 * Binds each tool interface to its implementation in singleton scope, so every consumer resolving
 * from the same kernel shares a single instance of each tool.
 */
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject.Modules;

namespace FendeVan.Engine.Library.Ninject
{
    public class LibraryToolsModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IActivityTool>().To<ActivityTool>().InSingletonScope();
            Bind<IContextOutputTool>().To<ContextOutputTool>().InSingletonScope();
            Bind<IPlanTool>().To<PlanTool>().InSingletonScope();
            Bind<IPolicyTool>().To<PolicyTool>().InSingletonScope();
            Bind<ISegmentTool>().To<SegmentTool>().InSingletonScope();
        }
    }
}
