using CefSharp;

namespace VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler
{
    /// <summary>
    ///     interface for the BrowserEventsHandler.
    /// </summary>
    public interface IBrowserEventsHandler
    {
        /// <summary>
        ///     Manage the page loading start event.
        /// </summary>
        /// <param name="sender">Event's object.</param>
        /// <param name="e">Event's details.</param>
        void GetBrowserControlFrameLoadStart(object sender, FrameLoadStartEventArgs e);

        /// <summary>
        ///     Manage the page loading end event.
        /// </summary>
        /// <param name="sender">Event's object.</param>
        /// <param name="e">Event's details.</param>
        void GetBrowserControlFrameLoadEnd(object sender, FrameLoadEndEventArgs e);

        /// <summary>
        ///     Manage the page loading error event.
        /// </summary>
        /// <param name="sender">Event's object.</param>
        /// <param name="e">Event's details.</param>
        void GetBrowserControlLoadError(object sender, LoadErrorEventArgs e);
    }
}
