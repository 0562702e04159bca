/*
 * Declares an asynchronous TriggerLogic keyed only by policy id, with no context passed.
 */
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Helpers
{
    public interface IPostOpenPolicyHelper
    {
        Task TriggerLogic(int policyId);
    }
}
