/*
 * Holds a single flag, RefreshRates, about refreshing rates.
 */
namespace FendeVan.Core.Workflows.Rates.Commands.Informations
{
    public class RefreshRatesHubInformation
    {
        public bool RefreshRates { get; set; }
    }
}
