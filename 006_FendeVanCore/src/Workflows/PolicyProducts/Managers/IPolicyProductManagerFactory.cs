/*
 * Contract that returns a manager of the requested type T, chosen by policy product, product group
 * code or product string.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using System.Net.Http;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers
{
    public interface IPolicyProductManagerFactory
    {
        T Get<T>(PolicyProduct policyProduct);
        T Get<T>(PolicyProductGroupCode policyProductGroupCode);
        T Get<T>(string policyProduct);
    }
}
