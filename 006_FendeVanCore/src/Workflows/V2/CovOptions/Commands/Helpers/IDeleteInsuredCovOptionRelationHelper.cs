using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.CovOptions.Commands.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with delete insured cov option relation
    /// </summary>
    public interface IDeleteInsuredCovOptionRelationHelper
    {
        /// <summary>
        /// Deletes insured cov option relation
        /// </summary>
        Task<bool> DeleteRelation(int insuredId, int coverageId, InsuredType insuredType);
    }
}
