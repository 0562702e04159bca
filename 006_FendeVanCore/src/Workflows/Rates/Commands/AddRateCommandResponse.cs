/*
 * Result of AddRateCommand; Rate stays null when no rate was added.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Rates.Commands
{
    public class AddRateCommandResponse : CommandResponse
    {
        public Rate Rate { get; set; }
    }
}
