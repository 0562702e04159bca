/*
 * Answers the optional benefits request by handing all lookup work to an injected helper and then
 * copying the helper's result into the response. The handler passes the policy id, the benefit
 * identifier and the two product-code lists from the request. It maps the applicable benefits,
 * insureds and benefit details one to one, then stamps the policy id back on. The handler keeps no
 * state beyond the helper reference, so one instance can serve repeated calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.CovOptions.Helpers;
using ShortBus;
using System.Data.Entity;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models;
using FendeVan.Core.Infrastructure.Interceptors;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    /// <summary>
    /// Request for the optional benefits of one policy, optionally narrowed by a benefit
    /// identifier.
    /// </summary>
    public class OptionalBenefitsQuery : IAsyncRequest<OptionalBenefitsQueryResponse>
    {
        public int PolicyId { get; set; }
        public string OptionalBenefitUniqueIdentifier { get; set; }
        public CoverageProductCode SectionCoverageProductCode { get; set; }

        [Obsolete("Not used anymore, use the SectionCoverageProductCode, the value passed in parameter will be used to filter the covOptions")]
        public List<CoverageProductCode> ExcludedAvailableProductCodes { get; set; }
        [Obsolete("Not used anymore, use the SectionCoverageProductCode, the value passed in parameter will be used to filter the covOptions")]
        public List<CoverageProductCode> IncludedAvailableProductCodes { get; set; }
    }

    [Bind]
    public class OptionalBenefitsQueryHandler : IAsyncRequestHandler<OptionalBenefitsQuery, OptionalBenefitsQueryResponse>
    {
        private readonly IGetOptionalBenefitsHelper _getOptionalBenefitsHelper;
        
        public OptionalBenefitsQueryHandler(IGetOptionalBenefitsHelper getOptionalBenefitsHelper)
        {
            _getOptionalBenefitsHelper = getOptionalBenefitsHelper;
        }

        /// <summary>
        /// Awaits the helper before mapping, so any exception the helper throws surfaces from this
        /// call unchanged and no response is built.
        /// </summary>
        public virtual async Task<OptionalBenefitsQueryResponse> HandleAsync(OptionalBenefitsQuery request)
        {
            var response = MapResponse(await _getOptionalBenefitsHelper.GetOptionalBenefits(
                request.PolicyId,                
                request.OptionalBenefitUniqueIdentifier, 
                request.ExcludedAvailableProductCodes, 
                request.IncludedAvailableProductCodes));
            // MapResponse copies only the three lists, so the policy id is filled in here from the
            // request to tie the response back to its policy.
            response.PolicyId = request.PolicyId;
            return response;
        }

        /// <summary>
        /// Copies list references, not their elements, so later changes to those lists show through
        /// both objects. A null information argument throws here.
        /// </summary>
        private OptionalBenefitsQueryResponse MapResponse(Helpers.Information.OptionalBenefitsInformation information)
        {
            return new OptionalBenefitsQueryResponse
            {
                ApplicableOptionalBenefits = information.ApplicableOptionalBenefits,
                Insureds = information.Insureds,
                OptionalBenefits = information.OptionalBenefits
            };
        }
    }
}
