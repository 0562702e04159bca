/*
 * Returns the illustration request for a policy product, selected by the type argument T.
 */
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Engines.Illustration.Requests
{
    public interface IRequestFactory
    {
        IRequest Get<T>(PolicyProduct policyProduct);
    }
}
