/*
 * Posts request objects as JSON to the update web server, whose base URI comes from app settings,
 * and reads the JSON reply into the requested type. Subclasses set _log in their constructors and
 * then call one of the two send helpers with a relative URL. Both helpers log the call and require
 * a success status. For the failures they catch, they return default(T) instead of throwing.
 */
using System;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Common.Logging;

namespace FendeVan.Desktop.CoreNew.Providers.Update
{
    public class UpdateClientBase
    {
        /// <summary>
        /// A single client is configured once in the constructor and reused for every request from
        /// this instance.
        /// </summary>
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Subclasses assign this, and both send helpers write to it.
        /// </summary>
        protected ILog _log;

        public UpdateClientBase()
        {
            _httpClient = new HttpClient();
            // Relative URLs passed to the helpers are resolved against this address.
            _httpClient.BaseAddress = new Uri(ConfigurationManager.AppSettings["ExternalService:UpdateWebServerURI"]);
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        /// <summary>
        /// Blocks on .Result for both the post and the read. Any exception, including the one
        /// EnsureSuccessStatusCode raises for a non-success status, is logged and becomes
        /// default(T), so reference-type callers get null.
        /// </summary>
        protected T SendRequestAsJson<T>(string url, object request)
        {
            try
            {
                _log.InfoFormat("Sending request at {0}", _httpClient.BaseAddress + url);
				_log.DebugFormat("Sending request at {0}", url);
                _log.DebugFormat("Request: {0}", request);
                var response = _httpClient.PostAsJsonAsync(url, request).Result;
                _log.DebugFormat("Reponse: {0}", response);
                response.EnsureSuccessStatusCode();
                return response.Content.ReadAsAsync<T>().Result;
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                return default(T);
            }
        }

        /// <summary>
        /// Awaiting variant. Only HttpRequestException, which a non-success status raises, becomes
        /// default(T); any other exception reaches the caller.
        /// </summary>
        protected async Task<T> SendRequestAsJsonAsync<T>(string url, object request)
        {
            try
            {
                _log.InfoFormat("Sending request at {0}", _httpClient.BaseAddress + url);
                _log.DebugFormat("Sending request at {0}", url);
                _log.DebugFormat("Request: {0}", request);
                HttpResponseMessage response = await _httpClient.PostAsJsonAsync(url, request);
                _log.DebugFormat("Reponse: {0}", response);
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsAsync<T>();
            }
            catch (HttpRequestException e)
            {
                _log.ErrorFormat("{0}", e);
                return default(T);
            }
        }
    }
}
