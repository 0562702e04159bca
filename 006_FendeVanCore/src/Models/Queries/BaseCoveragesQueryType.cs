/*
 * Selects the field to query base coverages by; the unnumbered members take 2 and 3.
 */
namespace FendeVan.Core.Models.Queries
{
    public enum BaseCoveragesQueryType
    {
        ProductCode = 1,
        ShortName,
        TermPeriod
    }
}
