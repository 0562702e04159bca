/*
 * Contract giving access to the policy being processed and the rate cache used for rate lookups.
 */
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Rate;

namespace FendeVan.Engine.Library.Interface
{
    public interface IIllustrationContext
    {
        IBasePolicyDcl Policy { get; set; }
        RateCache RateCacheManager { get; set; }
    }
}
