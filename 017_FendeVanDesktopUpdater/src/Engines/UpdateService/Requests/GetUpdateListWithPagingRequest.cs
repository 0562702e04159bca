/*
 * Carries the page index and page size for a paged update list query.
 */
namespace FendeVan.Desktop.Updater.Engines.UpdateService.Requests
{
   public class GetUpdateListWithPagingRequest
   {
      public int PageIndex { get; set; }
      public int PageSize { get; set; }
   }
}
