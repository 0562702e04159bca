/*
 * Decides whether a portfolio, found by its server id in the IPA schema, may be synchronized. An
 * unknown portfolio passes with Success. A known one is first rejected if its case authority acted
 * within the configured timeout, meaning someone else has it open. It is then rejected if the
 * command's agent code is neither the owner's code nor one of the owner's delegates' codes. The
 * open check runs before the agent check, so an open portfolio reports
 * FailedPortfolioIsOpenBySomebodyElse even when the agent is also invalid.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Synchronization.Commands;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Synchronization.Commands
{
    public class SyncValidatePortfolioCommandHandler : IAsyncRequestHandler<SyncValidatePortfolioCommand, SyncValidatePortfolioCommandResponse>
    {
        private readonly IConfigurationTool _configurationTool;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ILog _log = LogManager.GetLogger<SyncValidatePortfolioCommandHandler>();

        public SyncValidatePortfolioCommandHandler(IFendeVanDbContextFactory dbContextFactory, IConfigurationTool configurationTool)
        {
            _dbContextFactory = dbContextFactory;
            _configurationTool = configurationTool;
        }

        [Logging]
        public async Task<SyncValidatePortfolioCommandResponse> HandleAsync(SyncValidatePortfolioCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.IPA);

            var commandResponse = new SyncValidatePortfolioCommandResponse();

            // Agent is eagerly included because its Code is read below.
            var portfolioEntity = await dbContext.Portfolios
                                                 .Where(c => c.PortfolioServerId == command.PortfolioServerId)
                                                 .Include(c => c.Agent)
                                                 .FirstOrDefaultAsync();

            // No matching portfolio skips every check and falls through to Success.
            if (portfolioEntity != null)
            {
                _log.DebugFormat("Verify if server portfolioServerId '{0}' is opened.", command.PortfolioServerId);

                if (portfolioEntity.CaseAuthority != null)
                {
                    // The setting is read on each call; Convert.ToInt32 throws on non-numeric text
                    // and turns a null value into 0.
                    var timeout = Convert.ToInt32(_configurationTool.GetConfigurationValue("CaseAuthorityTimeoutMinutes"));

                    // Example: last action at 10:00 with a 30-minute timeout; at 10:20, 10:30 >=
                    // 10:20, so the portfolio counts as open and the request fails; at 10:31 it
                    // passes. A null LastActionDate never blocks. Local time is used on both
                    // sides.
                    if (portfolioEntity.CaseAuthority.LastActionDate.HasValue && portfolioEntity.CaseAuthority.LastActionDate.Value.AddMinutes(timeout) >= DateTime.Now)
                    {
                        _log.DebugFormat("Cannot synchronize server portfolioId '{0}' because it is open.", command.PortfolioServerId);

                        commandResponse.SyncStatus = SynchronizationStatus.FailedPortfolioIsOpenBySomebodyElse;

                        return commandResponse;
                    }
                }

                _log.DebugFormat("caseServerId '{0}' is not opened.", command.PortfolioServerId);

                _log.Debug("Verify if agent codes on both cases are valid");

                // A matching owner code (case-sensitive equality) skips the delegate lookup.
                if (command.AgentCode != portfolioEntity.Agent.Code)
                {
                    // The accepted codes are those of the owner's delegates plus the owner's own
                    // code, so a delegate's code is allowed through.
                    List<string> agentCodeList = portfolioEntity.Agent.Delegates.Select(agentDelegate => agentDelegate.Agent.Code).ToList();
                    agentCodeList.Add(portfolioEntity.Agent.Code);

                    if (agentCodeList.Contains(command.AgentCode) == false || agentCodeList.Contains(portfolioEntity.Agent.Code) == false)
                    {
                        _log.Debug("Agent codes are not valid.");

                        commandResponse.SyncStatus = SynchronizationStatus.FailedInvalidAgent;

                        return commandResponse;
                    }
                }

                _log.Debug("Agent codes on both cases are valid.");
            }

            // Reached when there is no portfolio, or when both the open check and the agent check
            // passed.
            commandResponse.SyncStatus = SynchronizationStatus.Success;

            return commandResponse;
        }
    }
}
