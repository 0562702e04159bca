/*
 * Builds an illustration request document for a policy. It opens an App-schema database context
 * and passes the command and that context to the request helper. The XML document is wrapped in a
 * response. Success is reported only when a document comes back. A HelperException becomes a
 * response message, while any other exception propagates to the caller.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Commands.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Exceptions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Commands
{
    [Bind]
    public class CreateIllustrationRequestCommandHandler : IAsyncRequestHandler<CreateIllustrationRequestCommand, CreateIllustrationRequestCommandResponse>
    {
        private readonly ICreateIllustrationRequestHelper _createIllustrationRequestHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public CreateIllustrationRequestCommandHandler(
            IFendeVanDbContextFactory dbContextFactory,
            ICreateIllustrationRequestHelper createIllustrationRequestHelper)
        {
            _dbContextFactory = dbContextFactory;
            _createIllustrationRequestHelper = createIllustrationRequestHelper;
        }

        [Logging]
        public async Task<CreateIllustrationRequestCommandResponse> HandleAsync(CreateIllustrationRequestCommand command)
        {
            // These starting values describe a failure, so they stand if the helper throws.
            var commandResponse = new CreateIllustrationRequestCommandResponse
            {
                RequestDocument = null,
                IsRequestGenerationWasSuccessful = false,
            };
            var context = _dbContextFactory.Get(SchemaName.App);
            try
            {
                commandResponse.RequestDocument = await _createIllustrationRequestHelper.Create(command, context);
                // A null document from the helper counts as failure but adds no message.
                commandResponse.IsRequestGenerationWasSuccessful = commandResponse.RequestDocument != null;
            }
            catch (HelperException e)
            {
                // The message is collected and the response is still returned with the success
                // flag false.
                commandResponse.Messages.Add(e.ExceptionMessage);
            }
            return commandResponse;
        }
    }
}
