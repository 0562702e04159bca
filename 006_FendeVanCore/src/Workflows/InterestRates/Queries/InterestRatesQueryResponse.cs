using FendeVan.Core.Workflows.Common.Responses;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.InterestRates.Queries
{
    /// <summary>
    /// Query response for interest rate types
    /// </summary>
    /// <seealso cref="QueryResponse" />
    public class InterestRatesQueryResponse : QueryResponse
    {
        /// <summary>
        /// The list is created up front so that the handler can add to it and callers never see
        /// null.
        /// </summary>
        public InterestRatesQueryResponse()
        {
            this.InterestRateTypesId = new List<int>();
        }

        /// <summary>
        /// Gets or sets the interest rate type ids.
        /// </summary>
        public List<int> InterestRateTypesId { get; set; }
    }
}
