/*
 * Result of a template copy: the new policy id and a last-year flag.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Policies.Commands
{
	public class CreatePolicyFromTemplateCommandResponse : CommandResponse
	{
		public int PolicyId
		{
			get; set;
		}
		public bool OpenedLastYearCase { get; set; }
	}
}
