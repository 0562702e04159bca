/*
 * Holds the list of insured information that the insured list queries return.
 */
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Common.Responses;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class InsuredsQueryResponse : QueryResponse
    {
        public List<InsuredInformation> Insureds { get; set; }
    }
}
