/*
 * Registers the view models for the sync and update-service windows, one shared instance each.
 */
using VALVIVIO.IPA.Desktop.ViewModels;
using Ninject.Modules;

namespace VALVIVIO.IPA.Desktop.Ninject
{
  public class ViewModelModule : NinjectModule
  {
    /// <inheritdoc />
    public override void Load()
    {
      Bind<ISyncWindowViewModel>().To<SyncWindowViewModel>().InSingletonScope();
      Bind<IUpdateServiceViewModel>().To<UpdateServiceViewModel>().InSingletonScope();
    }
  }
}
