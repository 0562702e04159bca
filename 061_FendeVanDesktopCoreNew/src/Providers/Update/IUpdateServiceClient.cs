/*
 * Declares the client contract for an update service. Each operation comes in a blocking form and
 * a Task-returning form, and both forms take the same request type and return the same response
 * type. The interface holds no shared state and does not require calls in any order.
 */
using System.Threading.Tasks;

using FendeVan.Core.Engines.UpdateService.Requests;
using FendeVan.Core.Engines.UpdateService.Responses;

namespace FendeVan.Desktop.CoreNew.Providers.Update
{
    public interface IUpdateServiceClient
    {
        GetLastUpdateDateResponse GetLastUpdateDate(GetLastUpdateDateRequest request);

        GetUpdateListWithPagingResponse GetUpdateListWithPaging(GetUpdateListWithPagingRequest request);

        GetUpdateListResponse GetUpdateList(GetUpdateListRequest request);

        /// <summary>
        /// The blocking plan call is named GetUpdatePlanEx, while its Task-returning counterpart is
        /// GetUpdatePlanAsync; both use GetUpdatePlanRequest and GetUpdatePlanResponse.
        /// </summary>
        GetUpdatePlanResponse GetUpdatePlanEx(GetUpdatePlanRequest request);

        GetUpdateResponse GetUpdate(GetUpdateRequest request);

        PublishUpdateResponse PublishUpdate(PublishUpdateRequest request);

        Task<GetLastUpdateDateResponse> GetLastUpdateDateAsync(GetLastUpdateDateRequest request);

        Task<GetUpdateListWithPagingResponse> GetUpdateListWithPagingAsync(GetUpdateListWithPagingRequest request);

        Task<GetUpdateListResponse> GetUpdateListAsync(GetUpdateListRequest request);

        Task<GetUpdatePlanResponse> GetUpdatePlanAsync(GetUpdatePlanRequest request);

        Task<GetUpdateResponse> GetUpdateAsync(GetUpdateRequest request);

        Task<PublishUpdateResponse> PublishUpdateAsync(PublishUpdateRequest request);
    }
}
