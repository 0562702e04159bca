using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.Common.Mappers
{
    /// <summary>
    /// Defines a set of methods that maps container extended properties
    /// </summary>
    public interface IExtendedPropertiesMapper
    {
        /// <summary>
        /// Maps container extended properties
        /// </summary>
        Task<T> MapExtendedProperties<T>(T container) where T : ExtendedProperties;
    }
}
