/*
 * Contract that checks asynchronously whether a coverage is valid for a new product code, and
 * adjusts a coverage to a PolicyProduct, reporting the outcome as a bool.
 */
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Engines.ProductChange.Helpers
{
    public interface IProductChangeCoverageHelper : IScopedDependency
    {
        Task<bool> ValidCoverageForProduct(Coverage coverage, string newProductCode);
        bool AdjustCoverageForProduct(Coverage coverage, PolicyProduct policyProduct);
    }
}
