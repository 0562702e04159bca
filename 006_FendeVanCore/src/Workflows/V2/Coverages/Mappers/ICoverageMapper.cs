/*
 * Contract for turning coverage configurations into coverage entities, with mapping setup exposed
 * separately.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.Coverages.Common;

namespace FendeVan.Core.Workflows.V2.Coverages.Mappers
{
    /// <summary>
    /// Defines a set of methods that maps coverage
    /// </summary>
    public interface ICoverageMapper
    {
        /// <summary>
        /// Registers the mapping rules; the shown implementation already calls it from its
        /// constructor.
        /// </summary>
        void Configure();

        /// <summary>
        /// Maps coverage configuration to a coverage entity
        /// </summary>
        Coverage MapToCoverage(CoverageConfiguration coverageConfiguration);
    }
}
