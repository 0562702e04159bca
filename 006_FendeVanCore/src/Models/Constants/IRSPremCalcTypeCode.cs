/*
 * GuidelineSingle is 2 and GuidelineAnnual is 3, declared out of numeric order.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum IRSPremCalcTypeCode
    {
        PayMecPremium = 1,
        GuidelineAnnual = 3,
        GuidelineSingle = 2,
        Other = int.MaxValue,
        Unknown = 0
    }
}
