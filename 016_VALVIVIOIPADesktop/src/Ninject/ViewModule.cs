/*
 * Registers the three windows as singletons, then exposes each again under IView so they can be
 * resolved together.
 */
using VALVIVIO.IPA.Desktop.Views;
using Ninject;
using Ninject.Modules;

namespace VALVIVIO.IPA.Desktop.Ninject
{
  public class ViewModule : NinjectModule
  {
    /// <inheritdoc />
    public override void Load()
    {
      Bind<IDesktopApplicationWindow>().To<DesktopApplicationWindow>().InSingletonScope();
      Bind<ISyncWindow>().To<SyncWindow>().InSingletonScope();
      Bind<IUpdateServiceWindow>().To<UpdateServiceWindow>().InSingletonScope();
      // TryGet returns null instead of throwing if the window can't be resolved; the singleton
      // scope above means each IView binding yields the same window object every time.
      Bind<IView>().ToMethod(c => c.Kernel.TryGet<IDesktopApplicationWindow>());
      Bind<IView>().ToMethod(c => c.Kernel.TryGet<ISyncWindow>());
      Bind<IView>().ToMethod(c => c.Kernel.TryGet<IUpdateServiceWindow>());
    }
  }
}
