/*
 * Tobacco premium basis; Unknown is 0 and Other is int.MaxValue around five basis codes.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum TobaccoPremiumBasisType
    {
        Unknown = 0,
        NonSmoker = 1,
        Smoker = 2,
        NonTobacco = 3,
        Tobacco = 4,
        Blended = 5,
        Other = int.MaxValue
    }
}
