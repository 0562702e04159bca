/*
 * Maps one PremiumOption field value onto two coverage properties that exclude each other. "10" or
 * "15" sets a premium duration and "75" or "100" sets a to-age, and whichever property does not
 * match is set to null. For example, "15" gives duration 15 and to-age null, and any other value
 * clears both.
 */
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
	[Bind("PremiumOption")]	
	public class PremiumOptionUpdater : ICoverageFieldUpdater
	{
		public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, 
			IFendeVanDbContext dbContext)
		{
			coverageToUpdate.PremiumOptionDuration = GetDurationValue(command);
			coverageToUpdate.PremiumOptionToAge = GetAgeValue(command);
			
			return new CoverageUpdaterInformation();
		}
		
		/// <summary>
		/// The match is on exact strings, so "075" or " 75" returns null.
		/// </summary>
		private int? GetAgeValue(UpdateCoverageCommand command)
		{
			switch(command.FieldValue)
			{
				case "75": return 75;
				case "100":	return 100;
			}
			
			return null;
		}
		
		private int? GetDurationValue(UpdateCoverageCommand command)
		{
			switch(command.FieldValue)
			{
				case "10": return 10;
				case "15":	return 15;
			}
			
			return null;
		}
	}
}
