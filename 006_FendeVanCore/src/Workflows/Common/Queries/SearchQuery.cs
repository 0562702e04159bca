/*
 * Paging and sorting settings for a search, marked obsolete in favour of the shared SearchQuery. A
 * null IsSortAscending leaves the sort direction unset.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Common.Queries
{
    [System.Obsolete("Use SearchQuery from FendeVan.Shared")]
    public class SearchQuery
    {
        public string NoResultMessage { get; set; }

        public int ItemsPerPage { get; set; }

        public int PageIndex { get; set; }

        public string SortedColumn { get; set; }

        public bool? IsSortAscending { get; set; }
    }
}
