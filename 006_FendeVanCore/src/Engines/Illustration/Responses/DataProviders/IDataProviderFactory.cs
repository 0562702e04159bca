/*
 * Picks the response data provider to use for a given policy product.
 */
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders
{
    public interface IDataProviderFactory
    {
        IDataProvider GetDataProvider(PolicyProduct policyProduct);
    }
}
