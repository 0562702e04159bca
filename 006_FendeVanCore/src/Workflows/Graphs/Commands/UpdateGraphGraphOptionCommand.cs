/*
 * Changes the stored value of one graph option row, found by the command's EntityId. The handler
 * loads the row from the default schema context and throws if it is missing. It then copies the
 * new value from GraphGraphOptionInformation and saves.
 */
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Workflows.Graphs.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using FendeVan.Core.Models.Constants;
using System;
using System.Data.Entity;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Graphs.Commands
{
    /// <summary>
    /// Carries one chart option change along with the shared fields of illustration update
    /// commands. EntityId is the GraphGraphOptionId of the row to change.
    /// </summary>
    public class UpdateGraphGraphOptionCommand : IllustrationBaseUpdateCommand,
        IAsyncRequest<CommandResponse>
    {
        /// <summary>
        /// Only its Value is read; its GraphGraphOptionId is ignored in favour of EntityId.
        /// </summary>
        public GraphGraphOptionInformation GraphGraphOptionInformation { get; set; }
    }

    [Bind]
    public class UpdateGraphGraphOptionCommandHandler : IAsyncRequestHandler<UpdateGraphGraphOptionCommand, CommandResponse>
    {
        private readonly Core.Models.DatabaseContexts.IFendeVanDbContextFactory _dbContextFactory;

        public UpdateGraphGraphOptionCommandHandler(Core.Models.DatabaseContexts.IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<CommandResponse> HandleAsync(UpdateGraphGraphOptionCommand command)
        {
            // The context is requested for SchemaName.Default explicitly, unlike the parameterless
            // Get used elsewhere.
            var dbContext = _dbContextFactory.Get(SchemaName.Default);

            var graphGraphOption = await dbContext.GraphGraphOptions
                .FirstOrDefaultAsync(ggo => ggo.GraphGraphOptionId == command.EntityId);

            // A missing row becomes an exception rather than a response message, so the caller
            // sees a failed request.
            if (graphGraphOption == null)
                throw new Exception(String.Format("Can't find GraphGraphOption with id {0}", command.EntityId));

            // A null GraphGraphOptionInformation throws here after the row has been loaded. A null
            // Value is stored as given.
            graphGraphOption.Value = command.GraphGraphOptionInformation.Value;


            await dbContext.SaveChangesAsync();
            return new CommandResponse();
        }
    }
}
