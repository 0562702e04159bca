/*
 * Runs an illustration for a policy that has just been opened: TriggerLogic passes the policy id
 * to RunIllustration, which wraps it in a RunIllustrationInformation and awaits the illustration
 * helper's RunAsync.
 */
using FendeVan.Core.Workflows.Illustration.Commands.Helpers;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Helpers
{
    [Bind]
    public class PostOpenPolicyHelper : IPostOpenPolicyHelper
    {
        /// <summary>
        /// Kernel used to resolve IRunIllustrationHelper on every call to RunIllustration, instead
        /// of taking the helper as a constructor dependency.
        /// </summary>
        private readonly IFendeVanKernel _kernel;

        public PostOpenPolicyHelper(IFendeVanKernel kernel)
        {
            _kernel = kernel;
        }

        public async Task TriggerLogic(int policyId)
        {
            await RunIllustration(policyId);
        }

        private async Task RunIllustration(int policyId)
        {
            await _kernel.Get<IRunIllustrationHelper>().RunAsync(
                new RunIllustrationInformation
                {
                    PolicyId = policyId
                });
        }
    }
}
