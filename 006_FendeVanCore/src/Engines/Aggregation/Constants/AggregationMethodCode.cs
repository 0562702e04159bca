/*
 * Ways of combining several values into one; None is zero, the default for an unset field.
 */
namespace FendeVan.Core.Engines.Aggregation.Constants
{
    public enum AggregationMethodCode
    {
        None = 0,
        Additive = 1,
        Minimum = 2,
        Maximum = 3,
        Mult = 4,
        MinimumIgnoreNull = 5,
        MaximumIgnoreNull = 6,
        Subtract = 7,
        First = 8
    }
}
