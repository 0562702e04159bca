// Stand-in for CefSharp's Cef, CefSettings and cookie manager (package CefSharp.Common, not served by
// any registry here): only the members the desktop (016) calls, written from its callers. No
// Chromium is started: the settings are kept for the ChromiumWebBrowser stand-in, and the global
// cookie manager holds the cookies of its requests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace CefSharp
{
    /// <summary>
    /// Settings given to <see cref="Cef.Initialize"/>.
    /// </summary>
    public class CefSettings
    {
        /// <summary>
        /// Path of the browser sub-process; there is no sub-process here, so it is only kept.
        /// </summary>
        public string BrowserSubprocessPath { get; set; }

        /// <summary>
        /// Command line switches, e.g. "no-proxy-server", which the browsers honour.
        /// </summary>
        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();

        /// <summary>
        /// User-Agent header sent with every request.
        /// </summary>
        public string UserAgent { get; set; }
    }

    /// <summary>
    /// Cookies shared by every browser.
    /// </summary>
    public interface ICookieManager
    {
        /// <summary>
        /// Deletes the cookies of the url (all of them when the url is empty), only those named
        /// name when a name is given with the url; returns how many were deleted.
        /// </summary>
        Task<int> DeleteCookiesAsync(string url, string name);
    }

    /// <summary>
    /// Global state of the browser stand-in: its settings and cookies.
    /// </summary>
    public static class Cef
    {
        private static readonly CookieManager GlobalCookieManager = new CookieManager();

        /// <summary>
        /// Settings given at initialization; null before.
        /// </summary>
        internal static CefSettings Settings { get; private set; }

        internal static CookieContainer Cookies => GlobalCookieManager.Cookies;

        public static bool Initialize(CefSettings settings)
        {
            Settings = settings;
            return true;
        }

        public static ICookieManager GetGlobalCookieManager()
        {
            return GlobalCookieManager;
        }

        private sealed class CookieManager : ICookieManager
        {
            private volatile CookieContainer _cookies = new CookieContainer();

            public CookieContainer Cookies => _cookies;

            public Task<int> DeleteCookiesAsync(string url, string name)
            {
                if (string.IsNullOrEmpty(url))
                {
                    // A CookieContainer cannot list its cookies, so "all of them" is a new one.
                    var count = _cookies.Count;
                    _cookies = new CookieContainer();
                    return Task.FromResult(count);
                }

                var cookies = _cookies.GetCookies(new Uri(url)).Cast<Cookie>()
                    .Where(c => string.IsNullOrEmpty(name) || c.Name == name).ToList();
                foreach (var cookie in cookies)
                {
                    cookie.Expired = true;
                }
                return Task.FromResult(cookies.Count);
            }
        }
    }
}
