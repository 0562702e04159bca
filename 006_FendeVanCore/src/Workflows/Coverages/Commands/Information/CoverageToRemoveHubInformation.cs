/*
 * Carries a list of coverage identifiers, which the constructor leaves null.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Coverages.Commands.Information
{
	public class CoverageToRemoveHubInformation
	{
		public List<int> CoverageIds { get; set; }
		
		public CoverageToRemoveHubInformation()
		{
		}
	}
}
