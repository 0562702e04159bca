/*
 * Wraps the update service endpoints under api/update as typed JSON posts. Each method hands its
 * request to a base helper and returns that result unchanged. The synchronous methods block and
 * turn any failure into null, while the async ones return null only for HTTP request failures. The
 * constructor supplies the logger the base helpers write to.
 */
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Engines.UpdateService.Requests;
using FendeVan.Core.Engines.UpdateService.Responses;

namespace FendeVan.Desktop.CoreNew.Providers.Update
{
    public class UpdateServiceClient : UpdateClientBase, IUpdateServiceClient
    {
        public UpdateServiceClient()
            : base()
        {
            _log = LogManager.GetLogger<UpdateServiceClient>();
        }

        public GetLastUpdateDateResponse GetLastUpdateDate(GetLastUpdateDateRequest request)
        {
            return this.SendRequestAsJson<GetLastUpdateDateResponse>("api/update/getlastupdatedate", request);
        }

        public GetUpdateListWithPagingResponse GetUpdateListWithPaging(GetUpdateListWithPagingRequest request)
        {
            return this.SendRequestAsJson<GetUpdateListWithPagingResponse>("api/update/getupdatelistwithpaging", request);
        }

        public GetUpdateListResponse GetUpdateList(GetUpdateListRequest request)
        {
            return this.SendRequestAsJson<GetUpdateListResponse>("api/update/getupdatelist", request);
        }

        /// <summary>
        /// Posts to getupdateplanex, whereas the async counterpart GetUpdatePlanAsync posts to
        /// getupdateplan, a different endpoint.
        /// </summary>
        public GetUpdatePlanResponse GetUpdatePlanEx(GetUpdatePlanRequest request)
        {
            return this.SendRequestAsJson<GetUpdatePlanResponse>("api/update/getupdateplanex", request);
        }

        public GetUpdateResponse GetUpdate(GetUpdateRequest request)
        {
            return this.SendRequestAsJson<GetUpdateResponse>("api/update/getupdate", request);
        }

        public PublishUpdateResponse PublishUpdate(PublishUpdateRequest request)
        {
            return this.SendRequestAsJson<PublishUpdateResponse>("api/update/publishupdate", request);
        }

        // --- Async ---
        public async Task<GetLastUpdateDateResponse> GetLastUpdateDateAsync(GetLastUpdateDateRequest request)
        {
            return await this.SendRequestAsJsonAsync<GetLastUpdateDateResponse>("api/update/getlastupdatedate", request);
        }

        public async Task<GetUpdateListWithPagingResponse> GetUpdateListWithPagingAsync(GetUpdateListWithPagingRequest request)
        {
            return await this.SendRequestAsJsonAsync<GetUpdateListWithPagingResponse>("api/update/getupdatelistwithpaging", request);
        }

        public async Task<GetUpdateListResponse> GetUpdateListAsync(GetUpdateListRequest request)
        {
            return await this.SendRequestAsJsonAsync<GetUpdateListResponse>("api/update/getupdatelist", request);
        }

        /// <summary>
        /// Targets getupdateplan, not the getupdateplanex endpoint used by the synchronous
        /// GetUpdatePlanEx.
        /// </summary>
        public async Task<GetUpdatePlanResponse> GetUpdatePlanAsync(GetUpdatePlanRequest request)
        {
            return await this.SendRequestAsJsonAsync<GetUpdatePlanResponse>("api/update/getupdateplan", request);
        }

        public async Task<GetUpdateResponse> GetUpdateAsync(GetUpdateRequest request)
        {
            return await this.SendRequestAsJsonAsync<GetUpdateResponse>("api/update/getupdate", request);
        }

        public async Task<PublishUpdateResponse> PublishUpdateAsync(PublishUpdateRequest request)
        {
            return await this.SendRequestAsJsonAsync<PublishUpdateResponse>("api/update/publishupdate", request);
        }
    }
}
