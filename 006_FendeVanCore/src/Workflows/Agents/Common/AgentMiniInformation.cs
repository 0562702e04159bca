/*
 * A slim agent record with only the id, the names and the code, and no roles.
 */
using FendeVan.Core.Workflows.Roles.Common;

namespace FendeVan.Core.Workflows.Agents.Common
{
	public class AgentMiniInformation
	{
		public int AgentId { get; set; }
		public string AgentFirstName { get; set; }
		public string AgentLastName { get; set; }
		public string Code { get; set; }
	}
}
