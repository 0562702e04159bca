/*
 * Returns a policy's mapped rates together with the fixed MaxRates value set by the handler.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Rates.Common;

namespace FendeVan.Core.Workflows.Rates.Queries
{
    public class GetRatesQueryResponse
    {
        public int PolicyId { get; set; }
        public int MaxRates { get; set; }
        public List<RateInformation> Rates { get; set; }
    }
}
