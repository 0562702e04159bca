/*
 * Builds a graph for a policy and fills it with one option entry for each graph option matching
 * the policy's product code. The handler loads the policy from the database when PolicyId is
 * positive, and otherwise uses the supplied Policy object. If neither gives a policy, it adds an
 * error message. Otherwise it attaches the policy and the default option values to a new Graph in
 * the response. Nothing is saved here.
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
    public class CreateGraphForPolicyCommand : IAsyncRequest<CreateGraphForPolicyCommandResponse>
    {
        public int PolicyId { get; set; }
        public Policy Policy { get; set; }
        public List<GraphGraphOptionInformation> GraphGraphOptionInformations { get; set; }
    }

    [Bind(typeof(IAsyncRequestHandler<CreateGraphForPolicyCommand, CreateGraphForPolicyCommandResponse>))]
    public class CreateGraphForPolicyCommandHandler :
        IAsyncRequestHandler<CreateGraphForPolicyCommand, CreateGraphForPolicyCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        public CreateGraphForPolicyCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<CreateGraphForPolicyCommandResponse> HandleAsync(CreateGraphForPolicyCommand command)
        {
            var commandResponse = new CreateGraphForPolicyCommandResponse();
            var dbContext = _dbContextFactory.Get();


            Policy policyEntity = null;

            commandResponse.Graph = new Graph();

            // A positive PolicyId wins even when Policy is also set. If that id matches no row,
            // the handler goes to the error branch without trying the supplied object.
            if (command.PolicyId > 0)
            {
                var policy = await dbContext.Policies
                    .FirstOrDefaultAsync(p => p.PolicyId == command.PolicyId);
                policyEntity = policy;
            }
            else if (command.Policy != null)
            {
                policyEntity = command.Policy;
            }

            if (policyEntity == null)
            {
                // The empty Graph created above is still returned, without a policy, together with
                // the error.
                commandResponse.Messages.Add(new Message("CreateGraphForPolicyCommandNoPolicyError", MessageSeverity.Error));
                return commandResponse;
            }
            
            commandResponse.Graph.Policy = policyEntity;
            commandResponse.Graph.PolicyId = policyEntity.PolicyId;

            // Matches on the policy's own product code, so a product code with no options gives a
            // graph with an empty option list.
            var graphOptions = dbContext.GraphOptions.Where(g => g.ProductCode == policyEntity.PolicyProductCode).ToList();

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
