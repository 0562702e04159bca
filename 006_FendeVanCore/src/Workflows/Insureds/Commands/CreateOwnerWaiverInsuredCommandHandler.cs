/*
 * Creates an insured that stands for the policy owner on an existing policy and saves it. The
 * handler loads the policy through a Core-schema context, asks the insured helper for an insured
 * filled with default values, marks it as owner and gives it a first name generated from the
 * policy's product code. It then adds and saves the insured through that same context. When no
 * policy matches, nothing is written.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;
using System.Data.Entity;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Insureds.Commands
{
    /// <summary>
    /// Handles the owner-waiver insured command. All three collaborators are supplied through the
    /// constructor, and the database context is obtained per call from the factory.
    /// </summary>
    [Bind]
    public class CreateOwnerWaiverInsuredCommandHandler : IAsyncRequestHandler<CreateOwnerWaiverInsuredCommand, CreateOwnerWaiverInsuredCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICreateInsuredCommandHandlerHelper _createInsuredCommandHandlerHelper;
        private readonly IIllustrationResourceTool _illustrationResourceTool;
        public CreateOwnerWaiverInsuredCommandHandler(IFendeVanDbContextFactory dbContextFactory, ICreateInsuredCommandHandlerHelper createInsuredCommandHandlerHelper, IIllustrationResourceTool illustrationResourceTool)
        {
            _dbContextFactory = dbContextFactory;
            _createInsuredCommandHandlerHelper = createInsuredCommandHandlerHelper;
            _illustrationResourceTool = illustrationResourceTool;
        }

        public async Task<CreateOwnerWaiverInsuredCommandResponse> HandleAsync(CreateOwnerWaiverInsuredCommand command)
        {
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Core);
            // Looks up the policy by id. A missing id gives null, not an exception.
            Policy policyEntity = await dbContext.Policies.FirstOrDefaultAsync(c => c.PolicyId == command.PolicyId);

            if (policyEntity == null)
            {
                // An unknown policy returns a response whose Insured is left unset, so callers
                // must check it for null.
                return new CreateOwnerWaiverInsuredCommandResponse();
            }

            var insuredEntity = await _createInsuredCommandHandlerHelper.CreateInsuredWithDefaultValues(policyEntity, false);

            insuredEntity.IsOwner = true;
            // The generated first name depends only on the policy's product code, so every owner
            // insured on policies of the same product gets the same name.
            insuredEntity.Participant.FirstName = _illustrationResourceTool.GenerateOwnerFirstName(policyEntity.PolicyProductCode);

            // The insured is persisted only by this save. The helper call above does not write it.
            dbContext.Insureds.Add(insuredEntity);
            await dbContext.SaveChangesAsync();

            return new CreateOwnerWaiverInsuredCommandResponse
            {
                Insured = insuredEntity
            };
        }
    }
}
