/*
 * Contract that reads one calc variable as a decimal, given either a policy id or a Policy object,
 * each in async and sync forms.
 */
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
    public interface ICalcValueHelper : IScopedDependency
    {
        Task<decimal> Retrieve(int policyId, string calcVariable);
        decimal RetrieveSync(int policyId, string calcVariable);
        Task<decimal> Retrieve(Policy policy, string calcVariable);
        decimal RetrieveSync(Policy policy, string calcVariable);
    }
}
