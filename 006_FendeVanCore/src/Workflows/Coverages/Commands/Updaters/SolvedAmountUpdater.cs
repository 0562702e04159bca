/*
 * Handles the SolvedAmount and CoverageAmount fields by writing the new face amount onto the
 * coverage's specified face-amount transaction. It also requests subtext logic and the face-amount
 * adjustment rules. When no such transaction is loaded, it returns plain information with neither
 * flag nor rules.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using FendeVan.Core.Engines.Adjustment.Rules;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
	[Bind("SolvedAmount")]
	[Bind("CoverageAmount")]
	public class SolvedAmountUpdater : ICoverageFieldUpdater
	{
		private readonly IUpdaterValueHelper _updaterValueHelper;
		private readonly IAdjustmentRulesProvider _adjustmentRulesProvider;

		public SolvedAmountUpdater(IUpdaterValueHelper updaterValueHelper, IAdjustmentRulesProvider adjustmentRulesProvider)
		{
			_updaterValueHelper = updaterValueHelper;
			_adjustmentRulesProvider = adjustmentRulesProvider;
		}

		public virtual async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, 
			IFendeVanDbContext dbContext)
		{
			var information = new CoverageUpdaterInformation();
			
			var faceAmountTransaction = coverageToUpdate.Transactions
				.FirstOrDefault(ct => ct.TransactionType == TransactionType.FaceAmount 
				                      && ct.SubType == TransactionSubType.FaceAmountSpecified);
			
			if(faceAmountTransaction == null) return information;
			
			// If the helper returns null, the amount is set to null.
			faceAmountTransaction.Amount = _updaterValueHelper.GetNullableDecimal(command.FieldValue);
			
			// The provider's face-amount rules are copied into a new list and
			// PrimaryInsuredMaximumAmount is appended, so the provider's own collection is left
			// unchanged.
			var adjustmentFaceAmountRules = new List<string>(_adjustmentRulesProvider.GetCoverageFaceAmountAdjustmentRules())
			{
				"PrimaryInsuredMaximumAmount"
			};
			
			information.TriggerSubtextLogic = true;
			information.NotificationRuleSet = adjustmentFaceAmountRules;

			return information;
		}
	}
}
