/*
 * Builds a graph for an annuity and fills it with one option entry for each graph option of the
 * annuity's policy product code. The handler takes the annuity from the database when AnnuityId is
 * positive, and otherwise uses the supplied Annuity object. If neither gives an annuity, it adds
 * an error message. Otherwise it attaches the annuity and the default option values to a new Graph
 * in the response. Nothing is saved here.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Graphs.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Workflows.Graphs.Commands
{
    public class CreateGraphForAnnuityCommand : IAsyncRequest<CreateGraphForAnnuityCommandResponse>
    {
        public int AnnuityId { get; set; }
        public Annuity Annuity { get; set; }
        public List<GraphGraphOptionInformation> GraphGraphOptionInformations { get; set; }
    }

    [Bind(typeof(IAsyncRequestHandler<CreateGraphForAnnuityCommand, CreateGraphForAnnuityCommandResponse>))]
    public class CreateGraphForAnnuityCommandHandler :
        IAsyncRequestHandler<CreateGraphForAnnuityCommand, CreateGraphForAnnuityCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        public CreateGraphForAnnuityCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<CreateGraphForAnnuityCommandResponse> HandleAsync(CreateGraphForAnnuityCommand command)
        {
            var commandResponse = new CreateGraphForAnnuityCommandResponse();
            var dbContext = _dbContextFactory.Get();


            Annuity annuityEntity = null;

            commandResponse.Graph = new Graph();

            // A positive AnnuityId wins even when Annuity is also set. If that id matches no row,
            // the handler goes to the error branch without trying the supplied object.
            if (command.AnnuityId > 0)
            {
                var annuity = await dbContext.Annuities
                    .FirstOrDefaultAsync(p => p.AnnuityId == command.AnnuityId);
                annuityEntity = annuity;
            }
            else if (command.Annuity != null)
            {
                annuityEntity = command.Annuity;
            }

            if (annuityEntity == null)
            {
                // The Graph created above is still returned, empty and without an annuity,
                // together with the error.
                commandResponse.Messages.Add(new Message("CreateGraphForAnnuityCommandNoPolicyError", MessageSeverity.Error));
                return commandResponse;
            }

            commandResponse.Graph.Annuity = annuityEntity;
            commandResponse.Graph.AnnuityId = annuityEntity.AnnuityId;

            // Options are matched on the policy product code, so the annuity's Policy must be set;
            // a supplied object must already carry it.
            var graphOptions = dbContext.GraphOptions.Where(g => g.ProductCode == annuityEntity.Policy.PolicyProductCode).ToList();

            foreach (var graphOption in graphOptions)
            {
                // Each option starts at its DefaultValue. GraphGraphOptions is not assigned here,
                // so Graph must create that collection itself.
                commandResponse.Graph.GraphGraphOptions.Add(new GraphGraphOption
                {
                    GraphOptionId = graphOption.GraphOptionId,
                    Value = graphOption.DefaultValue
                });
            }
            return commandResponse;
        }
    }
}
