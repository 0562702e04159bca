namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using Common;

    /// <summary>
    /// Solve coverage option.
    /// </summary>
    public class SolveCoverageOption : AttributeValueItem
    {
    }
}
