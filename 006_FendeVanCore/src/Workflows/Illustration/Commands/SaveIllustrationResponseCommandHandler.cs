/*
 * Saves an illustration response by passing the command and an App-schema database context to the
 * save helper. The helper's boolean result is reported as the success flag. A HelperException
 * leaves the flag false and adds the exception message to the response, while other exceptions
 * propagate.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Commands.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Exceptions;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Commands
{
    [Bind]
    public class SaveIllustrationResponseCommandHandler : IAsyncRequestHandler<SaveIllustrationResponseCommand, SaveIllustrationResponseCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ISaveIllustrationResponseHelper _saveIllustrationResponseHelper;

        public SaveIllustrationResponseCommandHandler(
            IFendeVanDbContextFactory dbContextFactory,
            ISaveIllustrationResponseHelper saveIllustrationResponseHelper)
        {
            _dbContextFactory = dbContextFactory;
            _saveIllustrationResponseHelper = saveIllustrationResponseHelper;
        }

        [Logging]
        public async Task<SaveIllustrationResponseCommandResponse> HandleAsync(SaveIllustrationResponseCommand command)
        {
            // Starts as false so the flag reads as failure if the helper throws.
            var commandResponse = new SaveIllustrationResponseCommandResponse
            {
                IsSaveIllustrationSuccessful = false
            };
            // The context is obtained outside the try, so any error while getting it propagates to
            // the caller.
            var context = _dbContextFactory.Get(SchemaName.App);
            try
            {
                commandResponse.IsSaveIllustrationSuccessful = await _saveIllustrationResponseHelper.Save(command, context);
            }
            catch (HelperException e)
            {
                commandResponse.Messages.Add(e.ExceptionMessage);
            }

            return commandResponse;
        }
    }
}
