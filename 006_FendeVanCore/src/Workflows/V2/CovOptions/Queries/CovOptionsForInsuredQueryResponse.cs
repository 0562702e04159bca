/*
 * Result of CovOptionsForInsuredQuery, holding the list of mapped coverage options.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.V2.CovOptions.Common;

namespace FendeVan.Core.Workflows.V2.CovOptions.Queries
{
    public class CovOptionsForInsuredQueryResponse
    {
        public List<CovOptionInformation> CovOptions { get; set; }
    }
}
