/*
 * Thrown by the agent query helper when a lookup finds no agent.
 */
using System;

namespace FendeVan.Core.Workflows.Agents.Common
{
	public class AgentException : Exception
	{
		public AgentException()
		{}

		public AgentException(string message) : base(message)
		{}
	}
}
