/*
 * Unit of a duration: counted in years or to an age.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum DurationUnitType
    {
        Year = 1,
        Age = 2
    }
}
