/*
 * Sends GET and JSON POST requests to a sync service set in app settings, and turns the JSON
 * replies into typed objects. It switches to the system proxy when a proxy asks for
 * authentication. The public async methods hand a direct-request delegate and a proxy delegate to
 * TryWithFallback. That method runs the direct request, watches for a 407, and then sets the
 * shared _useFallback flag, so later calls on the same instance go straight through the proxy.
 * Replies pass through GetContentFromHttpResponse, whose binder limits the type names a body may
 * name. DownloadStringWithFallback is a synchronous WebClient path with its own retry and never
 * reads or sets the flag.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Serialization;
using FendeVan.Shared.Exceptions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace FendeVan.Core.Helpers
{
    [Bind]
    public class HttpCommunicationHelper : IHttpCommunicationHelper
    {
        private readonly ILog _log = LogManager.GetLogger(typeof(HttpCommunicationHelper));

        /// <summary>
        /// Built once with reference tracking ($id/$ref) and automatic type names. It writes every
        /// POST body and, through its settings, also shapes how every reply is read.
        /// </summary>
        private readonly JsonNetFormatter _jsonNetFormatter;

        private readonly Uri _syncServiceProxyRedirectUri;

        private readonly Uri _syncServiceUri;

        /// <summary>
        /// Set on the first 407 seen and never cleared, so once it is true every GetAsync or
        /// PostAsJson call on this instance skips the direct attempt.
        /// </summary>
        private bool _useFallback;

        public HttpCommunicationHelper()
        {
            _jsonNetFormatter = new JsonNetFormatter(new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                PreserveReferencesHandling = PreserveReferencesHandling.All,
                Formatting = Formatting.None,
                TypeNameHandling = TypeNameHandling.Auto
            });

            // Both addresses are read once here. A missing or empty setting leaves its field null,
            // while a malformed one makes new Uri throw, so the constructor fails.
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings.Get("SyncService:ServiceURI")))
                _syncServiceUri = new Uri(System.Configuration.ConfigurationManager.AppSettings.Get("SyncService:ServiceURI"));

            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings.Get("SyncService:ProxyRedirectServiceURI")))
                _syncServiceProxyRedirectUri = new Uri(System.Configuration.ConfigurationManager.AppSettings.Get("SyncService:ProxyRedirectServiceURI"));
        }

        public string DownloadStringWithFallback(string requestUri)
        {
            _log.DebugFormat("DownloadStringWithFallback method is being called for {0}, version 5", requestUri);
            try
            {
                // The body is expected to be a JSON string literal, so a reply of "abc" in quotes
                // comes back as abc without the quotes.
                return JsonConvert.DeserializeObject<string>(GetWebClient().DownloadString(requestUri));
            }
            catch (Exception ex)
            {
                // Any failure, including a deserializing one, triggers a single retry through the
                // proxy address. An error on that retry reaches the caller unwrapped unless it
                // comes from building the client.
                _log.Warn("Fallback needed, use proxy for webClient sync call (from exception catch)", ex);
                return JsonConvert.DeserializeObject<string>(GetWebClient(true).DownloadString(requestUri));
            }
        }

        public async Task<T> GetAsyncWithFallback<T>(string requestUri)
        {
            // Both delegates are passed unstarted, so TryWithFallback alone decides whether the
            // direct GET runs at all.
            return await TryWithFallback<T>(
                action: async () => await GetHttpClient().GetAsync(requestUri),
                fallbackAction: async () => await RedirectToProxyAuthenticationRequiredFallbackByGet<T>(requestUri));
        }

        public async Task<T> PostAsJsonAndReadAsyncWithFallback<T>(string token, string requestUri, object value)
        {
            return await TryWithFallback<T>(
                action: async () => await GetHttpClient(token).PostAsync(requestUri, value, _jsonNetFormatter),
                fallbackAction: async () => await RedirectToProxyAuthenticationRequiredFallbackByPost<T>(token, requestUri, value));
        }

        public async Task<T> RedirectToProxyAuthenticationRequiredFallbackByGet<T>(string requestUri)
        {
            var result = await GetHttpClient(useProxy: true).GetAsync(requestUri);
            return await GetContentFromHttpResponse<T>(result);
        }

        public async Task<T> RedirectToProxyAuthenticationRequiredFallbackByPost<T>(string token, string requestUri, object value)
        {
            // Same token, URI and body as the direct attempt, written with the same formatter but
            // sent through the proxy client.
            var result = await GetHttpClient(token, true).PostAsync(requestUri, value, _jsonNetFormatter);
            return await GetContentFromHttpResponse<T>(result);
        }

        /// <summary>
        /// Returns the fallback result at once when the proxy path is already chosen. Otherwise it
        /// tries the direct request and switches on a 407, whether that comes as a status code or
        /// as an exception message containing "(407) Proxy Authentication Required". Other errors
        /// are wrapped in CommunicationException.
        /// </summary>
        private async Task<T> TryWithFallback<T>(Func<Task<HttpResponseMessage>> action, Func<Task<T>> fallbackAction)
        {
            if (_useFallback)
            {
                try
                {
                    return await fallbackAction();
                }
                catch (Exception ex)
                {
                    throw new CommunicationException("Error while communicating with remote host. See inner exception for details.", ex);
                }
            }
            try
            {
                var result = await action();

                if (result.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                {
                    _useFallback = true;
                    // A failure here lands in the catch below. There it is wrapped in
                    // CommunicationException, or, if its message also mentions the 407, the
                    // fallback runs once more and that error passes on unwrapped.
                    return await fallbackAction();
                }

                return await GetContentFromHttpResponse<T>(result);
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.IndexOf("(407) Proxy Authentication Required", StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    _useFallback = true;
                    _log.Warn("Http communication helper fallback used", ex);
                    // This call is not inside any try, so a failure here reaches the caller as is
                    // rather than as CommunicationException.
                    return await fallbackAction();
                }
                throw new CommunicationException("Error while communicating with remote host. See inner exception for details.", ex);
            }
        }

        /// <summary>
        /// Reads the body as text and deserializes it with the formatter's settings plus
        /// FendeVanTypesBinder. The status code is not checked here.
        /// </summary>
        private async Task<T> GetContentFromHttpResponse<T>(HttpResponseMessage response)
        {
            var settings = _jsonNetFormatter.GetJsonSerializerSettings();
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync(), new JsonSerializerSettings
            {
                ReferenceLoopHandling = settings.ReferenceLoopHandling,
                PreserveReferencesHandling = settings.PreserveReferencesHandling,
                Formatting = settings.Formatting,
                Converters = settings.Converters,
                ContractResolver = settings.ContractResolver,
                // The synchronised case's entities come as objects (List<object>) and need their
                // type names, so these are read, but only for the types the binder allows.
                TypeNameHandling = settings.TypeNameHandling,
                SerializationBinder = new FendeVanTypesBinder()
            });
        }

        /// <summary>
        /// Binds only FendeVan's own types, strings and System value types, and arrays or generic
        /// collections of these; any other type named in a response is refused.
        /// </summary>
        internal sealed class FendeVanTypesBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The base binder resolves the name to a Type first, and the allow check then runs
                // on that resolved type.
                var type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                    throw new JsonSerializationException($"Type {typeName} is not allowed in a response.");
                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type and generic types by every type argument,
            /// recursively. List of a FendeVan type and Dictionary&lt;string, int&gt; pass, and
            /// int?[] passes because Nullable is a System value type. List&lt;Uri&gt; fails because
            /// Uri is a System class, not a value type.
            /// </summary>
            internal static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                var allowed = type.Assembly.GetName().Name.StartsWith("FendeVan", StringComparison.Ordinal)
                    || type == typeof(string)
                    || (type.IsValueType && type.Namespace == "System")
                    || (type.IsGenericType && type.Namespace == "System.Collections.Generic");
                // A non-generic type has no generic arguments, so All returns true and only the
                // checks above decide.
                return allowed && type.GetGenericArguments().All(IsAllowed);
            }
        }

        /// <summary>
        /// Builds a new client on every call. The direct client turns proxies off and targets the
        /// service URI. The proxy client uses the system proxy with the current user's default
        /// credentials and targets the redirect URI.
        /// </summary>
        private HttpClient GetHttpClient(string token = null, bool useProxy = false)
        {
            HttpClient client;

            try
            {
                if (useProxy)
                {
                    var webProxy = WebRequest.GetSystemWebProxy();
                    webProxy.Credentials = CredentialCache.DefaultCredentials;

                    client = new HttpClient(new HttpClientHandler { Proxy = webProxy });
                    client.BaseAddress = _syncServiceProxyRedirectUri;
                }
                else
                {
                    client = new HttpClient(new HttpClientHandler { UseProxy = false }, false);
                    client.BaseAddress = _syncServiceUri;
                }
            }
            catch (Exception ex)
            {
                throw new CommunicationException("Error while communicating with remote host. See inner exception for details.", ex);
            }

            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

            // The token is sent Base64-encoded from its UTF-8 bytes, so abc becomes YWJj. The
            // configured timeout applies only to clients that carry a token: a value of 2 gives
            // 120 seconds, and a missing or unparsable setting keeps HttpClient's default.
            if (!string.IsNullOrWhiteSpace(token))
            {
                var tokenInBytes = Encoding.UTF8.GetBytes(token);
                client.DefaultRequestHeaders.Add("AuthToken", Convert.ToBase64String(tokenInBytes));
                // HttpClient Timeout is defined in minutes.
                if (double.TryParse(System.Configuration.ConfigurationManager.AppSettings["HttpClientRequestTimeoutInMinutes"],
                    out var parsedHttpTimeout))
                    client.Timeout = TimeSpan.FromMinutes(parsedHttpTimeout);
            }

            return client;
        }

        /// <summary>
        /// Same direct-or-proxy split as GetHttpClient, for the synchronous path. If the chosen URI
        /// field is null, reading AbsoluteUri throws inside the try and surfaces as
        /// CommunicationException.
        /// </summary>
        private WebClient GetWebClient(bool useProxy = false)
        {
            WebClient client;

            try
            {
                if (useProxy)
                {
                    var webProxy = WebRequest.GetSystemWebProxy();
                    webProxy.Credentials = CredentialCache.DefaultCredentials;

                    client = new WebClient { Proxy = webProxy };
                    client.BaseAddress = _syncServiceProxyRedirectUri.AbsoluteUri;
                }
                else
                {
                    client = new WebClient();
                    client.BaseAddress = _syncServiceUri.AbsoluteUri;
                }
            }
            catch (Exception ex)
            {
                throw new CommunicationException("Error while communicating with remote host. See inner exception for details.", ex);
            }

            client.Headers[HttpRequestHeader.Accept] = "application/json";
            return client;
        }
    }
}
