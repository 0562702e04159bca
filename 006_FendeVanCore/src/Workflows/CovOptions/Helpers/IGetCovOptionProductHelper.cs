/*
 * Finds the cov option product for a coverage within a policy product, asynchronously.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    public interface IGetCovOptionProductHelper
    {
        Task<CovOptionProduct> Get(Coverage coverage, PolicyProduct policyProduct);
    }
}
