/*
 * Turns an AnnuityConfiguration into a new, unsaved Annuity for a given policy by copying its
 * scalar settings and then rebuilding the fund class tree from the configuration's lists. The
 * handler builds objects in memory only and returns them in the response. It neither reads nor
 * writes the database, so the caller decides whether and when to persist the result.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Annuities.Commands
{
	public class CreateAnnuityFromConfigurationCommand : IAsyncRequest<CreateAnnuityFromConfigurationCommandResponse>
	{
		public int PolicyId { get; set; }

		public AnnuityConfiguration AnnuityConfiguration { get; set; }
	}

	[Bind]
	public class CreateAnnuityFromConfigurationCommandHandler : IAsyncRequestHandler<CreateAnnuityFromConfigurationCommand, CreateAnnuityFromConfigurationCommandResponse>
	{
		[Logging]
		public virtual async Task<CreateAnnuityFromConfigurationCommandResponse> HandleAsync(CreateAnnuityFromConfigurationCommand command)
		{
			var commandResponse = new CreateAnnuityFromConfigurationCommandResponse();

			commandResponse.Annuity = new Models.Annuity
			{
				PolicyId = command.PolicyId,
				ProductCode = command.AnnuityConfiguration.ProductCode,
				PlanType = command.AnnuityConfiguration.PlanType,
				AnnuityLivesType = command.AnnuityConfiguration.AnnuityLivesType,
				EconomicScenarioType = command.AnnuityConfiguration.EconomicScenarioType,
				InterestRateType = command.AnnuityConfiguration.InterestRateType,
				ElectedAge = command.AnnuityConfiguration.ElectedAge,
			};

			// Each configured fund class becomes one FundClass holding one
			// FundClassAssetAllocation per configured allocation. For example, two fund classes
			// with three and one allocations give two FundClasses holding four allocations in all.
			// A null list here throws.
			foreach (var fundClassConfiguration in command.AnnuityConfiguration.FundClassesList)
			{
				var fundClass = new Models.FundClass
				{
					FundClassType = fundClassConfiguration.FundClassType
				};

				foreach (var fundClassAssetAllocationConfiguration in fundClassConfiguration.FundClassAssetAllocationsList)
				{
					fundClass.FundClassAssetAllocations.Add(new Models.FundClassAssetAllocation
					{
						FundClassAssetAllocationType = fundClassAssetAllocationConfiguration.FundClassAssetAllocationType
					});
				}

				// The handler adds to this collection but never creates it, so Annuity must supply
				// an initialized FundClasses collection.
				commandResponse.Annuity.FundClasses.Add(fundClass);
			}

			return commandResponse;
		}
	}

	public class CreateAnnuityFromConfigurationCommandResponse : CommandResponse
	{
		public Models.Annuity Annuity { get; set; }
	}
}
