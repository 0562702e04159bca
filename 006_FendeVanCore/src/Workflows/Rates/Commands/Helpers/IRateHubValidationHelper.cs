/*
 * Declares awaitable validation of rates tied to a connection id. It covers either all of a
 * policy's rates or a given set of rates, with optional rule set type names passed as params.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    public interface IRateHubValidationHelper
    {
        Task ValidateAll(int policyId, string connectionId);

        Task Validate(IEnumerable<Rate> rates, string connectionId, params string[] ruleSetTypes);
    }
}
