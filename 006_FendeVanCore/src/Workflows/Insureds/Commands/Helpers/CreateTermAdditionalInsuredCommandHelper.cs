/*
 * Creates an insured of type Additional from the policy's configured defaults, and saves it only
 * when asked. It can work in a context supplied by the caller, so the insert joins that caller's
 * pending changes, or in a fresh one from the factory. A missing policy yields an empty response.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    [Bind]
    public class CreateTermAdditionalInsuredCommandHelper : ICreateTermAdditionalInsuredCommandHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICreateInsuredCommandHandlerHelper _createInsuredCommandHandlerHelper;

        public CreateTermAdditionalInsuredCommandHelper(IFendeVanDbContextFactory dbContextFactory,
            ICreateInsuredCommandHandlerHelper createInsuredCommandHandlerHelper)
        {
            _dbContextFactory = dbContextFactory;
            _createInsuredCommandHandlerHelper = createInsuredCommandHandlerHelper;
        }

        public async Task<CreateTermAdditionalInsuredInformationResponse> CreateInsured(CreateTermAdditionalInsuredInformation createTermAdditionalInsuredInformation, Models.DatabaseContexts.IFendeVanDbContext inputDbContext = null)
        {
            // A caller-supplied context takes priority; otherwise a new context comes from the
            // factory.
            Models.DatabaseContexts.IFendeVanDbContext dbContext = inputDbContext ?? _dbContextFactory.Get();

            Models.Policy policy = await dbContext.Policies.FirstOrDefaultAsync(c => c.PolicyId == createTermAdditionalInsuredInformation.PolicyId);
            
            if (policy == null)
            {
                // The response's Insured stays null when no policy matches the id.
                return new CreateTermAdditionalInsuredInformationResponse();
            }

            // Without a configuration section this is a blank Insured, but it still gets the
            // Additional type and can still be saved below.
            Models.Insured insuredEntity = await _createInsuredCommandHandlerHelper.CreateInsuredWithDefaultValues(policy, true);
            insuredEntity.InsuredType = Models.Constants.InsuredType.Additional;

            // When not saving, the returned entity is untracked, though the default-values path
            // may already have incremented the insureds counter.
            if (createTermAdditionalInsuredInformation.SaveToDatabase)
            {
                dbContext.Insureds.Add(insuredEntity);
                await dbContext.SaveChangesAsync();
            }

            return new CreateTermAdditionalInsuredInformationResponse
            {
                Insured = insuredEntity
            };
        }
    }
}
