/*
 * Wraps the update web API: each public method posts its request as JSON to a fixed relative route
 * on one shared HttpClient and reads the JSON, or for content the raw bytes, from the response.
 * Synchronous methods block on the same async calls and turn any exception into a default result.
 * Async methods catch only HttpRequestException. A failed call therefore usually reaches callers
 * as null, which the provider checks for, rather than as an exception.
 */
using VALVIVIO.IPA.Desktop.Updater.Engines.UpdateService.Requests;
using FendeVan.Desktop.Updater.Engines.UpdateService.Requests;
using FendeVan.Desktop.Updater.Engines.UpdateService.Responses;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace FendeVan.Desktop.Updater.Providers.Update
{
    /// <summary>
    /// Represents a client for the update service.
    /// </summary>
    public class UpdateServiceClient : IUpdateServiceClient
    {
        private readonly HttpClient _httpClient;
        private readonly Common.Logging.ILog _log = Common.Logging.LogManager.GetLogger<UpdateServiceClient>();

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateServiceClient" /> class.
        /// </summary>
        /// <param name="urlDuSiteUpdate">The URL of the update service</param>
        public UpdateServiceClient(Uri urlDuSiteUpdate)
        {
            // One HttpClient is kept for the life of the instance, and every route below is
            // resolved against this base address. Under standard Uri rules, a base without a
            // trailing slash loses its last path segment when a relative route is joined to it.
            _httpClient = new HttpClient
            {
                 BaseAddress = urlDuSiteUpdate
            };

            // The default Accept list is replaced so every request asks only for JSON.
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        /// <summary>
        /// Gets the last update date.
        /// </summary>
        /// <returns></returns>
        public GetLastUpdateDateResponse GetLastUpdateDate(GetLastUpdateDateRequest request)
        {
            return SendRequestAsJson<GetLastUpdateDateResponse>("api/update/getlastupdatedate", request);
        }

        /// <summary>
        /// Gets the update list.
        /// </summary>
        /// <returns></returns>
        public GetUpdateListWithPagingResponse GetUpdateListWithPaging(GetUpdateListWithPagingRequest request)
        {
            return SendRequestAsJson<GetUpdateListWithPagingResponse>("api/update/getupdatelistwithpaging", request);
        }

        /// <summary>
        /// Gets the update list.
        /// </summary>
        /// <returns></returns>
        public GetUpdateListResponse GetUpdateList(GetUpdateListRequest request)
        {
            return SendRequestAsJson<GetUpdateListResponse>("api/update/getupdatelist", request);
        }
        /// <summary>
        /// Gets the update plan.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public GetUpdatePlanResponse GetUpdatePlan(GetUpdatePlanRequest request)
        {
            // The synchronous plan request posts to the getupdateplanex route, while
            // GetUpdatePlanAsync posts to getupdateplan, so the two forms reach different service
            // routes.
            return SendRequestAsJson<GetUpdatePlanResponse>("api/update/getupdateplanex", request);
        }

        /// <summary>
        /// Gets the update.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public GetUpdateResponse GetUpdate(GetUpdateRequest request)
        {
            return SendRequestAsJson<GetUpdateResponse>("api/update/getupdate", request);
        }

        /// <summary>
        /// Publishes the update.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public PublishUpdateResponse PublishUpdate(PublishUpdateRequest request)
        {
            return SendRequestAsJson<PublishUpdateResponse>("api/update/publishupdate", request);
        }

        /// <summary>
        /// Gets the last update date asynchronous.
        /// </summary>
        /// <returns></returns>
        public async Task<GetLastUpdateDateResponse> GetLastUpdateDateAsync(GetLastUpdateDateRequest request)
        {
            return await SendRequestAsJsonAsync<GetLastUpdateDateResponse>("api/update/getlastupdatedate", request);
        }

        /// <summary>
        /// Gets the update list with paging asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public async Task<GetUpdateListWithPagingResponse> GetUpdateListWithPagingAsync(GetUpdateListWithPagingRequest request)
        {
            return await SendRequestAsJsonAsync<GetUpdateListWithPagingResponse>("api/update/getupdatelistwithpaging", request);
        }

        /// <summary>
        /// Gets the update list asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public async Task<GetUpdateListResponse> GetUpdateListAsync(GetUpdateListRequest request)
        {
            return await SendRequestAsJsonAsync<GetUpdateListResponse>("api/update/getupdatelist", request);
        }

        /// <summary>
        /// Gets the update plan asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public async Task<GetUpdatePlanResponse> GetUpdatePlanAsync(GetUpdatePlanRequest request)
        {
            // This route differs from the one used by the synchronous GetUpdatePlan.
            return await SendRequestAsJsonAsync<GetUpdatePlanResponse>("api/update/getupdateplan", request);
        }

        /// <summary>
        /// Gets the update asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public async Task<GetUpdateResponse> GetUpdateAsync(GetUpdateRequest request)
        {
            return await SendRequestAsJsonAsync<GetUpdateResponse>("api/update/getupdate", request);
        }

        /// <summary>
        /// Publishes the update asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public async Task<PublishUpdateResponse> PublishUpdateAsync(PublishUpdateRequest request)
        {
            return await SendRequestAsJsonAsync<PublishUpdateResponse>("api/update/publishupdate", request);
        }

        /// <summary>
        /// Gets the update content asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public async Task<byte[]> GetUpdateContentAsync(GetUpdateContentRequest request)
        {
            // Content is returned as raw bytes instead of JSON; null means the request failed with
            // an HttpRequestException.
            return await SendRequestAsJsonAsync("api/update/getupdatecontent", request);
        }

        private T SendRequestAsJson<T>(string url, object request)
        {
            try
            {
                _log.InfoFormat("Sending request at {0}", _httpClient.BaseAddress + url);
                _log.DebugFormat("Request: {0}", request);

                // Result blocks the calling thread until the post completes. Any failure then
                // arrives wrapped in an AggregateException, which the catch below handles along
                // with everything else.
                var response = _httpClient.PostAsJsonAsync(url, request).Result;

                _log.DebugFormat("Reponse: {0}", response);

                // A non-success status throws here, so an error page body is never deserialized as
                // T.
                response.EnsureSuccessStatusCode();

                return response.Content.ReadAsAsync<T>().Result;
            }
            catch (Exception e)
            {
                _log.Error(e);
                // Every failure, including deserialization errors, becomes default(T), which is
                // null for the reference response types used above.
                return default(T);
            }
        }

        private async Task<T> SendRequestAsJsonAsync<T>(string url, object request)
        {
            try
            {
                _log.InfoFormat("Sending request at {0}", _httpClient.BaseAddress + url);
                _log.DebugFormat("Request: {0}", request);

                // Unlike the synchronous helper, only HttpRequestException is caught here, so
                // timeouts, cancellations and deserialization errors propagate to the awaiting
                // caller.
                var response = await _httpClient.PostAsJsonAsync(url, request);

                _log.DebugFormat("Reponse: {0}", response);

                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsAsync<T>();
            }
            catch (HttpRequestException e)
            {
                // A non-success status, from EnsureSuccessStatusCode, or a transport failure ends
                // up here, and the caller receives default(T).
                _log.ErrorFormat("{0}", e);

                return default(T);
            }
        }

        private async Task<byte[]> SendRequestAsJsonAsync(string url, object request)
        {
            try
            {
                _log.InfoFormat("Sending request at {0}", _httpClient.BaseAddress + url);
                _log.DebugFormat("Request: {0}", request);

                var response = await _httpClient.PostAsJsonAsync(url, request);

                _log.DebugFormat("Reponse: {0}", response);

                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsByteArrayAsync();
            }
            catch (HttpRequestException e)
            {
                _log.ErrorFormat("{0}", e);

                // Callers receive null instead of an exception for non-success statuses and
                // transport failures.
                return null;
            }
        }
    }
}
