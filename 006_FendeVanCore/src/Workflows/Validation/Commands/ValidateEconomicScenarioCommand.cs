/*
 * Request message carrying an annuity economic scenario type and an optional fixed rate, answered
 * through the mediator with a response that can hold validation messages.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Interfaces;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Validation.Commands
{
    public class ValidateEconomicScenarioCommand: IAsyncRequest<CommandResponseWithValidation>, IEconomicScenarioInfo
    {
        public AnnuityEconomicScenarioType AnnuityEconomicScenarioType { get; set; }
        public decimal? FixedRate { get; set; }
    }
}
