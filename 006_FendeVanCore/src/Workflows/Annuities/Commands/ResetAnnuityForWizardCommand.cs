/*
 * Restores an annuity's wizard-related settings to the defaults of the current policy product
 * configuration and saves it. It returns an empty response and sends no notifications.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using FendeVan.Core.Models.Constants;
using System.Data.Entity;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Annuities.Commands
{
	public class ResetAnnuityForWizardCommand : IAsyncRequest<CommandResponse>
	{
		public int AnnuityId { get; set; }
	}

	[Bind]
	public class ResetAnnuityForWizardCommandHandler : IAsyncRequestHandler<ResetAnnuityForWizardCommand, CommandResponse>
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly ICurrentInformationService _currentInformationService;

		public ResetAnnuityForWizardCommandHandler(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService)
		{
			_dbContextFactory = dbContextFactory;
			_currentInformationService = currentInformationService;
		}

		public async Task<CommandResponse> HandleAsync(ResetAnnuityForWizardCommand command)
		{
			var fendeVanDbContext = _dbContextFactory.Get();
			// The defaults come from the first insured's first annuity configuration, and First
			// throws if either list is empty.
			var insuredConfiguration = _currentInformationService.GetPolicyProductConfiguration().InitializeInsuredsList.First();
			var annuityConfiguration = insuredConfiguration.AnnuitiesList.First();

			// The annuity must exist, because a null result would make the assignments below
			// throw.
			var annuity = await fendeVanDbContext.Annuities.FirstOrDefaultAsync(p => p.AnnuityId == command.AnnuityId);
			annuity.InterestRateType = annuityConfiguration.InterestRateType;
			annuity.EconomicScenarioType = annuityConfiguration.EconomicScenarioType;
			// Fields with no configured default are cleared, while other settings such as
			// ProductCode and PlanType stay as they were.
			annuity.FixedRate = null;
			annuity.ElectedAge = annuityConfiguration.ElectedAge;
			annuity.WizardMode = null;
			await fendeVanDbContext.SaveChangesAsync(false);

			return new CommandResponse();
		}
	}
}
