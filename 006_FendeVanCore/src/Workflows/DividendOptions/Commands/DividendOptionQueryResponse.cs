/*
 * Query result that wraps the mapped dividend option, or null when none was found.
 */
using FendeVan.Core.Workflows.DividendOptions.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.DividendOptions.Commands
{
    public class DividendOptionQueryResponse : QueryResponse
    {
        public DividendOptionInformation DividendOption { get; set; }
    }
}
