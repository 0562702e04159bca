/*
 * Creates a portfolio by handing the command, which is itself a CreatePortfolioInformation,
 * together with a default-schema database context to the create helper, then returns the created
 * Portfolio in the response.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{    
    [Bind]
    public class CreatePortfolioCommandHandler : IAsyncRequestHandler<CreatePortfolioCommand, CreatePortfolioCommandResponse>
    {        
        private readonly ICreatePortfolioHelper _createPortfolioHelper;
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;

        public CreatePortfolioCommandHandler(ICreatePortfolioHelper createPortfolioHelper, IFendeVanDbContextFactory fendeVanDbContextFactory)
        {
            _createPortfolioHelper = createPortfolioHelper;
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
        }

        [Logging]
        public virtual async Task<CreatePortfolioCommandResponse> HandleAsync(CreatePortfolioCommand command)
        {
            // The schema is fixed to Default here, so every portfolio created through this handler
            // goes to that context.
            var sourceDb = _fendeVanDbContextFactory.Get(SchemaName.Default);
            var portfolio = await _createPortfolioHelper.Create(command, sourceDb);
            
            // The response holds whatever the helper returned, and no messages are added.
            return new CreatePortfolioCommandResponse
            {
                Portfolio = portfolio
            };
        }
    }
}
