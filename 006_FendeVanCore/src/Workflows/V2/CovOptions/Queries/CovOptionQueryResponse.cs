/*
 * Result of CovOptionQuery, holding the one mapped coverage option found.
 */
using FendeVan.Core.Workflows.V2.CovOptions.Common;

namespace FendeVan.Core.Workflows.V2.CovOptions.Queries
{
    public class CovOptionQueryResponse
    {
        public CovOptionInformation CovOption { get; set; }
    }
}
