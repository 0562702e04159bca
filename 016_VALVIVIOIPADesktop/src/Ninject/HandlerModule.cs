/*
 * Binds the CefSharp browser handler interfaces to the desktop's own handler classes.
 */
using CefSharp;
using VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler;
using Ninject.Modules;
using Ninject.Syntax;

namespace VALVIVIO.IPA.Desktop.Ninject
{
  public class HandlerModule : NinjectModule
  {
    /// <inheritdoc />
    public override void Load()
    {
      // The first four bindings have no scope, so each resolution creates a new handler.
      Bind<IDownloadHandler>().To<DownloadHandler>();
      Bind<IRequestHandler>().To<AuthRequestHandler>();
      Bind<ILifeSpanHandler>().To<TabHandler>();
      Bind<IBrowserEventsHandler>().To<BrowserEventsHandler>();
      // This one is a single shared instance.
      Bind<IDownloadAndOpenHandler>().To<DownloadAndOpenHandler>().InSingletonScope();
    }
  }
}
