// Stand-in for CefSharp.Wpf's ChromiumWebBrowser (package CefSharp.Wpf, not served by any registry
// here): only the members the desktop (016) uses, written from its callers. No browser engine is
// rebuilt: the control renders nothing and runs no script. It fetches its Address over HTTP(S)
// with the cookies of Cef's global cookie manager, asks its RequestHandler before each navigation
// and request, hands attachments to its DownloadHandler and raises the load events, off the UI
// thread as the handlers expect. No page opens pop-ups, so its LifeSpanHandler is only kept.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        /// <summary>
        /// Address of the page shown after a failed connection, the one BrowserEventsHandler
        /// looks for.
        /// </summary>
        private const string ErrorPageAddress = "data:text/html,chromewebdata";

        private const int MaxRedirects = 20;

        private readonly object _gate = new object();
        private string _address;
        private string _source = string.Empty;
        private CancellationTokenSource _currentLoad;

        public event EventHandler<FrameLoadStartEventArgs> FrameLoadStart;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler<LoadErrorEventArgs> LoadError;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        public IRequestHandler RequestHandler { get; set; }

        public ILifeSpanHandler LifeSpanHandler { get; set; }

        public IDownloadHandler DownloadHandler { get; set; }

        /// <summary>
        /// Setting another address loads it; after redirects it holds the address reached.
        /// </summary>
        public string Address
        {
            get { return _address; }
            set
            {
                if (value == _address)
                    return;
                _address = value;
                Load(value);
            }
        }

        public void Reload()
        {
            Load(_address);
        }

        public void Stop()
        {
            lock (_gate)
            {
                _currentLoad?.Cancel();
            }
        }

        public Task<string> GetSourceAsync()
        {
            return Task.FromResult(_source);
        }

        /// <summary>
        /// There are no developer tools without a browser engine: nothing is shown.
        /// </summary>
        public void ShowDevTools()
        {
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Starts loading url in the background, cancelling the load under way.
        /// </summary>
        private void Load(string url)
        {
            if (string.IsNullOrEmpty(url))
                return;

            CancellationTokenSource load;
            lock (_gate)
            {
                _currentLoad?.Cancel();
                _currentLoad = load = new CancellationTokenSource();
            }
            Task.Run(() => LoadAsync(url, load.Token));
        }

        /// <summary>
        /// The browser and frame handed to the handlers are null: there is no engine behind them,
        /// and the handlers do not use them.
        /// </summary>
        private async Task LoadAsync(string url, CancellationToken cancel)
        {
            var request = new Request(url);
            if (RequestHandler != null && RequestHandler.OnBeforeBrowse(this, null, null, request, false))
                return;

            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(true));
            FrameLoadStart?.Invoke(this, new FrameLoadStartEventArgs(url));
            try
            {
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    // about:blank and the like: nothing to fetch, an empty page.
                    EndLoad(url, string.Empty, 0, cancel);
                    return;
                }

                for (var redirects = 0; ; redirects++)
                {
                    if (RequestHandler != null && RequestHandler.OnBeforeResourceLoad(this, null, null, request, null) == CefReturnValue.Cancel)
                    {
                        LoadError?.Invoke(this, new LoadErrorEventArgs(request.Url, CefErrorCode.Aborted, "Cancelled by the request handler."));
                        return;
                    }

                    var settings = Cef.Settings;
                    using (var handler = new HttpClientHandler
                    {
                        CookieContainer = Cef.Cookies,
                        AllowAutoRedirect = false,
                        UseProxy = settings == null || !settings.CefCommandLineArgs.ContainsKey("no-proxy-server")
                    })
                    using (var client = new HttpClient(handler))
                    using (var message = new HttpRequestMessage(new HttpMethod(request.Method), request.Url))
                    {
                        if (!string.IsNullOrEmpty(settings?.UserAgent))
                            message.Headers.TryAddWithoutValidation("User-Agent", settings.UserAgent);
                        foreach (string header in request.Headers)
                            message.Headers.TryAddWithoutValidation(header, request.Headers[header]);

                        using (var response = await client.SendAsync(message, cancel))
                        {
                            var location = response.Headers.Location;
                            if ((int)response.StatusCode / 100 == 3 && location != null && redirects < MaxRedirects)
                            {
                                request = new Request(new Uri(new Uri(request.Url), location).AbsoluteUri);
                                if (RequestHandler != null && RequestHandler.OnBeforeBrowse(this, null, null, request, true))
                                    return;
                                continue;
                            }

                            var disposition = response.Content.Headers.ContentDisposition;
                            if (DownloadHandler != null && disposition != null &&
                                string.Equals(disposition.DispositionType, "attachment", StringComparison.OrdinalIgnoreCase))
                            {
                                await DownloadAsync(response, disposition.FileNameStar ?? disposition.FileName, request.Url, cancel);
                                return;
                            }

                            EndLoad(request.Url, await response.Content.ReadAsStringAsync(), (int)response.StatusCode, cancel);
                            return;
                        }
                    }
                }
            }
            catch (OperationCanceledException) when (cancel.IsCancellationRequested)
            {
                LoadError?.Invoke(this, new LoadErrorEventArgs(request.Url, CefErrorCode.Aborted, "Stopped."));
            }
            catch (Exception exception) when (exception is HttpRequestException || exception is OperationCanceledException)
            {
                // No answer from the server (or none in time): the error page is shown, the
                // address stays the one that failed.
                LoadError?.Invoke(this, new LoadErrorEventArgs(request.Url, CefErrorCode.Failed, exception.Message));
                EndLoad(request.Url, string.Empty, 0, cancel, ErrorPageAddress);
            }
            finally
            {
                LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(false));
            }
        }

        /// <summary>
        /// Shows the page loaded (at pageAddress when it is not the address itself, as the error
        /// page), unless the load was stopped meanwhile.
        /// </summary>
        private void EndLoad(string url, string source, int httpStatusCode, CancellationToken cancel, string pageAddress = null)
        {
            if (cancel.IsCancellationRequested)
                return;
            _source = source;
            _address = url;
            FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(pageAddress ?? url, httpStatusCode));
        }

        /// <summary>
        /// Writes the response where the download handler says, then tells it the file is there;
        /// nothing is written when the handler does not continue.
        /// </summary>
        private async Task DownloadAsync(HttpResponseMessage response, string fileName, string url, CancellationToken cancel)
        {
            var item = new DownloadItem
            {
                SuggestedFileName = Path.GetFileName(string.IsNullOrEmpty(fileName) ? new Uri(url).LocalPath : fileName.Trim('"'))
            };
            var callback = new BeforeDownloadCallback();
            DownloadHandler.OnBeforeDownload(null, item, callback);
            if (callback.DownloadPath == null)
                return;

            using (var file = File.Create(callback.DownloadPath))
            {
                await (await response.Content.ReadAsStreamAsync()).CopyToAsync(file, 81920, cancel);
            }
            item.FullPath = callback.DownloadPath;
            item.IsComplete = true;
            DownloadHandler.OnDownloadUpdated(null, item, null);
        }

        /// <summary>
        /// A GET for an address; the request handler may replace its headers.
        /// </summary>
        private sealed class Request : IRequest
        {
            public Request(string url)
            {
                Url = url;
            }

            public string Url { get; }

            public string Method => "GET";

            public NameValueCollection Headers { get; set; } = new NameValueCollection();

            /// <summary>
            /// Nothing here can be clicked: every navigation comes from the program.
            /// </summary>
            public TransitionType TransitionType => TransitionType.Explicit;
        }

        private sealed class BeforeDownloadCallback : IBeforeDownloadCallback
        {
            public string DownloadPath { get; private set; }

            public bool IsDisposed { get; private set; }

            public void Continue(string downloadPath, bool showDialog)
            {
                DownloadPath = downloadPath;
            }

            public void Dispose()
            {
                IsDisposed = true;
            }
        }
    }
}
