/*
 * Returns the illustration request template for a policy product code within a product group code.
 */
using FendeVan.Core.Models.ACORD2.Extensions.RequestTemplate;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Repositories.Factory
{
    public interface IIllustrationRequestTemplatesFactory
    {
        IllustrationRequestTemplate GetIllustrationRequestTemplate(string policyProductCode, PolicyProductGroupCode policyProductGroupCode);
    }
}
