/*
 * Relation object types with explicit, gapped values; the default value 0 has no name.
 */
namespace FendeVan.Core.Engines.Illustration
{
    public enum RelationObjectType
    {
        Holding = 4,
        Party = 6,
        LifeCoverage = 20,
        CovOption = 21
    }
}
