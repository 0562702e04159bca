/*
 * Builds a new portfolio row for an agent and stores it through a context the caller supplies.
 * Create first assembles the entity, attaching the agent's default business card if one exists. It
 * then adds and saves the entity so the database assigns its id. Outside desktop mode, that
 * generated id is copied into PortfolioServerId and saved a second time.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Portfolios.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Portfolios.Commands.Helpers
{
    [Bind(SchemaName.Case)]
    public class CreatePortfolioHelper : ICreatePortfolioHelper
    {
        private readonly ICurrentInformationService _currentInformationService;
        public CreatePortfolioHelper(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        public async Task<Portfolio> Create(CreatePortfolioInformation createPortfolioInformation, IFendeVanDbContext dbContext)
        {
            var portfolioEntity = await CreatePortfolio(createPortfolioInformation, dbContext);

            dbContext.Portfolios.Add(portfolioEntity);
            // This first save must come before the next step, because PortfolioId is known only
            // after the insert. For example, an insert given id 42 then gets PortfolioServerId 42.
            await dbContext.SaveChangesAsync();
            if (!_currentInformationService.IsDesktopMode)
            {
                portfolioEntity.PortfolioServerId = portfolioEntity.PortfolioId;
                await dbContext.SaveChangesAsync();
            }
            return portfolioEntity;
        }

        private static async Task<Portfolio> CreatePortfolio(CreatePortfolioInformation createPortfolioInformation, IFendeVanDbContext dbContext)
        {
            // FirstOrDefaultAsync on an int projection yields 0 when the agent has no default
            // card. The initializer below turns that 0 into a null BusinessCardId.
            var businessCardId = await dbContext.BusinessCards.Where(bc => bc.AgentId == createPortfolioInformation.AgentId && bc.DefaultCard).Select(bc => bc.BusinessCardId).FirstOrDefaultAsync();
            var portfolioEntity = new Portfolio()
            {
                AgentId = createPortfolioInformation.AgentId,
                IssueStateCode = createPortfolioInformation.IssueStateCode,
                CreationMode = createPortfolioInformation.CreationMode,
                Name = createPortfolioInformation.Description ?? string.Empty,
                BusinessCardId = businessCardId == 0 ? null : (int?)businessCardId,
            };

            return portfolioEntity;
        }
    }
}
