/*
 * Handles the create-insured request. It gets a dbo-schema database context from the factory and
 * passes it to the helper along with the policy id, insured details and role code types. The
 * helper saves the insured and returns its generated id.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.V2.Insureds.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands
{
    [Bind(null)]
    public class CreateInsuredCommandHandler : IAsyncRequestHandler<CreateInsuredCommand, CreateInsuredCommandResponse>
    {
        private readonly ICreateInsuredCommandHelper _createInsuredCommandHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public CreateInsuredCommandHandler(ICreateInsuredCommandHelper createInsuredCommandHelper, IFendeVanDbContextFactory dbContextFactory)
        {
            _createInsuredCommandHelper = createInsuredCommandHelper;
            _dbContextFactory = dbContextFactory;
        }

        public virtual async Task<CreateInsuredCommandResponse> HandleAsync(CreateInsuredCommand command)
        {
            // Because this context is passed in, the helper adds and saves through it instead of
            // fetching its own.
            var dbContext = _dbContextFactory.Get(SchemaName.dbo);
            // The id is read by the helper after its save, so a missing policy or a failed save
            // surfaces as an exception and no response is built.
            return new CreateInsuredCommandResponse
            {
                InsuredId = await _createInsuredCommandHelper.Create(command.PolicyId, command.InsuredInformation, command.RoleCodeTypes, dbContext)
            };
        }
    }
}
