/*
 * Replaces the insured linked to a coverage for any of five bound field names. It reads the
 * current InsuredCoverage link for the coverage and insured type. If the new id differs, it cleans
 * the old insured's options, deletes the existing link rows, and adds a new link to the loaded
 * Insured. The delete runs straight against the database, while the new row is only added to the
 * context and is written when the caller saves.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Workflows.Coverages.Commands.Helpers;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
	[Bind("SingleLifeInsuredId")]
	[Bind("JointFirstToDieInsuredId")]
	[Bind("JointLastToDieInsuredId")]
	[Bind("ClientID")]
	[Bind("JointClientID")]
	public class InsuredIdUpdater : ICoverageFieldUpdater
	{
		private readonly IFendeVanKernel _fendeVanKernel;

		public InsuredIdUpdater(IFendeVanKernel fendeVanKernel)
		{

			_fendeVanKernel = fendeVanKernel;
		}

		public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, 
			IFendeVanDbContext dbContext)
		{
			// A non-numeric field value throws here, and a null string converts to 0.
			var insuredId = Convert.ToInt32(command.FieldValue);
			// Only ClientID maps to the primary insured; every other bound name, including
			// SingleLifeInsuredId, is treated as the joint insured.
			var insuredType = command.FieldName == "ClientID" ? InsuredType.Primary : InsuredType.Joint;
			var currentInsuredId = await dbContext.InsuredCoverages
			.Where(c => c.CoverageId == command.EntityId && c.InsuredType == insuredType)
			.Select(c => c.InsuredId)
			.FirstOrDefaultAsync();
			
			// With no existing link, currentInsuredId is 0, so a new id of 0 returns early and
			// adds nothing; an unchanged id also exits before any cleanup.
			if(currentInsuredId == insuredId) return new CoverageUpdaterInformation();
			
			// Cleanup runs before the delete and receives the old id, which is 0 when no link
			// existed.
			await _fendeVanKernel.Get<ICleanInsuredCovOptionsHelper>().Clean(dbContext, command, currentInsuredId);
			
			await dbContext.InsuredCoverages.Where(c => c.CoverageId == command.EntityId && c.InsuredType == insuredType)
				.DeleteAsync();
			
			var newInsured = await dbContext.Insureds.FirstOrDefaultAsync(i => i.InsuredId == insuredId);
			
			var coverageId = command.EntityId;
			
			var newCoverageInsured = new InsuredCoverage
			{
				InsuredType = insuredType, 
				CoverageId = coverageId, 
				InsuredId = insuredId,
				Insured = newInsured
			};

			dbContext.InsuredCoverages.Add(newCoverageInsured);
			
			// A changed insured returns Coverage_Duration as the notification rule set for the
			// caller.
			return new CoverageUpdaterInformation
			{
				NotificationRuleSet = new System.Collections.Generic.List<string> { "Coverage_Duration"}
			};
		}
	}
}
