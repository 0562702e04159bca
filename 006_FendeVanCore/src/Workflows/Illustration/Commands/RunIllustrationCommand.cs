/*
 * Makes the illustration run inputs a ShortBus async request, answered with a plain
 * CommandResponse.
 */
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Commands
{
    public class RunIllustrationCommand : RunIllustrationInformation, IAsyncRequest<CommandResponse>
    {
    }
}
