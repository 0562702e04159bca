/*
 * Returns the option benefit list passed in, unfiltered, in an already completed task, so the
 * result holds the same entries the caller supplied.
 */
using FendeVan.Core.Workflows.V2.Policies.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace FendeVan.Core.Workflows.V2.CovOptions.Helpers
{
    [Bind]
    public class FilterParentCovOptionsHelper : IFilterParentCovOptionsHelper
    {
        public Task<IList<PolicyOptionBenefitInformation>> FilterAsync(
            int policyId,
            IList<PolicyOptionBenefitInformation> policyOptionBenefitInformations,
            IList<PolicyParticipantInformation> policyParticipantInformations)
        {
            return Task.FromResult(policyOptionBenefitInformations);
        }
    }
}
