/*
 * GetPaymentMode reduces a whole Policy to an int payment mode.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Illustration.Helpers
{
    public interface IIllustrationPaymentModeMapperHelper
    {
        int GetPaymentMode(Policy policyEntity);
    }
}
