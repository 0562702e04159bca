using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Workflows.Common.Information;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    /// <summary>
    /// Adjust coverage helper interface
    /// </summary>
    public interface IAdjustCoverageHelper
    {
        /// <summary>
        /// Method that sets coverage entity in coverage workflow engines.
        /// It provides an entity with all necessary already set.
        /// </summary>
        /// <param name="coverageToUpdate"></param>
        /// <param name="coverageUpdaterInformation"></param>
        /// <returns></returns>
        Task<List<ValidationMessage>> Adjust(Coverage coverageToUpdate, BaseUpdaterInformation coverageUpdaterInformation);
    }
}
