/*
 * Claims or refreshes an agent's hold on a portfolio. Each handler loads the portfolio with its
 * current authority and that authority's agent, resolves the requesting agent by id or code, and
 * hands both to InnerRefreshCaseAuthorityCommand. That method chooses between a first claim, a
 * refresh by the same agent, taking over an authority idle past its timeout, or a denial. The
 * entity it returns is written by a single MERGE statement from GetRequestSql, executed directly
 * instead of saving the tracked entity. The response reports who holds the case and whether
 * another agent blocked the request; a failed portfolio or agent lookup returns an error message
 * early, with no write.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using Common.Logging;
using ShortBus;
using System.Data.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.CaseAuthority.Common;

namespace FendeVan.Core.Workflows.CaseAuthority.Commands
{
    /// <summary>
    /// Carries the details of the agent claiming or refreshing a portfolio, with the agent's name
    /// and both host and client addresses. A PortfolioId of zero is treated as "no case" and
    /// returns an empty response.
    /// </summary>
    public class RefreshCaseAuthorityCommand : IAsyncRequest<RefreshCaseAuthorityCommandResponse>, IRequest<RefreshCaseAuthorityCommandResponse>
    {
        public int PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        /// <summary>
        /// When set, an agent matches by this id or by AgentName against its code; when null, only
        /// the code comparison can match.
        /// </summary>
        public int? AgentId { get; set; }
        public string AgentName { get; set; }
        /// <summary>
        /// Stored in the authority's HostName column.
        /// </summary>
        public string HostAddress { get; set; }
        public string ClientAddress { get; set; }
    }

    public class RefreshCaseAuthorityCommandResponse
        : CommandResponse
    {
        /// <summary>
        /// Left null when PortfolioId is zero or when the portfolio or agent lookup fails.
        /// </summary>
        public CaseAuthorityInformation CaseAuthorityInformation { get; set; }
        /// <summary>
        /// True only when a different agent holds an authority that has not yet timed out; the
        /// request then does not take the case over.
        /// </summary>
        public bool ClaimedByAnotherUser { get; set; }
    }

    public class RefreshCaseAuthorityCommandHandler
        : IAsyncRequestHandler<RefreshCaseAuthorityCommand, RefreshCaseAuthorityCommandResponse>, IRequestHandler<RefreshCaseAuthorityCommand, RefreshCaseAuthorityCommandResponse>
    {
        private readonly ILog log = LogManager.GetCurrentClassLogger();

        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly IConfigurationTool configurationTool;

        public RefreshCaseAuthorityCommandHandler(IFendeVanDbContextFactory dbContextFactory,IConfigurationTool configurationTool)
        {
            this.dbContextFactory = dbContextFactory;
            this.configurationTool = configurationTool;
        }

        [Logging]
        public virtual async Task<RefreshCaseAuthorityCommandResponse> HandleAsync(RefreshCaseAuthorityCommand command)
        {
            if (command.PortfolioId == 0)
            {
                return new RefreshCaseAuthorityCommandResponse();
            }

            var dbContext = this.dbContextFactory.Get(SchemaName.Common);
            var response = new RefreshCaseAuthorityCommandResponse();
            var claimedByAnotherUser = false;
            
            // Loads the portfolio, its authority and that authority's agent in one query;
            // CaseAuthority is null when no authority row exists for the portfolio.
            var caseEntity = await dbContext.Portfolios.Where(c => c.PortfolioId == command.PortfolioId).Include(c => c.CaseAuthority.Agent).FirstOrDefaultAsync();
            
            if (caseEntity == null)
            {
                response.Messages.Add(new Message("Error Reading Case", MessageSeverity.Error));
                return response;
            }

            // Either condition selects a row: with AgentId 7 and AgentName "ab", an agent with id
            // 7 or with code "ab" matches, and whichever the database returns first is used.
            var agentEntity = await dbContext.Agents.FirstOrDefaultAsync(a => (command.AgentId.HasValue && a.AgentId == command.AgentId) || (a.Code == command.AgentName));
            
            if (agentEntity == null)
            {
                response.Messages.Add(new Message("Error Reading Agent", MessageSeverity.Error));
                return response;
            }
            
            // Returns the entity to persist and sets claimedByAnotherUser on denial. On denial the
            // entity still carries the holder's values, so the MERGE below writes that holder's
            // row back.
            var caseAuthorityEntity = InnerRefreshCaseAuthorityCommand(caseEntity, agentEntity, ref claimedByAnotherUser,command);

            try
            {
                // Null dates are replaced with the current UTC time before they are written.
                var sql = GetRequestSql(caseAuthorityEntity.PortfolioId,
                        caseAuthorityEntity.AgentId,
                        caseAuthorityEntity.ClaimDate.HasValue ? caseAuthorityEntity.ClaimDate.Value : DateTime.UtcNow,
                        caseAuthorityEntity.LastActionDate.HasValue ? caseAuthorityEntity.LastActionDate.Value : DateTime.UtcNow,
                        caseAuthorityEntity.ClientAddress, caseAuthorityEntity.HostName);

                ((FendeVanDbContext)dbContext).ExecuteNonQuery(sql);
            }
            catch (DbUpdateException e)
            {
                // Only a DbUpdateException is absorbed: it is logged and the response is still
                // built as if the write had succeeded. Any other exception reaches the caller.
                log.Error(e);
            }
            
            response.ClaimedByAnotherUser = claimedByAnotherUser;

            // Built from the navigation loaded with the portfolio, not from caseAuthorityEntity,
            // so it reflects the state read before the write in this context; a first claim (no
            // row read) reports the new claim and its agent.
            var caseAuthority = caseEntity.CaseAuthority ?? caseAuthorityEntity;
            // A newly created claim has no Agent attached, so the resolved requester fills in for
            // it.
            var caseAuthorityAgent = caseAuthority.Agent ?? agentEntity;
            response.CaseAuthorityInformation = new CaseAuthorityInformation()
            {
                AgentFirstName = caseAuthorityAgent.FirstName,
                AgentLastName = caseAuthorityAgent.LastName,
                AgentUserName = caseAuthorityAgent.Code,
                ClientAddress = caseAuthority.ClientAddress,
                HostAddress = caseAuthority.HostName,
                AgentId = caseAuthority.AgentId,
                PortfolioId = caseAuthority.PortfolioId,
            };
            
            return response;
        }

        [Logging]
        public virtual RefreshCaseAuthorityCommandResponse Handle(RefreshCaseAuthorityCommand command)
        {
            if (command.PortfolioId == 0)
            {
                return new RefreshCaseAuthorityCommandResponse();
            }

            var dbContext = this.dbContextFactory.Get(SchemaName.Common);
            var response = new RefreshCaseAuthorityCommandResponse();
            var claimedByAnotherUser = false;

            var caseEntity = dbContext.Portfolios.Where(c => c.PortfolioId == command.PortfolioId).Include(c => c.CaseAuthority.Agent).FirstOrDefault();
            
            if (caseEntity == null)
            {
                response.Messages.Add(new Message("Error Reading Case", MessageSeverity.Error));
                return response;
            }

            Models.Agent agentEntity;

            // Reuses the portfolio's own Agent when it matches by id or code, saving a query;
            // otherwise the agent is looked up the same way as in HandleAsync. This relies on
            // caseEntity.Agent being non-null, since it is dereferenced without a check.
            if ((command.AgentId.HasValue && caseEntity.Agent.AgentId == command.AgentId.GetValueOrDefault()) ||
                caseEntity.Agent.Code == command.AgentName)
            {
                agentEntity = caseEntity.Agent;
            }
            else
            {
                agentEntity = dbContext.Agents.FirstOrDefault(a => (command.AgentId.HasValue && a.AgentId == command.AgentId) || (a.Code == command.AgentName));
            }


            if (agentEntity == null)
            {
                response.Messages.Add(new Message("Error Reading Agent", MessageSeverity.Error));
                return response;
            }

            var caseAuthorityEntity = InnerRefreshCaseAuthorityCommand(caseEntity, agentEntity, ref claimedByAnotherUser,command);

            try
            {
                var sql = GetRequestSql(caseAuthorityEntity.PortfolioId, 
                        caseAuthorityEntity.AgentId, 
                        caseAuthorityEntity.ClaimDate.HasValue ? caseAuthorityEntity.ClaimDate.Value:DateTime.UtcNow, 
                        caseAuthorityEntity.LastActionDate.HasValue ? caseAuthorityEntity.LastActionDate.Value : DateTime.UtcNow,
                        caseAuthorityEntity.ClientAddress, caseAuthorityEntity.HostName);

                ((FendeVanDbContext)dbContext).ExecuteNonQuery(sql);
            }
            catch (DbUpdateException e)
            {                
                log.Error(e);
            }
                        
            response.ClaimedByAnotherUser = claimedByAnotherUser;

            // Unlike the async path, this reports the computed claim entity and its agent: the
            // resolved agent, or the holder (loaded with the portfolio) when the claim is denied.
            var caseAuthorityAgent = claimedByAnotherUser ? caseEntity.CaseAuthority.Agent : agentEntity;
            // Addresses and ids come from the computed entity, which on denial still holds the
            // other agent's values.
            response.CaseAuthorityInformation = new CaseAuthorityInformation()
                                                    {
                                                        AgentFirstName = caseAuthorityAgent.FirstName,
                                                        AgentLastName = caseAuthorityAgent.LastName,
                                                        AgentUserName = caseAuthorityAgent.Code,
                                                        ClientAddress = caseAuthorityEntity.ClientAddress,
                                                        HostAddress = caseAuthorityEntity.HostName,
                                                        AgentId = caseAuthorityEntity.AgentId,
                                                        PortfolioId = caseAuthorityEntity.PortfolioId,
                                                    };

            return response;
        }

        /// <summary>
        /// Works out the claim outcome for one portfolio by re-reading its authority row through
        /// the factory's context. If there is no row, a new entity is stamped with the requester
        /// and the current time. A row the requester already holds gets new addresses and a new
        /// last-action date but keeps its claim date. A row held by someone else whose last action
        /// plus the timeout lies in the past is taken over with fresh dates. Every other case is
        /// denied and left unchanged. Nothing is saved here; the caller persists the returned
        /// entity.
        /// </summary>
        private Models.CaseAuthority InnerRefreshCaseAuthorityCommand(Portfolio portfolioEntity, Models.Agent agentEntity, ref bool claimedByAnotherUser, RefreshCaseAuthorityCommand command)
        {
            var dbContext = this.dbContextFactory.Get(SchemaName.Common);
            var caseAuthorityEntity = dbContext.CaseAuthorities.FirstOrDefault(ca => ca.PortfolioId == portfolioEntity.PortfolioId);
            log.Debug("Case and Agent found for CaseAuthority check");
            
            if (caseAuthorityEntity == null)
            {
                caseAuthorityEntity = new Models.CaseAuthority();
                log.Debug("New CaseAuthority claim");

                caseAuthorityEntity.PortfolioId = portfolioEntity.PortfolioId;
                caseAuthorityEntity.AgentId = agentEntity.AgentId;
                caseAuthorityEntity.ClaimDate = DateTime.UtcNow;
                caseAuthorityEntity.ClientAddress = command.ClientAddress;
                caseAuthorityEntity.HostName = command.HostAddress;
                caseAuthorityEntity.LastActionDate = DateTime.UtcNow;
            }
            else
            {                
                // Read only when a row exists. Example: with a timeout of 30 and a last action at
                // 10:00 UTC, another agent can take over from just after 10:30.
                var minutesToExpire = Convert.ToInt32(this.configurationTool.GetConfigurationValue("CaseAuthorityTimeoutMinutes"));
                
                if (caseAuthorityEntity.AgentId == agentEntity.AgentId)
                {
                    log.Debug("Refresh CaseAuthority claim");
                    caseAuthorityEntity.HostName = command.HostAddress;
                    caseAuthorityEntity.ClientAddress = command.ClientAddress;
                    caseAuthorityEntity.LastActionDate = DateTime.UtcNow;
                }
                else
                {                    
                    // A row with no last-action date cannot be taken over: the HasValue check
                    // fails and the request is denied.
                    if (caseAuthorityEntity.LastActionDate.HasValue && caseAuthorityEntity.LastActionDate.Value.AddMinutes(minutesToExpire) < DateTime.UtcNow)
                    {
                        log.Debug("Steal CaseAuthority claim");
                        caseAuthorityEntity.AgentId = agentEntity.AgentId;
                        caseAuthorityEntity.HostName = command.HostAddress;
                        caseAuthorityEntity.ClientAddress = command.ClientAddress;
                        caseAuthorityEntity.ClaimDate = DateTime.UtcNow;
                        caseAuthorityEntity.LastActionDate = DateTime.UtcNow;
                    }
                    else
                    {
                        log.Debug("CaseAuthority claim denied");
                        
                        claimedByAnotherUser = true;
                    }
                }
            }

            return caseAuthorityEntity;
        }

        /// <summary>
        /// Builds a MERGE keyed on the portfolio (one row per portfolio, the table's key), updating
        /// its row, agent included, or inserting a new one.
        /// </summary>
        private string GetRequestSql(int portfolioId, int agentId, DateTime claimDate, DateTime lastActionDate,string clientAddress ,string hostName)
        {
            var sql = new System.Text.StringBuilder();
            // Timestamps are written with millisecond precision under the invariant culture, so
            // the literal text does not depend on the current culture.
            var dateFormat = "yyyy-MM-dd HH:mm:ss.fff";

            // Doubling single quotes stops a quote inside an address from ending its string
            // literal; for example, a'b becomes a''b.
            hostName = EscapeSqlLiteral(hostName);
            clientAddress = EscapeSqlLiteral(clientAddress);

            sql.Append("MERGE dbo.tblCaseAuthority AS T ");
            sql.Append("USING (VALUES ");
            // A null or empty address is formatted as nothing between the quotes, so it is stored
            // as an empty string rather than SQL NULL. The UPDATE and INSERT branches do the same.
            sql.AppendFormat("({0}, {1}, convert(datetime,'{2}'), convert(datetime,'{3}'), '{4}', '{5}')) ", portfolioId, agentId, claimDate.ToString(dateFormat, System.Globalization.CultureInfo.InvariantCulture), lastActionDate.ToString(dateFormat, System.Globalization.CultureInfo.InvariantCulture), string.IsNullOrEmpty(hostName) ? null : hostName, string.IsNullOrEmpty(clientAddress) ? null : clientAddress);
            sql.Append("AS S (PortfolioId, AgentId, ClaimDate, LastActionDate, HostName, ClientAddress)  ");
            // Matching on PortfolioId alone lets one statement cover every outcome: an existing
            // row, whoever holds it, is overwritten with these values, and a missing row is
            // inserted.
            sql.AppendFormat("ON (T.PortfolioId = {0})  ", portfolioId);
            sql.Append("WHEN MATCHED  ");                                                               
            // The format indexes are swapped here ({1} is the agent, {0} the claim date), so keep
            // them aligned with the argument order when editing.
            sql.AppendFormat("THEN UPDATE SET T.AgentId = {1}, T.ClaimDate = convert(datetime,'{0}'), ", claimDate.ToString(dateFormat, System.Globalization.CultureInfo.InvariantCulture), agentId);
            sql.AppendFormat("T.LastActionDate = convert(datetime,'{0}'), ", lastActionDate.ToString(dateFormat, System.Globalization.CultureInfo.InvariantCulture));
            sql.AppendFormat("T.HostName = '{0}', ", hostName);                                                                       
            sql.AppendFormat("T.ClientAddress = '{0}' ", clientAddress);
            sql.Append("WHEN NOT MATCHED ");                                                            
            sql.Append("THEN INSERT(PortfolioId, AgentId, ClaimDate, LastActionDate, HostName, ClientAddress)  ");                                              
            sql.AppendFormat("VALUES({0}, {1}, convert(datetime,'{2}'), convert(datetime,'{3}'), '{4}', '{5}'); ", portfolioId, agentId, claimDate.ToString(dateFormat, System.Globalization.CultureInfo.InvariantCulture), lastActionDate.ToString(dateFormat, System.Globalization.CultureInfo.InvariantCulture), string.IsNullOrEmpty(hostName) ? null : hostName, string.IsNullOrEmpty(clientAddress) ? null : clientAddress);

            return sql.ToString();
        }

        /// <summary>
        /// Null input stays null, and the format calls then turn it into an empty literal.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
