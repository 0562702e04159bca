/*
 * Carries only the coverage identifier for a dividend option refresh.
 */
namespace FendeVan.Core.Workflows.DividendOptions.Information
{
    public class RefreshDividendOptionInformation
    {
        public int CoverageId { get; set; }
    }
}
