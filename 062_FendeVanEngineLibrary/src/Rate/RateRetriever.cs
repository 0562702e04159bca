using System;
using System.Linq;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;

namespace FendeVan.Engine.Library.Rate
{
    /// <summary>
    /// One rate lookup in a single call, for generated code that names its criteria as pairs.
    /// </summary>
    public static class RateRetriever
    {
        /// <summary>
        /// Looks the rate up in the rate table of rateDescription, in force at the effective date
        /// of the policy's activity, with each pair set as the criterion of its name
        /// ("Gender", "IssueAge", ...). A missing rate reads as 0, as IRateCache.GetRate gives it.
        /// </summary>
        public static double GetRate(IllustrationContext illusCtx, string policyGuid, string rateDescription, params KeyValPair[] criteria)
        {
            DateTime effectiveDate = illusCtx.Policy.Activities.First(a => a.PolicyGuid == policyGuid).EffectiveDate.Value;
            IRateCache rateCache = NinjectKernelHelper.GetKernel().Get<IRateCache>();
            using (RateRequest request = rateCache.CreateRequest(rateDescription, effectiveDate, effectiveDate))
            {
                foreach (KeyValPair criterion in criteria)
                    request.RateCriteria.SetCriteriaFromMapping(criterion.Key, Convert.ToString(criterion.Value));
                return rateCache.GetRate(request);
            }
        }
    }
}
