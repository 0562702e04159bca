/*
 * Input for signing an agent in. It holds the agent's identity, roles, group and culture, plus the
 * delegate agents. It can be sent through the mediator either synchronously or asynchronously.
 */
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
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Agents.Commands.Helpers;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Agents.Commands
{
    public class SignInAgentCommand : IAsyncRequest<CommandResponse>, IRequest<CommandResponse>
    {

		public string AgentCode { get; set; }

		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string [] Roles { get; set; }

		public string Email { get; set; }

		public string Group { get; set; }

		public string Culture { get; set; }

		/// <summary>
		/// Each entry is a comma-separated "code,first name,last name" string, for example
		/// "A123,Jane,Doe". Blank entries and entries with fewer than three fields do not create an
		/// agent.
		/// </summary>
		public string [] Delegates { get; set; }

		public HttpContextBase HttpContext { get; set; }
	}
}
