/*
 * Turns the illustration request inputs into a ShortBus async request, answered with a
 * CreateIllustrationRequestCommandResponse.
 */
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Commands
{
    public class CreateIllustrationRequestCommand : CreateIllustrationRequestInformation, IAsyncRequest<CreateIllustrationRequestCommandResponse>
    {
    }
}
