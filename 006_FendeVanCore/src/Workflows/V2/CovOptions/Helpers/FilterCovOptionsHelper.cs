/*
 * Hands back the participant list it is given, unfiltered, in an already completed task, so
 * callers awaiting it get exactly the entries they passed in.
 */
using FendeVan.Core.Workflows.V2.Policies.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.CovOptions.Helpers
{
    [Bind]
    public class FilterCovOptionsHelper : IFilterCovOptionsHelper
    {
        public Task<IList<PolicyParticipantInformation>> FilterAsync(int policyId, IList<PolicyParticipantInformation> policyParticipantInformations)
        {
            return Task.FromResult(policyParticipantInformations);
        }
    }
}
