/*
 * Restores an annuity's interest rate type, economic scenario type and elected age to the defaults
 * from the current policy product configuration, clears its wizard mode and saves. The handler
 * reads the configuration from the current information service and loads the annuity from a
 * Common-schema context. It then writes all the changes in a single save.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Annuities.Commands
{
    /// <summary>
    /// Command response that can also report the id of an affected entity; EntityId stays null
    /// unless set.
    /// </summary>
    public class UpdateAnnuityCommandResponse : CommandResponse
    {
        public int? EntityId { get; set; }
    }

    public class ResetAnnuityCommand : IAsyncRequest<CommandResponse>
    {
        public int AnnuityId { get; set; }
    }

    [Bind]
    public class ResetAnnuityCommandHandler : IAsyncRequestHandler<ResetAnnuityCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;

        public ResetAnnuityCommandHandler(
            IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
        }

        public async Task<CommandResponse> HandleAsync(ResetAnnuityCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // Defaults come from the first insured entry and its first annuity; First throws if
            // either list is empty.
            var initializeInsuredsList = _currentInformationService.GetPolicyProductConfiguration().InitializeInsuredsList.First();

            var annuityConfig = initializeInsuredsList.AnnuitiesList.First();

            var annuity = await dbContext.Annuities.FirstOrDefaultAsync(p => p.AnnuityId == command.AnnuityId);

            annuity.InterestRateType = annuityConfig.InterestRateType;
            annuity.EconomicScenarioType = annuityConfig.EconomicScenarioType;
            annuity.ElectedAge = annuityConfig.ElectedAge;
            annuity.WizardMode = null;

            // One save persists all four field changes together.
            await dbContext.SaveChangesAsync();

            return new CommandResponse();
        }

    }
}
