/*
 * Changes a coverage's term product to the one named by the field value. It first clears the
 * renewal protection benefit when the new identifier lacks T10, then hands product lookup and
 * copying to the term id helper.
 */
using System;
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Coverages.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
	[Bind("TermID")]
	public class TermIdUpdater : ICoverageFieldUpdater
	{
		private readonly ITermIdUpdaterHelper _termIdUpdaterHelper;

		public TermIdUpdater(ITermIdUpdaterHelper termIdUpdaterHelper)
		{
			_termIdUpdaterHelper = termIdUpdaterHelper;
		}

		public virtual async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, 
			IFendeVanDbContext dbContext)
		{
			var newCoverageUniqueIdentifier = command.FieldValue;

			// The T10 check ignores case, so an identifier containing "t10" keeps the benefit. The
			// benefit is cleared even if the helper then finds no product and leaves the product
			// fields unchanged.
			if(coverageToUpdate.RenewalProtectionBenefit && !newCoverageUniqueIdentifier.Contains("T10", StringComparison.InvariantCultureIgnoreCase))
			{
				coverageToUpdate.RenewalProtectionBenefit = false;
			}
			
			_termIdUpdaterHelper.UpdateTermId(coverageToUpdate, newCoverageUniqueIdentifier);

			return new CoverageUpdaterInformation();
		}
	}
}
