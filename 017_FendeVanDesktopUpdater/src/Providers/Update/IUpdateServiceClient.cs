/*
 * Defines the remote update service, pairing each request type with its response type. Every call
 * except the content download has both a blocking form and a Task-returning form.
 */
using FendeVan.Desktop.Updater.Engines.UpdateService.Requests;
using FendeVan.Desktop.Updater.Engines.UpdateService.Responses;
using System.Threading.Tasks;
using VALVIVIO.IPA.Desktop.Updater.Engines.UpdateService.Requests;

namespace FendeVan.Desktop.Updater.Providers.Update
{
   public interface IUpdateServiceClient
   {
      GetLastUpdateDateResponse GetLastUpdateDate(GetLastUpdateDateRequest request);
      GetUpdateListWithPagingResponse GetUpdateListWithPaging(GetUpdateListWithPagingRequest request);
      GetUpdateListResponse GetUpdateList(GetUpdateListRequest request);
      GetUpdatePlanResponse GetUpdatePlan(GetUpdatePlanRequest request);
      GetUpdateResponse GetUpdate(GetUpdateRequest request);
      PublishUpdateResponse PublishUpdate(PublishUpdateRequest request);

      Task<GetLastUpdateDateResponse> GetLastUpdateDateAsync(GetLastUpdateDateRequest request);
      Task<GetUpdateListWithPagingResponse> GetUpdateListWithPagingAsync(GetUpdateListWithPagingRequest request);
      Task<GetUpdateListResponse> GetUpdateListAsync(GetUpdateListRequest request);
      Task<GetUpdatePlanResponse> GetUpdatePlanAsync(GetUpdatePlanRequest request);
      Task<GetUpdateResponse> GetUpdateAsync(GetUpdateRequest request);
      Task<PublishUpdateResponse> PublishUpdateAsync(PublishUpdateRequest request);

      /// <summary>
      /// Content download is async-only and returns the raw bytes directly, not wrapped in a
      /// response object.
      /// </summary>
      Task<byte[]> GetUpdateContentAsync(GetUpdateContentRequest request);
   }
}
