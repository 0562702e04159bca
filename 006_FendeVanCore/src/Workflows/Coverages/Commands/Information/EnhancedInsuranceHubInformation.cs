/*
 * Empty class that holds no data beyond its parameterless constructor.
 */
namespace FendeVan.Core.Workflows.Coverages.Commands.Information
{
	public class EnhancedInsuranceHubInformation
	{
		public EnhancedInsuranceHubInformation()
		{
		}
	}
}
