/*
 * Reassigns all business cards of one agent to another, in async and blocking forms with the same
 * steps. Each form gets a Common schema context, loads the matching cards, rewrites their AgentId
 * and saves once. Both return true whenever they finish; failures surface only as exceptions.
 */
using Common.Logging;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Log4NetLogManager = log4net.LogManager;

namespace FendeVan.Core.Workflows.BusinessCards.Commands.Helpers
{
    public class BusinessCardCommandHelper : IBusinessCardCommandHelper
    {
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public BusinessCardCommandHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<bool> AssignBusinessCardsAsync(int fromAgentId, int toAgentId)
        {
            var dbContext = _dbContextFactory.Get(Models.Constants.SchemaName.Common);

            // Loading the cards into memory lets the change tracker record each AgentId edit. With
            // no matching cards, the loop does nothing and the save writes nothing.
            var businessCardEntities = await dbContext.BusinessCards.Where(bc => bc.AgentId == fromAgentId).ToListAsync();

            foreach (var businessCardEntity in businessCardEntities)
            {
                businessCardEntity.AgentId = toAgentId;
            }

            // A single SaveChanges commits all reassignments together. Before it runs, nothing is
            // written.
            await dbContext.SaveChangesAsync();

            return true;
        }

        /// <summary>
        /// Blocking twin of AssignBusinessCardsAsync, with the same effects and the same return
        /// value.
        /// </summary>
        public bool AssignBusinessCards(int fromAgentId, int toAgentId)
        {
            var dbContext = _dbContextFactory.Get(Models.Constants.SchemaName.Common);

            var businessCardEntities = dbContext.BusinessCards.Where(bc => bc.AgentId == fromAgentId).ToList();

            foreach (var businessCardEntity in businessCardEntities)
            {
                businessCardEntity.AgentId = toAgentId;
            }

             dbContext.SaveChanges();

            return true;
        }
        
    }
}
