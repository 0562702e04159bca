using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.CovOptions.Commands.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with add insured cov option relation
    /// </summary>
    public interface IAddInsuredCovOptionRelationHelper
    {
        /// <summary>
        /// Adds insured cov option relation
        /// </summary>
        Task<bool> AddRelation(int insuredId, int coverageId, InsuredType? insuredType);
    }
}
