/*
 * Carries the request for the term-insurance section of a policy summary. The query names a
 * policy, and the handler passes that id to an injected helper and wraps the list it returns in
 * the response. The handler reads no data itself, so the helper decides which rows are read and
 * how they are ordered. The file also holds plain result shapes for insured client details, which
 * the handler here does not fill.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicySummary.Queries.Helpers;
using FendeVan.Core.Workflows.PolicySummary.Queries.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class PolicySummaryTermInsurancesQuery : IAsyncRequest<PolicySummaryTermInsurancesQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    public class PolicySummaryTermInsurancesQueryResponse : QueryResponse
    {
        public int PolicyId { get; set; }
        public List<PolicySummaryTermInsuranceDetailsInformation> TermInsurances { get; set; }
    }

    /// <summary>
    /// One insured person as shown in client details. Age is nullable, so an unknown age is carried
    /// as null rather than zero.
    /// </summary>
    public class PolicySummaryClientDetailsInsuredResult
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public int? Age { get; set; }
        public bool Rated { get; set; }
        public bool Smoker { get; set; }
        public bool UseJuvenileRate { get; set; }
        public int InsuredId { get; set; }
    }

    public class BasePolicySummaryClientDetailsQueryResult
    {
        public int PolicyId { get; set; }
        public List<PolicySummaryClientDetailsInsuredResult> Insureds { get; set; }
    }

    [Bind(SchemaName.Case)]
    public class PolicySummaryTermInsurancesQueryHandler : IAsyncRequestHandler<PolicySummaryTermInsurancesQuery, PolicySummaryTermInsurancesQueryResponse>
    {

        private readonly IPolicySummaryTermInsurancesQueryHelper _policySummaryTermInsurancesQueryHelper;

        public PolicySummaryTermInsurancesQueryHandler(IPolicySummaryTermInsurancesQueryHelper policySummaryTermInsurancesQueryHelper)
        {
            _policySummaryTermInsurancesQueryHelper = policySummaryTermInsurancesQueryHelper;
        }

        [Core.Infrastructure.Interceptors.Logging]
        public virtual async Task<PolicySummaryTermInsurancesQueryResponse> HandleAsync(PolicySummaryTermInsurancesQuery query)
        {
            var response = new PolicySummaryTermInsurancesQueryResponse
            {
                TermInsurances = await _policySummaryTermInsurancesQueryHelper.RetrieveDetailsInformation(query.PolicyId)
            };
            return response;
        }
    }
}
