using FendeVan.Core.Workflows.Common.Commands;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class UpdatePolicyCommand : IllustrationBaseUpdateCommand, IAsyncRequest<UpdatePolicyCommandResponse>
    {
    }
}
