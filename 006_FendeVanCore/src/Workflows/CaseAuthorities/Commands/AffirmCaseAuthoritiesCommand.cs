/*
 * A parameterless request whose handler expires and warns about case authorities.
 */
using ShortBus;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseAuthorities.Commands
{
	public class AffirmCaseAuthoritiesCommand : IAsyncRequest<CommandResponse>
	{
	}
}
