/*
 * Contract that checks asynchronously whether an insured is valid for a new product code, and
 * adjusts an insured to a PolicyProduct, reporting the outcome as a bool.
 */
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Engines.ProductChange.Helpers
{
    public interface IProductChangeInsuredHelper : IScopedDependency
    {
        Task<bool> ValidInsuredForProduct(Insured insured, string newProductCode);
        bool AdjustInsuredForProduct(Insured insured, PolicyProduct policyProduct);
    }
}
