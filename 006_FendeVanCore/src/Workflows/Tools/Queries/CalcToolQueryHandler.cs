/*
 * Returns the id of the portfolio reserved for the calculation tool and creates that portfolio on
 * first use. HandleAsync only wraps GetCalcToolPortfolioId. That method looks the portfolio up by
 * a fixed name in the common context and, when none matches, creates one owned by the
 * calculation-tool system agent.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using Portfolio = FendeVan.Core.Models.Portfolio;
using PortfolioConstants = FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Tools.Queries
{
    [Bind]
    public class CalcToolQueryHandler : IAsyncRequestHandler<CalcToolQuery, CalcToolQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IAgentQueryHelper _agentQueryHelper;
        private readonly ICreatePortfolioHelper _createPortfolioHelper;

        /// <summary>
        /// This is the name searched for in Portfolios and the description given to a portfolio
        /// created here.
        /// </summary>
        private const string CalcToolPortfolioKey = "CalcToolPortfolioKey";

        /// <summary>
        /// Initializes a new instance of the <see cref="CalcToolQueryHandler"/> class.
        /// </summary>
        /// <param name="dbContextFactory">The database context factory.</param>
        /// <param name="agentQueryHelper">The agent query helper.</param>
        /// <param name="createPortfolioHelper">The create portfolio helper.</param>
        public CalcToolQueryHandler(IFendeVanDbContextFactory dbContextFactory, IAgentQueryHelper agentQueryHelper, ICreatePortfolioHelper createPortfolioHelper)
        {
            _dbContextFactory = dbContextFactory;
            _agentQueryHelper = agentQueryHelper;
            _createPortfolioHelper = createPortfolioHelper;
        }

        /// <summary>
        /// Handles the specified query.
        /// </summary>
        /// <param name="query">The query.</param>
        public async Task<CalcToolQueryResponse> HandleAsync(CalcToolQuery query)
        {
            var response = new CalcToolQueryResponse();
            response.PortfolioId = await GetCalcToolPortfolioId();
            return response;
        }

        public async Task<int> GetCalcToolPortfolioId()
        {
            var dbContext = _dbContextFactory.Get<Models.DatabaseContexts.ICommonDbContext>();

            // The agent is looked up on every call, even when the portfolio already exists and the
            // agent is not needed.
            AgentInformation agentInformation = await _agentQueryHelper.AgentFromCodeAsync(SystemUsers.CalcToolAgentCode);

            var calcToolPortfolioId = await dbContext.Portfolios
                                 .Where(x => x.Name == CalcToolPortfolioKey)
                                 .Select(x => x.PortfolioId)
                                 .FirstOrDefaultAsync();

            // Zero is read as "no row", because FirstOrDefaultAsync returns 0 when nothing
            // matches.
            if (calcToolPortfolioId != default(int))
            {
                return calcToolPortfolioId;
            }

            // The portfolio is created in the same common context, in manual mode, with no client
            // and no issue state. The agent id ties it to the calculation-tool agent.
            var portfolio = await _createPortfolioHelper.Create(new CreatePortfolioCommand
            {
                AgentId = agentInformation.AgentId,
                ClientInformation = null,
                CreationMode = PortfolioConstants.CaseCreationMode.Manual,
                Description = CalcToolPortfolioKey,
                IssueStateCode = null
            }, dbContext);
            return portfolio.PortfolioId;
        }
    }
}
