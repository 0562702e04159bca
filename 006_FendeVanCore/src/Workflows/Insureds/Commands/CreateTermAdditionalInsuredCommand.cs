/*
 * Defines the request, handler and response for adding a term additional insured. The handler
 * always turns saving on and passes the work to the term-additional-insured helper. It then copies
 * the insured that the helper returns into its own response type.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Commands
{
    /// <summary>
    /// Takes every field of the shared information type and adds ConnectionId, which this handler
    /// never reads.
    /// </summary>
    public class CreateTermAdditionalInsuredCommand : CreateTermAdditionalInsuredInformation, IAsyncRequest<CreateTermAdditionalInsuredCommandResponse>
    {
        public string ConnectionId { get; set; }
    }

    [Bind]
    public class CreateTermAdditionalInsuredCommandHandler : IAsyncRequestHandler<CreateTermAdditionalInsuredCommand, CreateTermAdditionalInsuredCommandResponse>
    {
        private readonly ICreateTermAdditionalInsuredCommandHelper _createTermAdditionalInsuredCommandHelper;

        public CreateTermAdditionalInsuredCommandHandler(ICreateTermAdditionalInsuredCommandHelper createTermAdditionalInsuredCommandHelper)
        {
            _createTermAdditionalInsuredCommandHelper = createTermAdditionalInsuredCommandHelper;
        }

        public async Task<CreateTermAdditionalInsuredCommandResponse> HandleAsync(CreateTermAdditionalInsuredCommand command)
        {
            // Forces persistence. The shared information type lets the helper build an insured
            // without saving, but this command always saves, whatever value the caller sent.
            command.SaveToDatabase = true;
            // The command itself is passed as the information object, including the save flag just
            // set; the second argument is passed as null.
            CreateTermAdditionalInsuredInformationResponse response = await _createTermAdditionalInsuredCommandHelper.CreateInsured(command, null);
            return new CreateTermAdditionalInsuredCommandResponse
            {
                Insured = response.Insured
            };
        }
    }

    /// <summary>
    /// Adds no members. It exists so the handler returns its own response type while reusing the
    /// shape of the helper's response.
    /// </summary>
    public class CreateTermAdditionalInsuredCommandResponse : CreateTermAdditionalInsuredInformationResponse
    {
    }
}
