/*
 * Builds SegmentRateArray, one slot per illustration year, from rate lookups over a segment's rate
 * periods. Unless RateLookupType is 03, 04 or 05, the endpoint list holds only the segment's final
 * rate year, so the outer loop runs once. That pass sets the segment duration, attained and
 * maturity ages, then runs the rate description, gender and rate array copybooks in that order.
 * Finally it copies RateArray into SegmentRateArray at offset SegmentDuration - 1. For lookup
 * types 03, 04 and 05, SegmentRateArray stays all zeros.
 */
using System.Collections.Generic;
using System.Linq;
using Ninject;
using Ninject.Parameters;
using FendeVan.CalcEngine.Generated.Util;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Rate;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_CALCRetrieveRateArray : FendeVan.Engine.Library.Interface.ICopybook
    {
        public void Process(FendeVan.Engine.Library.IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
            IAsHelper helper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();

            // The whole years from segment issue to maturity become the single endpoint below.
            genCtx.SegmentFinalRateYear = helper.YearsDiffOf(genCtx.SegmentIssueDate, genCtx.SegmentMaturityDate);
            genCtx.SegmentRateArray = new List<double?>(helper.ToInt(genCtx.IllusYears));
            genCtx.SegmentRateArray.AddRange(Enumerable.Repeat(0.00.ToDouble(), helper.ToInt(genCtx.IllusYears)));
            if (genCtx.RateLookupType != "03" && genCtx.RateLookupType != "04" && genCtx.RateLookupType != "05")
            {
                // An empty list plus the final rate year gives EndPointsCount 1.
                genCtx.RateEndPointsArray = new List<int?>(helper.ToInt(0));
                genCtx.RateEndPointsArray.AddRange(Enumerable.Repeat(0.ToInt(), helper.ToInt(0)));
                genCtx.RateEndPointsArray.Add(genCtx.SegmentFinalRateYear);
                genCtx.EndPointsCount = genCtx.RateEndPointsArray.Count;
                genCtx.DurationReached = helper.ToInt(0);
                genCtx.BuildRateArrayLoop_Indexer = 0;
                for (; genCtx.BuildRateArrayLoop_Indexer < genCtx.EndPointsCount; genCtx.BuildRateArrayLoop_Indexer++)
                {
                    // The scan looks for the smallest endpoint greater than DurationReached; with
                    // one endpoint it stays at that endpoint.
                    genCtx.MinDuration = helper.ToInt(helper.ItemAtIndex(genCtx.RateEndPointsArray, 0));
                    genCtx.FindMinimumLoop_Indexer = 0;
                    for (; genCtx.FindMinimumLoop_Indexer < genCtx.EndPointsCount; genCtx.FindMinimumLoop_Indexer++)
                    {
                        genCtx.FindMinimumLoopIndex = genCtx.FindMinimumLoop_Indexer;
                        genCtx.CurrentDuration = helper.ToInt(helper.ItemAtIndex(genCtx.RateEndPointsArray, genCtx.FindMinimumLoopIndex));
                        if (genCtx.CurrentDuration > genCtx.DurationReached && genCtx.CurrentDuration < genCtx.MinDuration)
                        {
                            genCtx.MinDuration = genCtx.CurrentDuration;
                        }
                    }
                    // For these two product codes the period always starts at duration 1 and runs
                    // to the final rate year.
                    if (genCtx.PolicyProductCode == "SL_TERM_SUNTERM" || genCtx.PolicyProductCode == "SL_TERM_SUNSPECTRUMTERM")
                    {
                        genCtx.SegmentDuration = helper.ToInt(1);
                        genCtx.MinDuration = genCtx.SegmentFinalRateYear;
                    }
                    genCtx.SegmentTotalDuration = genCtx.SegmentLastCalcYear;
                    genCtx.DurationReached = genCtx.MinDuration;
                    // With DurationReached 20 and SegmentDuration 1 the period spans 20 years;
                    // issue age 35 gives attained age 35 and maturity age 55.
                    genCtx.SegmentFinalRateYear = genCtx.DurationReached - genCtx.SegmentDuration + 1;
                    genCtx.SegmentAttainedAge = genCtx.SegmentIssueAge + genCtx.SegmentDuration - 1;
                    genCtx.SegmentMaturityAge = genCtx.SegmentAttainedAge + genCtx.SegmentFinalRateYear;
                    // These copybooks must run after the fields above are set, because
                    // CALCRateArray reads the ages, durations and total duration when it builds
                    // its requests.
                    new CopyBook.Illustration_Trad_ACME_Dev_Plan.CopyBook_CALCGetRateDescription().Process(illusCtx, genCtx);
                    new CopyBook.Illustration_Trad_ACME_Dev_Plan.CopyBook_CALCAdjustRateGender().Process(illusCtx, genCtx);
                    new CopyBook.Illustration_Trad_ACME_Dev_Plan.CopyBook_CALCRateArray().Process(illusCtx, genCtx);
                    genCtx.SegmentArraySize = genCtx.SegmentRateArray.Count;
                    genCtx.RateArraySize = genCtx.RateArray.Count;
                    // Capping the copy at the segment array's remaining room keeps the target
                    // index in range; with 40 illustration years, SegmentDuration 1 and 85 rates,
                    // 40 values are copied.
                    genCtx.ArraySize = helper.MinOf(genCtx.SegmentArraySize - genCtx.SegmentDuration + 1, genCtx.RateArraySize);
                    genCtx.RatesStarted = genCtx.False;
                    genCtx.PutTogetherRates_Indexer = 0;
                    for (; genCtx.PutTogetherRates_Indexer < genCtx.ArraySize; genCtx.PutTogetherRates_Indexer++)
                    {
                        genCtx.PutTogetherRatesLoopIndex = genCtx.PutTogetherRates_Indexer;
                        genCtx.CurrentRate = helper.ToDouble(helper.ItemAtIndex(genCtx.RateArray, genCtx.PutTogetherRatesLoopIndex));
                        // Leading zero rates are copied until the first positive rate. The first
                        // zero after that stops the copy, and the later slots keep their preset
                        // zeros.
                        if (genCtx.CurrentRate > 0.00.ToDouble())
                        {
                            genCtx.RatesStarted = genCtx.True;
                        }
                        if (genCtx.CurrentRate == 0.00.ToDouble() && genCtx.RatesStarted == genCtx.True)
                        {
                            break;
                        }
                        genCtx.CurrentSegmentRateArrayIndex = genCtx.PutTogetherRatesLoopIndex + genCtx.SegmentDuration - 1;
                        genCtx.SegmentRateArray[genCtx.CurrentSegmentRateArrayIndex] = genCtx.CurrentRate;
                    }
                    // The next period would start one year past the duration just reached.
                    genCtx.SegmentDuration = genCtx.DurationReached + 1;
                }
            }
        }
    }
}
