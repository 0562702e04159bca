/*
 * Computes face-amount-weighted blended NPR rates for two groups of segments and writes them into
 * the scenario collection passed in. The first loop walks the base segments whose status is "01"
 * or "04". For each one it adds the issue layer, the exempt layers and the indexed layers, stores
 * the segment's total face under "SegmentAmount_<id>", and adds face times rate over the per-unit
 * value to a running numerator. The second loop walks the main-insured term segments with product
 * code "08" and the same statuses, and reads each segment's amount and rate from the segments
 * data. Each blended rate is the weighted total over the face total, and stays zero when the face
 * total is not positive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationUpdateNPRBlendedRates
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Mutates the given dictionary in place and returns that same instance.
        /// </summary>
        public static Dictionary<string, dynamic> Execute(IllustrationContext illusCtx, Dictionary<string, dynamic> ScenarioDataCollection)
        {
            double zero = Convert.ToDouble(0);
            string statusCode01 = Convert.ToString("01");
            string statusCode04 = Convert.ToString("04");
            string productCode08 = Convert.ToString("08");
            double termWeightedRateTotal = zero;
            double ulFaceAmountTotal = zero;
            double ulWeightedRateTotal = zero;
            double termFaceAmountTotal = zero;
            Dictionary<string, dynamic> mortalityData = ((Dictionary<string, dynamic>)AsHelper.ItemAtIndex(ScenarioDataCollection, "MortalityDataCollectionKey"));
            Dictionary<string, dynamic> nprCalculationRules = ((Dictionary<string, dynamic>)AsHelper.ItemAtIndex(mortalityData, "NPRCalculationRulesMapKey"));
            // Divisor for every weighted rate, so each blended rate is the face-weighted average
            // rate divided by it. For example, faces 100000 and 50000 with rates 2.5 and 4 and a
            // per-unit value of 1000 give 250 + 200 = 450 over 150000, which is 0.003. A zero
            // value yields infinity or NaN under double division rather than an exception.
            double nprRateValuePerUnit = AsHelper.ToDouble(AsHelper.ItemAtIndex(nprCalculationRules, "NPRRateValuePerUnitFromMap"));
            Dictionary<string, dynamic> segmentsData = ((Dictionary<string, dynamic>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey"));
            double ulBlendedRate = zero;

            List<string> baseSegmentIds = ((List<string>)AsHelper.ItemAtIndex(segmentsData, "BaseSegmentsGUIDArrayKey"));
            int baseSegmentCount = baseSegmentIds.Count;

            for (int i = 0;
            i < baseSegmentCount;
            i++)
            {
                int segmentIndex = i;

                string segmentId = Convert.ToString(AsHelper.ItemAtIndex((IList)baseSegmentIds, segmentIndex));
                string statusCodeKey = "SegmentStatusCode_" + segmentId;

                string statusCode = Convert.ToString(AsHelper.ItemAtIndex(segmentsData, statusCodeKey));

                // Segments with any other status add nothing to either total and get no
                // SegmentAmount entry.
                if (statusCode == statusCode01 ||
                statusCode == statusCode04)
                {
                    double segmentAmount = zero;
                    string issueFaceAmountKey = "IssueFaceAmount_" + segmentId;
                    double issueFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsData, issueFaceAmountKey));
                    string issueLayerRateKey = "IssueLayerNPRRate_" + segmentId;
                    double issueLayerRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsData, issueLayerRateKey));

                    // Issue-layer contribution to the numerator; its face enters the denominator
                    // through segmentAmount below.
                    double issueLayerWeightedRate = issueFaceAmount *
                    issueLayerRate / nprRateValuePerUnit;

                    string exemptFaceAmountsKey = "ExemptLayersFaceAmountArray_" + segmentId;
                    List<Nullable<double>> exemptFaceAmounts = ((List<Nullable<double>>)AsHelper.ItemAtIndex(segmentsData, exemptFaceAmountsKey));
                    string exemptRunningRatesKey = "ExemptLayersRunningNPRRateArray_" + segmentId;

                    List<Nullable<double>> exemptRunningRates = ((List<Nullable<double>>)AsHelper.ItemAtIndex(segmentsData, exemptRunningRatesKey));

                    List<Nullable<double>> exemptWeightedRates = new List<Nullable<double>>(Convert.ToInt32(0));
                    // The weighted list is sized to the shorter of the face and rate lists, so
                    // entries beyond that length in the longer list get no weighted rate.
                    AsHelper.Resize(ref exemptWeightedRates, AsHelper.GetMinLength(new IList[] { exemptFaceAmounts, exemptRunningRates }));

                    for (int j = 0;
                    j < exemptWeightedRates.Count;
                    j++)
                    {
                        // Each paired face and rate entry must be non-null, since .Value throws
                        // InvalidOperationException on a null Nullable.
                        exemptWeightedRates[j] = (double)exemptFaceAmounts[j].Value
                            * (double)exemptRunningRates[j].Value / nprRateValuePerUnit;
                    }

                    // Sum over nullable doubles skips null entries and returns 0 for an empty
                    // list.
                    double exemptWeightedRateTotal = Convert.ToDouble(exemptWeightedRates.Sum());
                    // This sum covers the whole face list, not only the paired length used for the
                    // weighted rates.
                    double exemptFaceAmountTotal = Convert.ToDouble(exemptFaceAmounts.Sum());
                    string indexedFaceAmountsKey = "IndexedLayersFaceAmountArray_" + segmentId;

                    List<Nullable<double>> indexedFaceAmounts = ((List<Nullable<double>>)AsHelper.ItemAtIndex(segmentsData, indexedFaceAmountsKey));
                    string indexedRunningRatesKey = "IndexedLayersRunningNPRRateArray_" + segmentId;

                    List<Nullable<double>> indexedRunningRates = ((List<Nullable<double>>)AsHelper.ItemAtIndex(segmentsData, indexedRunningRatesKey));

                    List<Nullable<double>> indexedWeightedRates = new List<Nullable<double>>(Convert.ToInt32(0));
                    AsHelper.Resize(ref indexedWeightedRates, AsHelper.GetMinLength(new IList[] { indexedFaceAmounts, indexedRunningRates }));

                    for (int k = 0;
                    k < indexedWeightedRates.Count;
                    k++)
                    {
                        indexedWeightedRates[k] = (double)indexedFaceAmounts[k].Value
                            * (double)indexedRunningRates[k].Value / nprRateValuePerUnit;
                    }

                    double indexedWeightedRateTotal = Convert.ToDouble(indexedWeightedRates.Sum());
                    double indexedFaceAmountTotal = Convert.ToDouble(indexedFaceAmounts.Sum());
                    // Segment face is the issue face plus both layer totals, e.g. 100000 + 20000 +
                    // 5000 = 125000.
                    segmentAmount = issueFaceAmount + exemptFaceAmountTotal + indexedFaceAmountTotal;
                    string segmentAmountKey = "SegmentAmount_" + segmentId;
                    // Written to the scenario collection under a per-segment key.
                    AsHelper.CollectionSetValue(ScenarioDataCollection, segmentAmountKey, segmentAmount);
                    // The numerator accumulates across all qualifying base segments; it is divided
                    // only once, after the loop.
                    ulWeightedRateTotal = ulWeightedRateTotal + issueLayerWeightedRate + exemptWeightedRateTotal + indexedWeightedRateTotal;
                    ulFaceAmountTotal += segmentAmount;

                }
            }

            // Guards against division by zero. A total of zero or below leaves the rate at 0.
            if (ulFaceAmountTotal > zero)
            {
                ulBlendedRate = ulWeightedRateTotal / ulFaceAmountTotal;
            }

            // Written even when no segment qualified, in which case the value is 0.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NPRBlendedRateULKey", ulBlendedRate);

            double termBlendedRate = zero;
            List<string> termSegmentIds = ((List<string>)AsHelper.ItemAtIndex(segmentsData, "MainInsuredTermSegmentsGUIDArrayKey"));
            int termSegmentCount = termSegmentIds.Count;

            for (int i = 0;
            i < termSegmentCount;
            i++)
            {
                int segmentIndex = i;

                string segmentId = Convert.ToString(AsHelper.ItemAtIndex((IList)termSegmentIds, segmentIndex));
                string productCodeKey = "SegmentProductCode_" + segmentId;

                string productCode = Convert.ToString(AsHelper.ItemAtIndex(segmentsData, productCodeKey));
                string statusCodeKey = "SegmentStatusCode_" + segmentId;

                string statusCode = Convert.ToString(AsHelper.ItemAtIndex(segmentsData, statusCodeKey));

                // Both conditions are required: product code "08" and an active status of "01" or
                // "04".
                if (productCode == productCode08 && (statusCode == statusCode01 ||
                statusCode == statusCode04))
                {
                    string segmentAmountKey = "SegmentAmount_" + segmentId;
                    // Read from the segments data, not from the scenario collection that the first
                    // loop wrote to.
                    double segmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsData, segmentAmountKey));
                    string segmentRateKey = "SegmentNPRRate_" + segmentId;
                    double segmentRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsData, segmentRateKey));
                    termFaceAmountTotal += segmentAmount;
                    // Weighted the same way as the UL layers, so the two blended rates are on the
                    // same scale.
                    termWeightedRateTotal += segmentAmount * segmentRate / nprRateValuePerUnit;

                }
            }

            // Same positive-total guard as the UL rate. With no qualifying term segment, the rate
            // stays 0.
            if (termFaceAmountTotal > zero)
            {
                termBlendedRate = termWeightedRateTotal / termFaceAmountTotal;
            }

            AsHelper.CollectionSetValue(ScenarioDataCollection, "NPRBlendedRateTermKey", termBlendedRate);
            // The term face total is stored alongside the rate, so callers can use the denominator
            // directly.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountTermKey", termFaceAmountTotal);
            return ScenarioDataCollection;
        }
    }
}
