/*
 * Handles a request to copy a portfolio by passing all the work to ICopyPortfolioHelper. That
 * helper is resolved from the kernel on each call. The command's fields are moved into a
 * CopyPortfolioInformation, where PortfolioDescription becomes PortfolioName. The helper's
 * PortfolioId and Success values are passed straight back in the response.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Persistence.Helpers;
using FendeVan.Core.Workflows.Persistence.Helpers.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using ShortBus;

namespace FendeVan.Core.Workflows.Persistence.Commands
{
    public class NewPortfolioFromExistingPortfolioCommandHandler : IAsyncRequestHandler<NewPortfolioFromExistingPortfolioCommand, NewPortfolioFromExistingPortfolioCommandResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public NewPortfolioFromExistingPortfolioCommandHandler(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<NewPortfolioFromExistingPortfolioCommandResponse> HandleAsync(NewPortfolioFromExistingPortfolioCommand command)
        {
            // No errors are caught here, so anything the helper throws reaches the caller.
            var copyPortfolioResult = await _fendeVanKernel.Get<ICopyPortfolioHelper>().Copy(
                new CopyPortfolioInformation
                {
                    AgentId = command.AgentId,
                    DestinationSchema = command.DestinationSchema,
                    SourceSchema = command.SourceSchema,
                    MappingEngine = command.MappingEngine,
                    PortfolioName = command.PortfolioDescription,
                    PortfolioId = command.PortfolioId
                }
            );

            return new NewPortfolioFromExistingPortfolioCommandResponse
            {
                PortfolioId = copyPortfolioResult.PortfolioId,
                Success = copyPortfolioResult.Success
            };

        }
    }
}
