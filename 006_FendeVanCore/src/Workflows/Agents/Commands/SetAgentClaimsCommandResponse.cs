/*
 * Result of setting agent claims. It reports a success flag together with a status code and
 * free-text status details, all of which the claims helper fills in.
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

namespace FendeVan.Core.Workflows.Agents.Commands
{
    public class SetAgentClaimsCommandResponse
    {

		public string StatusDetails { get; set; }

		public string StatusCode { get; set; }

		/// <summary>
		/// Defaults to false, so a response left unset reads as a failure.
		/// </summary>
		public bool Success { get; set; }
	}
}
