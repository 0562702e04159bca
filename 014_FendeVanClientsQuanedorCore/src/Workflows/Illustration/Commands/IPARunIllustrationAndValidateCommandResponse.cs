/*
 * Result of the calculate-and-validate command: the inherited message list plus IsValidCase.
 * IsValidCase is copied from post-calculation validation. It keeps its default of false whenever
 * the calculation fails and the handler returns before validating.
 */
using ShortBus;
using FendeVan.Core.Tools;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Illustration.Commands;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands
{
    public class IPARunIllustrationAndValidateCommandResponse : CommandResponse
    {
        public bool IsValidCase { get; set; }
    }
}
