/*
 * Holds the page index and page size for a paged update-list request.
 */
namespace FendeVan.Core.Engines.UpdateService.Requests
{
    public class GetUpdateListWithPagingRequest
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}
