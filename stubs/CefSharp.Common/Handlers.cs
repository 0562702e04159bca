// Stand-in for CefSharp's handler interfaces (package CefSharp.Common, not served by any registry
// here): the members the desktop's (016) handlers implement, written from those handlers.
namespace CefSharp
{
    /// <summary>
    /// Asked by the browser before each navigation and request.
    /// </summary>
    public interface IRequestHandler
    {
        /// <summary>
        /// Returns true to cancel the navigation.
        /// </summary>
        bool OnBeforeBrowse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, bool isRedirect);

        bool OnCertificateError(IWebBrowser browserControl, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback);

        /// <summary>
        /// May change the request's headers; Cancel stops the request.
        /// </summary>
        CefReturnValue OnBeforeResourceLoad(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback);

        bool OnOpenUrlFromTab(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, WindowOpenDisposition targetDisposition, bool userGesture);

        void OnPluginCrashed(IWebBrowser browserControl, IBrowser browser, string pluginPath);

        bool GetAuthCredentials(IWebBrowser browserControl, IBrowser browser, IFrame frame, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback);

        void OnRenderProcessTerminated(IWebBrowser browserControl, IBrowser browser, CefTerminationStatus status);

        bool OnQuotaRequest(IWebBrowser browserControl, IBrowser browser, string originUrl, long newSize, IRequestCallback callback);

        void OnResourceRedirect(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, ref string newUrl);

        bool OnProtocolExecution(IWebBrowser browserControl, IBrowser browser, string url);

        void OnRenderViewReady(IWebBrowser browserControl, IBrowser browser);

        bool OnResourceResponse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response);

        IResponseFilter GetResourceResponseFilter(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response);

        void OnResourceLoadComplete(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response, UrlRequestStatus status, long receivedContentLength);
    }

    /// <summary>
    /// Asked by the browser about pop-ups and about its own life span.
    /// </summary>
    public interface ILifeSpanHandler
    {
        /// <summary>
        /// Returns true to cancel the pop-up.
        /// </summary>
        bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser);

        void OnAfterCreated(IWebBrowser browserControl, IBrowser browser);

        bool DoClose(IWebBrowser browserControl, IBrowser browser);

        void OnBeforeClose(IWebBrowser browserControl, IBrowser browser);
    }

    /// <summary>
    /// Asked by the browser when a response is a file to download.
    /// </summary>
    public interface IDownloadHandler
    {
        /// <summary>
        /// The download goes on only if the handler calls callback.Continue with a path.
        /// </summary>
        void OnBeforeDownload(IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback);

        void OnDownloadUpdated(IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback);
    }

    /// <summary>
    /// Lets a download handler choose where the file goes.
    /// </summary>
    public interface IBeforeDownloadCallback : System.IDisposable
    {
        bool IsDisposed { get; }

        void Continue(string downloadPath, bool showDialog);
    }

    public interface IDownloadItemCallback
    {
    }

    public interface IRequestCallback
    {
        void Continue(bool allow);
    }

    public interface IAuthCallback
    {
    }

    public interface ISslInfo
    {
    }

    public interface IResponseFilter
    {
    }

    public interface IPopupFeatures
    {
    }

    public interface IWindowInfo
    {
    }

    public interface IBrowserSettings
    {
    }
}
