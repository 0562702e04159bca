/*
 * Fetches the term insurance benefit details for one insured on a policy. The handler forwards the
 * policy id, insured id and optional parent insured id to the injected term insurance helper and
 * wraps whatever it returns in the response. It does no database work of its own, so all lookup
 * rules and failures come from the helper.
 */
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using ShortBus;
using FendeVan.Core.Workflows.CovOptions.Helpers.TermInsurance;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.CovOptions.Common;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models;
using System.Data.Entity;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class TermInsuranceBenefitQuery : IAsyncRequest<TermInsuranceBenefitQueryResponse>
    {
        public int PolicyId { get; set; }
        public int InsuredId { get; set; }
        /// <summary>
        /// Nullable; it is passed to the helper as is, including null.
        /// </summary>
        public int? ParentInsuredId { get; set; }
    }

    [Bind]
    public class TermInsuranceBenefitQueryHandler : IAsyncRequestHandler<TermInsuranceBenefitQuery, TermInsuranceBenefitQueryResponse>
    {
        private readonly ITermInsuranceBenefitHelper _termInsuranceBenefitHelper;

        public TermInsuranceBenefitQueryHandler(ITermInsuranceBenefitHelper termInsuranceBenefitHelper)
        {
            _termInsuranceBenefitHelper = termInsuranceBenefitHelper;
        }

        /// <summary>
        /// The method is virtual, so a proxy subclass can override it to apply the Logging
        /// interceptor around the call.
        /// </summary>
        [Logging]
        public virtual async Task<TermInsuranceBenefitQueryResponse> HandleAsync(TermInsuranceBenefitQuery query)
        {
            return new TermInsuranceBenefitQueryResponse()
            {
                TermInsuranceBenefitInformation = await _termInsuranceBenefitHelper.GetTermInsuranceInformationsAsync(query.PolicyId, query.InsuredId, query.ParentInsuredId)
            };
        }
    }

    /// <summary>
    /// Holds a single benefit record exactly as the helper returned it, so it may be null if the
    /// helper returns null.
    /// </summary>
    public class TermInsuranceBenefitQueryResponse : QueryResponse
    {
        public TermInsuranceBenefitInformation TermInsuranceBenefitInformation { get; set; }
    }
}
