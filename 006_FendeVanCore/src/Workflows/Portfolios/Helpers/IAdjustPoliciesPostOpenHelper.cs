/*
 * Declares an awaitable adjustment over a set of policies that returns a list of validation
 * messages.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    public interface IAdjustPoliciesPostOpenHelper
    {
        Task<List<ValidationMessage>> Adjust(IEnumerable<Policy> policies);
    }
}
