/*
 * Fetches a list of term insurance benefit details for a policy in one call. The handler calls the
 * list method of the same term insurance helper that the single-insured query uses, passing the
 * policy id, and wraps the returned list in the response. No filtering, sorting or database work
 * happens here.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using ShortBus;
using FendeVan.Core.Workflows.CovOptions.Helpers.TermInsurance;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.CovOptions.Common;
using System.Collections.Generic;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class TermInsurancesBenefitsQuery : IAsyncRequest<TermInsurancesBenefitsQueryResponse>
    {
        public int PolicyId { get; set; }
        public int InsuredId { get; set; }
        public int? ParentInsuredId { get; set; }
    }

    [Bind]
    public class TermInsurancesBenefitsQueryHandler : IAsyncRequestHandler<TermInsurancesBenefitsQuery, TermInsurancesBenefitsQueryResponse>
    {
        private readonly ITermInsuranceBenefitHelper _termInsuranceBenefitHelper;

        public TermInsurancesBenefitsQueryHandler(ITermInsuranceBenefitHelper termInsuranceBenefitHelper)
        {
            _termInsuranceBenefitHelper = termInsuranceBenefitHelper;
        }

        /// <summary>
        /// Virtual, so a proxy subclass can override it and apply the Logging interceptor around
        /// the call.
        /// </summary>
        [Logging]
        public virtual async Task<TermInsurancesBenefitsQueryResponse> HandleAsync(TermInsurancesBenefitsQuery query)
        {
            return new TermInsurancesBenefitsQueryResponse()
            {
                TermInsuranceBenefitInformations = await _termInsuranceBenefitHelper.GetTermInsurancesInformationsAsync(query.PolicyId)
            };
        }
    }

    /// <summary>
    /// The list comes straight from the helper, so its order and null-ness are whatever the helper
    /// returns.
    /// </summary>
    public class TermInsurancesBenefitsQueryResponse : QueryResponse
    {
        public List<TermInsuranceBenefitInformation> TermInsuranceBenefitInformations { get; set; }
    }
}
