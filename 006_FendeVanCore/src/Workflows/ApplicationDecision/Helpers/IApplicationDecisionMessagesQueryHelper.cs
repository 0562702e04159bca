/*
 * Fetches, by policy id, the validation messages of an application decision as a list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.ApplicationDecision.Helpers
{
    public interface IApplicationDecisionMessagesQueryHelper
    {
        Task<List<ValidationMessage>> GetMessagesAsync(int policyId);
    }
}
