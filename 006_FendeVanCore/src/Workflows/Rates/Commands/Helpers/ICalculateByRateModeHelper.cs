/*
 * Declares a calculation that takes a Rate and its Policy and returns a Rate.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    public interface ICalculateByRateModeHelper
    {
        Rate CalculateByRateMode(Rate rate, Policy policy);
    }
}
