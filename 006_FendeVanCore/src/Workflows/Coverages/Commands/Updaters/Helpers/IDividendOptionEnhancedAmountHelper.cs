using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters.Helpers;

/// <summary>
/// Dividend option enhanced amount helper interface
/// </summary>
public interface IDividendOptionEnhancedAmountHelper
{
    /// <summary>
    /// Adjust the enhanced div opt amount. Better than using domain logic because
    /// we can isolate it from the entity
    /// </summary>
    /// <param name="dividendOption"></param>
    void AdjustEnhancedAmount(DividendOption dividendOption);
}
