using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// ApplicableCoverageLivesTypesHelper interface
    /// </summary>
    public interface IApplicableCoverageLivesTypesHelper
    {
        /// <summary>
        /// Retrieve
        /// </summary>
        /// <param name="coverageLivesType"></param>
        /// <returns></returns>
        List<CoverageLivesType> Retrieve(CoverageLivesType coverageLivesType);
    }
}
