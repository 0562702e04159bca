/*
 * Create-policy request whose input fields all come from CreatePolicyInformation.
 */
using FendeVan.Core.Workflows.Policies.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class CreatePolicyCommand : CreatePolicyInformation, IAsyncRequest<CreatePolicyCommandResponse>
    {
    }
}
