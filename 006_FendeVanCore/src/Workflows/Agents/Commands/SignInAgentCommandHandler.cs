/*
 * Signs an agent in. It first creates any listed delegate agents that do not yet exist, then
 * updates the agent when its code is already known or creates it otherwise, and finally issues a
 * forms-authentication cookie for the agent code. The synchronous and asynchronous paths repeat
 * the same steps in the same order, each calling only the matching sync or async helper methods.
 * The handler keeps no state between calls apart from its injected helpers and logger.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Infrastructure.Types.Enums;
using Newtonsoft.Json;
using ShortBus;
using FendeVan.Core.Workflows.Agents.Queries;
using log4net;
using System.Web;
using System.Web.Security;
using System;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using FendeVan.Core.Models;
using System.Reflection;
using FendeVan.Core.Workflows.Agents.Commands.Helpers;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Agents.Commands
{
    [Bind]
    public class SignInAgentCommandHandler : IAsyncRequestHandler<SignInAgentCommand, CommandResponse>, IRequestHandler<SignInAgentCommand, CommandResponse>
    {
        private readonly IAgentQueryHelper _agentQueryHelper;
        private readonly IAgentsCommandHelper _agentsCommandHelper;

        /// <summary>
        /// The logger is named after the declaring type, found by reflection at field
        /// initialisation.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public SignInAgentCommandHandler(IAgentsCommandHelper agentsCommandHelper, IAgentQueryHelper agentQueryHelper)
        {
            _agentsCommandHelper = agentsCommandHelper;
            _agentQueryHelper = agentQueryHelper;
        }

        public virtual CommandResponse Handle(SignInAgentCommand request)
        {
            _log.InfoFormat("Signing in agent code {0}", request.AgentCode);

            // Delegates are handled before the agent itself, so they already exist when the
            // agent's record is created or updated with its delegate list.
            CreateDelegates(request.Delegates);

            if (_agentQueryHelper.AgentExists(request.AgentCode))
            {
                UpdateAgent(request);
            }
            else
            {
                CreateAgent(request);
            }

            // The cookie is set only after the database work has finished. If creating or updating
            // throws, no cookie is issued. Passing false makes it a non-persistent session cookie.
            FormsAuthentication.SetAuthCookie(request.AgentCode, false);

            _log.InfoFormat("Agent code {0} is signed in", request.AgentCode);

            // Success is signalled by an empty response with no messages.
            return new CommandResponse();
        }

        public virtual async Task<CommandResponse> HandleAsync(SignInAgentCommand request)
        {
            _log.InfoFormat("Signing in agent code {0}", request.AgentCode);

            await CreateDelegatesAsync(request.Delegates);

            if (await _agentQueryHelper.AgentExistsAsync(request.AgentCode))
            {
                await UpdateAgentAsync(request);
            }
            else
            {
                await CreateAgentAsync(request);
            }

            FormsAuthentication.SetAuthCookie(request.AgentCode, false);

            _log.InfoFormat("Agent code {0} is signed in", request.AgentCode);

            return new CommandResponse();
        }


        protected void CreateAgent(SignInAgentCommand request)
        {
            _log.InfoFormat("Creating {0} information", request.AgentCode);

            // The raw comma-separated delegate strings are passed here, not the split fields. The
            // delegate's own email and group fields are not used.
            _agentsCommandHelper.CreateAgent(request.AgentCode, request.FirstName, request.LastName, request.Email, false,
                request.Roles, request.Delegates, request.Group);
        }

        protected void UpdateAgent(SignInAgentCommand request)
        {
            _log.InfoFormat("Updating {0} information", request.AgentCode);

            // This relies on the existence check in Handle having just found the code, so the
            // lookup is expected to return an agent.
            var agent = _agentQueryHelper.AgentFromCode(request.AgentCode);

            _agentsCommandHelper.UpdateAgent(agent.AgentId, request.FirstName, request.LastName, request.Email,
                request.Roles, request.Delegates, request.Group);

        }

        protected async Task CreateAgentAsync(SignInAgentCommand request)
        {
            _log.InfoFormat("Creating {0} information", request.AgentCode);

            await _agentsCommandHelper.CreateAgentAsync(request.AgentCode, request.FirstName, request.LastName, request.Email, false,
                request.Roles, request.Delegates, request.Group);
        }

        protected async Task UpdateAgentAsync(SignInAgentCommand request)
        {
            _log.InfoFormat("Updating {0} information", request.AgentCode);

            // As in UpdateAgent, the lookup is safe to dereference only because AgentExistsAsync
            // returned true earlier in HandleAsync.
            var agent = await _agentQueryHelper.AgentFromCodeAsync(request.AgentCode);

            await _agentsCommandHelper.UpdateAgentAsync(agent.AgentId, request.FirstName, request.LastName, request.Email,
                request.Roles, request.Delegates, request.Group);
        }

        private void CreateDelegates(IEnumerable<string> delegates)
        {
            _log.InfoFormat("Creating delegates ...");

            if (delegates == null) return;

            // Null, empty and whitespace-only entries are dropped, and the rest are split on
            // commas. For example, "A123,Jane,Doe" becomes ["A123", "Jane", "Doe"]. The sequence
            // is lazy and is evaluated during the foreach.
            var delegateList = delegates.Where(d => !string.IsNullOrWhiteSpace(d)).Select(d => d.Split(','));

            foreach (var delegateInfo in delegateList)
            {
                CreateDelegate(delegateInfo);
            }
        }

        private async Task CreateDelegatesAsync(IEnumerable<string> delegates)
        {
            _log.InfoFormat("Creating delegates ...");

            if (delegates == null) return;

            // Same filtering and splitting as the synchronous version. Each delegate is awaited in
            // turn, so creations run one after another, never in parallel.
            var delegateList = delegates.Where(d => !string.IsNullOrWhiteSpace(d)).Select(d => d.Split(','));

            foreach (var delegateInfo in delegateList)
            {
                await CreateDelegateAsync(delegateInfo);
            }
        }

        private void CreateDelegate(string[] delegateInfo)
        {
            // An existing delegate is left untouched and is never updated. The existence query
            // runs before the length check, so even a one-field entry causes a lookup. Fields
            // after the third are ignored.
            if (_agentQueryHelper.AgentExists(delegateInfo.First().Trim()) || delegateInfo.Length < 3) return;

            // A new delegate gets only a code and a name. It has no email, empty role and delegate
            // lists, and no group.
            _agentsCommandHelper.CreateAgent(delegateInfo.First(), delegateInfo[1], delegateInfo[2], null, false, new List<string>(), new List<string>(), null);
        }

        private async Task CreateDelegateAsync(string[] delegateInfo)
        {
            // Same rule as CreateDelegate: an existing agent or an entry with fewer than three
            // fields is skipped.
            if (await _agentQueryHelper.AgentExistsAsync(delegateInfo.First().Trim()) || delegateInfo.Length < 3) return;

            await _agentsCommandHelper.CreateAgentAsync(delegateInfo.First(), delegateInfo[1], delegateInfo[2], null, false, new List<string>(), new List<string>(), null);
        }

    }
}
