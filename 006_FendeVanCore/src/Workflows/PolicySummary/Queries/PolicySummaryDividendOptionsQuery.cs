using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    /// <summary>
    /// This query, returns the details of the "Dividend Options" section of policy summary screen.
    /// </summary>
    public class PolicySummaryDividendOptionsQuery : IAsyncRequest<PolicySummaryDividendOptionsQueryResponse>
    {
        /// <summary>
        /// Define query's mandatory parameter (PolicyId).
        /// </summary>
        public int PolicyId { get; set; }
    }

    [Bind(SchemaName.Case)]
    public class PolicySummaryDividendOptionsQueryHandler : IAsyncRequestHandler<PolicySummaryDividendOptionsQuery, PolicySummaryDividendOptionsQueryResponse>
    {

        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public PolicySummaryDividendOptionsQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Returns required data (DividendOptionType, ChangeToCash, ChangeCashOption, BeginningOfYear) based on policyId
        /// </summary>
        public async Task<PolicySummaryDividendOptionsQueryResponse> HandleAsync(PolicySummaryDividendOptionsQuery request)
        {
            var response = new PolicySummaryDividendOptionsQueryResponse();
            var dividendOptionsEntity = await _dbContextFactory.Get(SchemaName.Case).DividendOptions.FirstOrDefaultAsync(d => d.Coverage.PolicyId == request.PolicyId);
            if (dividendOptionsEntity == null)
            {
                return response;
            }
            response.DividendOptionType = dividendOptionsEntity.DividendOptionType;
            response.ChangeToCash = dividendOptionsEntity.ChangeToCash;
            // A missing option maps to the enum's default value.
            response.ChangeCashOption = dividendOptionsEntity.ChangeToCashOption.GetValueOrDefault();
            // When changing to cash at the earliest option, a beginning year has no meaning, so it
            // is cleared to null.
            response.BeginningOfYear = dividendOptionsEntity.ChangeToCash && dividendOptionsEntity.ChangeToCashOption == ChangeCashOption.Earliest ? null : dividendOptionsEntity.BeginningOfYear;
            return response;
        }
    }

    /// <summary>
    /// Defines a query response for "PolicySummaryDividendOptionsQuery"
    /// </summary>
    public class PolicySummaryDividendOptionsQueryResponse : QueryResponse
    {
        /// <summary>
        /// Returns the dividend option type.
        /// </summary>
        public DividendOptionType DividendOptionType { get; set; }

        /// <summary>
        /// Returns ChangeToCash field value from DividendOptions which specifies whether to change to cash or not
        /// </summary>
        public bool ChangeToCash { get; set; }

        /// <summary>
        /// Returns change to cash option
        /// </summary>
        public ChangeCashOption ChangeCashOption { get; set; }

        /// <summary>
        /// Returns the beginning of year for dividend options
        /// </summary>
        public int? BeginningOfYear { get; set; }

        /// <summary>
        /// Returns policy id required for on fly calculation
        /// </summary>
        public int PolicyId { get; set; }
    }

    /// <summary>
    /// Asks for the premium information of one policy.
    /// </summary>
    public class PolicySummaryPremiumInformationQuery : IAsyncRequest<PolicySummaryPremiumInformationQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
