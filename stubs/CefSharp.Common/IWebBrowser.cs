// Stand-in for CefSharp's browser interfaces (package CefSharp.Common, not served by any registry
// here): only the members the desktop (016) uses, written from its callers.
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;

namespace CefSharp
{
    /// <summary>
    /// A browser control (CefSharp.Wpf's ChromiumWebBrowser).
    /// </summary>
    public interface IWebBrowser : IDisposable
    {
        /// <summary>
        /// Raised when a navigation starts.
        /// </summary>
        event EventHandler<FrameLoadStartEventArgs> FrameLoadStart;

        /// <summary>
        /// Raised when a page has been loaded, with its address and HTTP status.
        /// </summary>
        event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        /// <summary>
        /// Raised when a navigation fails or is cancelled.
        /// </summary>
        event EventHandler<LoadErrorEventArgs> LoadError;

        /// <summary>
        /// Raised when loading begins and when it stops.
        /// </summary>
        event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        /// <summary>
        /// Address of the current page.
        /// </summary>
        string Address { get; }

        /// <summary>
        /// Stops the current navigation.
        /// </summary>
        void Stop();

        /// <summary>
        /// Loads the current address again.
        /// </summary>
        void Reload();

        /// <summary>
        /// Source of the current page.
        /// </summary>
        Task<string> GetSourceAsync();
    }

    /// <summary>
    /// The browser behind a control, handed to the handlers.
    /// </summary>
    public interface IBrowser
    {
    }

    /// <summary>
    /// A frame of a page, handed to the handlers.
    /// </summary>
    public interface IFrame
    {
    }

    /// <summary>
    /// A request the browser is about to make; a handler may replace its headers.
    /// </summary>
    public interface IRequest
    {
        string Url { get; }

        string Method { get; }

        NameValueCollection Headers { get; set; }

        TransitionType TransitionType { get; }
    }

    /// <summary>
    /// The response to a request, handed to the handlers.
    /// </summary>
    public interface IResponse
    {
    }
}
