using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Workflows.Graphs.Common;
using FendeVan.Core.Workflows.Graphs.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Graphs.Commands
{
    /// <summary>
    /// Carries one chart option change along with the shared fields of illustration update
    /// commands.
    /// </summary>
    public class UpdateGraphGraphOptionCommand : IllustrationBaseUpdateCommand,
        IAsyncRequest<CommandResponse>
    {
        public GraphGraphOptionInformation GraphGraphOptionInformation { get; set; }
    }
}
