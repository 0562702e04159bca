/*
 * Handles a request to claim or keep hold of a portfolio for an agent. It loads the portfolio's
 * existing claim and the agent, lets GetCommandResponse decide whether the agent refreshes, takes
 * over or is refused the claim, and writes the resulting values through the UpdateCaseAuthority
 * stored procedure. HandleAsync and Handle run the same steps, one with async EF queries and one
 * blocking. Claim changes are made on the loaded entity in memory and persisted only through the
 * procedure call, and a missing agent ends the flow with an error message before anything is
 * written.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.CaseAuthorities.Common;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseAuthorities.Commands
{
    // The model, not the sibling CaseAuthority workflows namespace.
    using CaseAuthority = FendeVan.Core.Models.CaseAuthority;

    /// <summary>
    /// Implements both the async and the synchronous handler interfaces for the same command and
    /// response types.
    /// </summary>
    [Bind]
    public class RefreshCaseAuthorityCommandHandler : IAsyncRequestHandler<RefreshCaseAuthorityCommand, RefreshCaseAuthorityCommandResponse>, IRequestHandler<RefreshCaseAuthorityCommand, RefreshCaseAuthorityCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IConfigurationTool _configurationTool;
        private readonly IDateTimeHelper _dateTimeHelper;
        /// <summary>
        /// The logger is named after this class and records the claim decisions and procedure
        /// failures.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public RefreshCaseAuthorityCommandHandler(IFendeVanDbContextFactory dbContextFactory, IConfigurationTool configurationTool, IDateTimeHelper dateTimeHelper)
        {
            _dbContextFactory = dbContextFactory;
            _configurationTool = configurationTool;
            _dateTimeHelper = dateTimeHelper;
        }

        [Logging]
        public virtual async Task<RefreshCaseAuthorityCommandResponse> HandleAsync(RefreshCaseAuthorityCommand command)
        {
            // A zero PortfolioId returns an empty response at once, with no messages, no database
            // access and no procedure call.
            if (command.PortfolioId == 0)
            {
                return new RefreshCaseAuthorityCommandResponse();
            }

            var dbContext = _dbContextFactory.Get();
            var commandResponse = new RefreshCaseAuthorityCommandResponse();

            // Takes the first claim row for the portfolio and loads its Agent in the same query,
            // so the code comparison below needs no extra round trip. Null means nobody holds a
            // claim yet.
            var caseAuthorityEntity = await dbContext.CaseAuthorities
                .Include(ca => ca.Agent)
                .Where(c => c.PortfolioId == command.PortfolioId)
                .FirstOrDefaultAsync();

            // The claim's agent is reused when its code matches the requested name; otherwise,
            // including when there is no claim, the agent is looked up by code. With no claim and
            // a null AgentName, null equals null and the result is null, which ends in the error
            // below.
            var agentEntity = caseAuthorityEntity?.Agent.Code == command.AgentName
                ? caseAuthorityEntity?.Agent
                : await dbContext.Agents.FirstOrDefaultAsync(a => a.Code == command.AgentName);

            if (agentEntity == null)
            {
                commandResponse.Messages.Add(new Message("Error Reading Agent", MessageSeverity.Error));
                return commandResponse;
            }

            // Replaces the empty response. On a refused claim it carries the current holder's
            // details with ClaimedByAnotherUser set.
            commandResponse = GetCommandResponse(caseAuthorityEntity, agentEntity, command);

            try
            {
                var fendeVanDbContext = (FendeVanDbContext) dbContext;

                // The procedure runs for refused claims too, and then it gets the current holder's
                // unchanged values. Null dates fall back to the current UTC time, and null
                // addresses are sent as DBNull.
                fendeVanDbContext.ExecuteStoredProcedure<object>("UpdateCaseAuthority @PortfolioId, @AgentId, @ClaimDate, @LastActionDate, @ClientAddress, @HostName",
                    new SqlParameter { ParameterName = "PortfolioId", SqlDbType = SqlDbType.Int, Value = commandResponse.CaseAuthorityInformation.PortfolioId },
                    new SqlParameter { ParameterName = "AgentId", SqlDbType = SqlDbType.Int, Value = commandResponse.CaseAuthorityInformation.AgentId },
                    new SqlParameter { ParameterName = "ClaimDate", SqlDbType = SqlDbType.DateTime, Value = commandResponse.CaseAuthorityInformation.ClaimDate ?? _dateTimeHelper.GetUtcNow() },
                    new SqlParameter { ParameterName = "LastActionDate", SqlDbType = SqlDbType.DateTime, Value = commandResponse.CaseAuthorityInformation.LastActionDate ?? _dateTimeHelper.GetUtcNow() },
                    new SqlParameter { ParameterName = "ClientAddress", SqlDbType = SqlDbType.NVarChar, IsNullable = true, Value = commandResponse.CaseAuthorityInformation.ClientAddress ?? (object)DBNull.Value },
                    new SqlParameter { ParameterName = "HostName", SqlDbType = SqlDbType.NVarChar, IsNullable = true, Value = commandResponse.CaseAuthorityInformation.HostAddress ?? (object)DBNull.Value });
            }
            catch (DbUpdateException dbUpdateException)
            {
                // Only DbUpdateException is caught. It is logged and the computed response is
                // still returned as though the write had succeeded; any other exception
                // propagates.
                _log.Error("UpdateCaseAuthority procedure failed", dbUpdateException);
            }

            return commandResponse;
        }
        /// <summary>
        /// Blocking twin of HandleAsync with identical steps, so a change to one needs the same
        /// change in the other.
        /// </summary>
        [Logging]
        public virtual RefreshCaseAuthorityCommandResponse Handle(RefreshCaseAuthorityCommand command)
        {
            if (command.PortfolioId == 0)
            {
                return new RefreshCaseAuthorityCommandResponse();
            }

            var dbContext = _dbContextFactory.Get();
            var commandResponse = new RefreshCaseAuthorityCommandResponse();

            var caseAuthorityEntity = dbContext.CaseAuthorities
                .Include(ca => ca.Agent)
                .Where(c => c.PortfolioId == command.PortfolioId)
                .FirstOrDefault();

            var agentEntity = caseAuthorityEntity?.Agent.Code == command.AgentName
                ? caseAuthorityEntity?.Agent
                : dbContext.Agents.FirstOrDefault(a => a.Code == command.AgentName);

            if (agentEntity == null)
            {
                commandResponse.Messages.Add(new Message("Error Reading Agent", MessageSeverity.Error));
                return commandResponse;
            }

            commandResponse = GetCommandResponse(caseAuthorityEntity, agentEntity, command);

            try
            {
                var fendeVanDbContext = (FendeVanDbContext)dbContext;

                fendeVanDbContext.ExecuteStoredProcedure<object>("UpdateCaseAuthority @PortfolioId, @AgentId, @ClaimDate, @LastActionDate, @ClientAddress, @HostName",
                    new SqlParameter { ParameterName = "PortfolioId", SqlDbType = SqlDbType.Int, Value = commandResponse.CaseAuthorityInformation.PortfolioId },
                    new SqlParameter { ParameterName = "AgentId", SqlDbType = SqlDbType.Int, Value = commandResponse.CaseAuthorityInformation.AgentId },
                    new SqlParameter { ParameterName = "ClaimDate", SqlDbType = SqlDbType.DateTime, Value = commandResponse.CaseAuthorityInformation.ClaimDate ?? _dateTimeHelper.GetUtcNow() },
                    new SqlParameter { ParameterName = "LastActionDate", SqlDbType = SqlDbType.DateTime, Value = commandResponse.CaseAuthorityInformation.LastActionDate ?? _dateTimeHelper.GetUtcNow() },
                    new SqlParameter { ParameterName = "ClientAddress", SqlDbType = SqlDbType.NVarChar, IsNullable = true, Value = commandResponse.CaseAuthorityInformation.ClientAddress ?? (object)DBNull.Value },
                    new SqlParameter { ParameterName = "HostName", SqlDbType = SqlDbType.NVarChar, IsNullable = true, Value = commandResponse.CaseAuthorityInformation.HostAddress ?? (object)DBNull.Value });
            }
            catch (DbUpdateException dbUpdateException)
            {
                _log.Error("UpdateCaseAuthority procedure failed", dbUpdateException);
            }

            return commandResponse;
        }

        /// <summary>
        /// Decides the claim outcome and updates the loaded entity in memory; nothing is saved
        /// here. Example with a 30-minute timeout: another agent's claim last touched at 10:00 is
        /// taken over at 10:31, because 10:30 &lt; 10:31, but is refused at 10:20.
        /// </summary>
        private RefreshCaseAuthorityCommandResponse GetCommandResponse(CaseAuthority caseAuthorityEntity, Agent agentEntity, RefreshCaseAuthorityCommand command)
        {
            _log.Debug("CaseAuthority and Agent found for CaseAuthority check");
            // With no row yet, the agent starts a new claim stamped with the current time as
            // ClaimDate.
            if (caseAuthorityEntity == null)
            {
                caseAuthorityEntity = new CaseAuthority();
                _log.Debug("New CaseAuthority claim");
                caseAuthorityEntity.PortfolioId = command.PortfolioId;
                caseAuthorityEntity.ClaimDate = _dateTimeHelper.GetUtcNow();
            }
            else
            {
                if (agentEntity == null)
                {
                    throw new ArgumentNullException("agentEntity");
                }

                // Read from appSettings on each call. A missing key gives Convert.ToInt32(null) =
                // 0, so another agent's claim becomes stealable as soon as its last action lies in
                // the past. A non-numeric value throws FormatException.
                var timeout = Convert.ToInt32(_configurationTool.GetConfigurationValue("CaseAuthorityTimeoutMinutes"));

                // For the same agent the claim is refreshed: its ClaimDate is kept and only the
                // fields set below change.
                if (caseAuthorityEntity.AgentId == agentEntity.AgentId)
                {
                    _log.Debug("Refresh CaseAuthority claim");
                }
                else if (caseAuthorityEntity.LastActionDate != null && caseAuthorityEntity.LastActionDate.Value.AddMinutes(timeout) < _dateTimeHelper.GetUtcNow())
                {
                    // Another agent's claim whose last action plus the timeout lies before now is
                    // taken over and gets a new ClaimDate. A claim with no LastActionDate never
                    // expires here.
                    _log.Debug("Steal CaseAuthority claim");
                    caseAuthorityEntity.ClaimDate = _dateTimeHelper.GetUtcNow();
                }
                else
                {
                    // Still within the timeout: the response carries the existing claim unchanged
                    // and flags it as held by someone else.
                    _log.Debug("CaseAuthority claim denied");
                    return new RefreshCaseAuthorityCommandResponse
                    {
                        ClaimedByAnotherUser = true,
                        CaseAuthorityInformation = Mapper.Map<CaseAuthorityInformation>(caseAuthorityEntity)
                    };
                }
            }

            // A refresh, a take-over and a new claim all end here, stamping the requesting agent,
            // its client and host addresses, and the current time as LastActionDate.
            caseAuthorityEntity.AgentId = agentEntity.AgentId;
            caseAuthorityEntity.Agent = agentEntity;
            caseAuthorityEntity.ClientAddress = command.ClientAddress;
            caseAuthorityEntity.LastActionDate = _dateTimeHelper.GetUtcNow();
            caseAuthorityEntity.HostName = command.HostAddress;

            return new RefreshCaseAuthorityCommandResponse
            {
                ClaimedByAnotherUser = false,
                CaseAuthorityInformation = Mapper.Map<CaseAuthorityInformation>(caseAuthorityEntity)
            };
        }
    }
}
