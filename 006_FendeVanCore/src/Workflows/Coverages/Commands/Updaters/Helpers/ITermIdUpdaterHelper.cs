using FendeVan.Core.Models;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters.Helpers
{
    /// <summary>
    /// TermIdUpdaterHelper interface
    /// </summary>
    public interface ITermIdUpdaterHelper
    {
        /// <summary>
        /// Updates the <see cref="Coverage.TermId"/> based
        /// on the old and new product ids.
        /// </summary>
        /// <param name="coverageToUpdate"></param>
        /// <param name="newCoverageUniqueIdentifier"></param>
        void UpdateTermId(Coverage coverageToUpdate, string? newCoverageUniqueIdentifier);
    }
}
