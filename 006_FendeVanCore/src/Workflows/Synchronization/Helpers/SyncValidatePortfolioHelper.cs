/*
 * Decides whether a portfolio may be synchronised by checking, in order, that it exists, that no
 * recent case-authority action holds it open, and that the command's agent code matches the
 * portfolio's agent or one of that agent's delegates. The first failed check sets its status and
 * returns at once. Passing all three checks gives Valid. Exceptions are not caught here.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Synchronization.Commands;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using log4net;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    [Bind]
    public class SyncValidatePortfolioHelper : ISyncValidatePortfolioHelper
    {
        #region Variables
        private readonly IConfigurationTool _configurationTool;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Constructor
        public SyncValidatePortfolioHelper(IConfigurationTool configurationTool, IFendeVanDbContextFactory dbContextFactory, IDateTimeHelper dateTimeHelper)
        {
            _configurationTool = configurationTool;
            _dbContextFactory = dbContextFactory;
            _dateTimeHelper = dateTimeHelper;
        }
        #endregion

        #region Publics
        public async Task<SyncValidatePortfolioCommandResponse> ValidatePortfolio(SyncValidatePortfolioCommand command)
        {
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.FendeVan);
            SyncValidatePortfolioCommandResponse commandResponse = new SyncValidatePortfolioCommandResponse();

            // The agent is loaded with the portfolio because the agent-code check below reads
            // portfolioEntity.Agent.
            Portfolio portfolioEntity = await dbContext.Portfolios.Include(c => c.Agent)
                                                                   .Where(c => c.PortfolioServerId == command.PortfolioServerId)
                                                                   .FirstOrDefaultAsync();

            // Server portfolio not found
            if (portfolioEntity == null)
            {
                // A missing portfolio returns Documents_Technical_Error with no message, unlike
                // the other failures.
                commandResponse.SyncStatus = SynchronizationStatus.Documents_Technical_Error;
                return commandResponse;
            }

            _log.DebugFormat("Verify if server portfolioServerId '{0}' is opened.", command.PortfolioServerId);
            // With no case-authority row, the portfolio counts as not open and the timeout check
            // is skipped.
            var caseAuthority = await dbContext.CaseAuthorities.FirstOrDefaultAsync(c => c.PortfolioId == command.PortfolioServerId);
            if (caseAuthority != null)
            {
                // Convert.ToInt32 turns a null setting into 0 and throws FormatException on
                // non-numeric text, which propagates to the caller.
                int caseAuthorityTimeoutMinutes = Convert.ToInt32(_configurationTool.GetConfigurationValue("CaseAuthorityTimeoutMinutes"));
                // A case authority without a last action date is treated as not open.
                if (caseAuthority.LastActionDate.HasValue)
                {
                    // The portfolio stays open until the last action plus the timeout has passed.
                    // With a last action at 10:00 and a 30-minute timeout, a check at 10:20
                    // returns PortfolioOpenedOnRemote, while one at 10:31 continues.
                    if (caseAuthority.LastActionDate.Value.AddMinutes(caseAuthorityTimeoutMinutes) >= _dateTimeHelper.GetNow(false))
                    {
                        _log.DebugFormat("Cannot synchronize server portfolioId '{0}' because it is open.", command.PortfolioServerId);
                        commandResponse.SyncStatus = SynchronizationStatus.PortfolioOpenedOnRemote;
                        commandResponse.Messages.Add(new Message(nameof(SyncValidatePortfolioCommandHandler), MessageSeverity.Error, "Synchronization_ErrorIllustrationOpenedRemote"));
                        return commandResponse;
                    }
                }
            }
            _log.DebugFormat("caseServerId '{0}' is not opened.", command.PortfolioServerId);

            _log.Debug("Verify if agent codes on both cases are valid");
            // A direct match with the portfolio's own agent skips the delegate lookup.
            if (command.AgentCode != portfolioEntity.Agent.Code)
            {
                // Collects the codes of the agents behind the owner's delegates, plus the owner's
                // own code. For owner B2 with a delegate agent A1, command code A1 passes and any
                // other code fails with Invalid_Agent.
                var agentCodes = portfolioEntity.Agent.Delegates.Select(agentDelegate => agentDelegate.Agent.Code).ToList();
                agentCodes.Add(portfolioEntity.Agent.Code);
                if ((!agentCodes.Contains(command.AgentCode)) || (!agentCodes.Contains(portfolioEntity.Agent.Code)))
                {
                    _log.Debug("Agent codes are not valid.");
                    commandResponse.SyncStatus = SynchronizationStatus.Invalid_Agent;
                    commandResponse.Add(new Message(nameof(SyncValidatePortfolioCommandHandler), MessageSeverity.Error, "Synchronization_ErrorInvalidAgent"));
                    return commandResponse;
                }
            }
            _log.Debug("Agent codes on both cases are valid.");
            // Every check passed: the case can be synchronised (SyncSetPortfolioHelper asks Valid;
            // the technical error here refused every second upload of a case).
            commandResponse.SyncStatus = SynchronizationStatus.Valid;
            return commandResponse;
        }
        #endregion
    }
}
