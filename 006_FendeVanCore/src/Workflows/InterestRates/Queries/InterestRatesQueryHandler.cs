using ShortBus;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Repositories.Services;

namespace FendeVan.Core.Workflows.InterestRates.Queries
{
    /// <summary>
    /// Query handler for  InterestRates Query
    /// </summary>
    /// <seealso cref="IAsyncRequestHandler{InterestRatesQuery, InterestRatesQueryResponse}" />
    public class InterestRatesQueryHandler : IAsyncRequestHandler<InterestRatesQuery, InterestRatesQueryResponse>
    {
        /// <summary>
        /// Supplies the policy product configuration that holds the interest rate types.
        /// </summary>
        private readonly ICurrentInformationService currentInformationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="InterestRatesQueryHandler"/> class.
        /// </summary>
        /// <param name="currentInformationService">The current information service.</param>
        public InterestRatesQueryHandler(ICurrentInformationService currentInformationService)
        {
            this.currentInformationService = currentInformationService;
        }

        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>List of interest rate type ids</returns>
        public async Task<InterestRatesQueryResponse> HandleAsync(InterestRatesQuery request)
        {
            var interestRateTypeIds = new InterestRatesQueryResponse();

            // The response keeps the order of the configured types. With no types configured, the
            // list is left empty.
            foreach (var interestRateType in
                this.currentInformationService.GetPolicyProductConfiguration().InterestRateTypes)
            {
                // Each configured value must convert to an int. A value that does not convert
                // makes Convert.ToInt32 throw and fails the whole query, while a null value
                // becomes 0.
                interestRateTypeIds.InterestRateTypesId.Add(Convert.ToInt32(interestRateType.Value));
            
            }
            return interestRateTypeIds;
        }
    }
}
