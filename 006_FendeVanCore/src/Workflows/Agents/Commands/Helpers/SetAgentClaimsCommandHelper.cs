/*
 * Lets an agent take over what was held under the agent whose code is "Guest". It creates or
 * updates the agent from the command's details, moves the guest agent's cases and business cards
 * to that agent, then stores the command's desktop token. The steps run in that order and stop at
 * the first transfer that reports failure. Every outcome, including any exception, comes back as a
 * SetAgentClaimsCommandResponse instead of being thrown.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using FendeVan.Core.Workflows.BusinessCards.Commands.Helpers;
using FendeVan.Core.Workflows.DesktopTokens.Commands.Helpers;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using log4net;

namespace FendeVan.Core.Workflows.Agents.Commands.Helpers
{
	[Bind]
	public class SetAgentClaimsCommandHelper : ISetAgentClaimsCommandHelper
	{
		private readonly IAgentQueryHelper _agentQueryHelper;
		private readonly IAgentsCommandHelper _agentsCommandHelper;
		private readonly IPortfolioCommandHelper _portfolioCommandHelper;
		private readonly IBusinessCardCommandHelper _businessCardCommandHelper;
		private readonly IDesktopTokenCommandHelper _desktopTokenCommandHelper;

		private readonly ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		public SetAgentClaimsCommandHelper(
			IAgentQueryHelper agentQueryHelper,
			IAgentsCommandHelper agentsCommandHelper,
			IPortfolioCommandHelper portfolioCommandHelper,
			IBusinessCardCommandHelper businessCardCommandHelper,
			IDesktopTokenCommandHelper desktopTokenCommandHelper)
		{
			_agentQueryHelper = agentQueryHelper;
			_agentsCommandHelper = agentsCommandHelper;
			_portfolioCommandHelper = portfolioCommandHelper;
			_businessCardCommandHelper = businessCardCommandHelper;
			_desktopTokenCommandHelper = desktopTokenCommandHelper;
		}

		public async Task<SetAgentClaimsCommandResponse> SetAgentClaims(SetAgentClaimsCommand command)
		{
			try
			{
				// Holds the target agent's id: an existing agent's id when updating, or the id
				// returned by creation.
				var newAgentId = 0;

				// Get the guest agent information
				var guestAgentId = (await _agentQueryHelper.AgentFromCodeAsync("Guest")).AgentId;
				// The guest lookup above runs first. If no agent has that code, reading AgentId
				// throws, and the catch below turns that into an EXCEPTION response.
				var agentCode = command.AgentInformation.Code;

				// Existing agents keep their id, but their names, roles, delegates and user group
				// are replaced from the command. Email is passed as an empty string on both paths,
				// so a stored email is overwritten with it.
				if (await _agentQueryHelper.AgentExistsAsync(agentCode))
				{
					var agentEntity = await _agentQueryHelper.AgentFromCodeAsync(agentCode);

					await _agentsCommandHelper.UpdateAgentAsync(
						agentEntity.AgentId,
						command.AgentInformation.AgentFirstName,
						command.AgentInformation.AgentLastName,
						string.Empty,
						command.AgentInformation.Roles.Select(x => x.Name).ToList(),
						command.Delegates.Select(x => x.Code).ToList(),
						command.AgentInformation.UserGroup
					);

					newAgentId = agentEntity.AgentId;
				}
				else
				{
					// New agents get a null IsGuest and an empty email.
					newAgentId = await _agentsCommandHelper.CreateAgentAsync(
						agentCode,
						command.AgentInformation.AgentFirstName,
						command.AgentInformation.AgentLastName,
						string.Empty,
						null,
						command.AgentInformation.Roles.Select(x => x.Name).ToList(),
						command.Delegates.Select(x => x.Code).ToList(),
						command.AgentInformation.UserGroup
					);
				}

				// Cases move before business cards. When a transfer reports false, this method
				// leaves the agent create or update above in place; it only logs and returns a
				// failure with its own status code.
				if (!await _portfolioCommandHelper.AssignCases(guestAgentId, newAgentId))
				{
					var message = $"Failed to transfer the guest cases to agent id {newAgentId}";

					_log.Error(message);

					return new SetAgentClaimsCommandResponse
					{
						StatusDetails = message,
						StatusCode = "TRANSFER_CASES",
						Success = false
					};
				}
				if (!await _businessCardCommandHelper.AssignBusinessCardsAsync(guestAgentId, newAgentId))
				{
					var message = $"Failed to transfer the guest business cards to agent id {newAgentId}";

					_log.Error(message);

					return new SetAgentClaimsCommandResponse
					{
						StatusDetails = message,
						StatusCode = "TRANSFER_BUSINESS_CARDS",
						Success = false
					};
				}

				// Runs only after both transfers succeed, and its outcome is not checked. Only an
				// exception from it changes the response.
				await _desktopTokenCommandHelper.CreateOrUpdateTokenFromTokenAsync(
					command.DesktopToken
				);
			}
			catch (Exception exception)
			{
				// Any exception from the steps above, including null collections on the command,
				// ends here. The exception message becomes StatusDetails.
				_log.Error("Failed to set agent claims", exception);

				return new SetAgentClaimsCommandResponse
				{
					StatusDetails = exception.Message,
					StatusCode = "EXCEPTION",
					Success = false
				};
			}

			// Reached only when every step completed without a false result or exception.
			return new SetAgentClaimsCommandResponse
			{
				Success = true
			};
		}
	}
}
