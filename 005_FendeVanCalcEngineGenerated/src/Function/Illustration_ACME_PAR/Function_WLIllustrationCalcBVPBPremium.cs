/*
 * Builds three per-year premium arrays for one illustration segment and stores them in the shared
 * premiums dictionary. It reads the year count from PremiumsDataCollection and reads the segment's
 * amount, gender, tobacco basis, issue age and short name from SegmentsDataCollection, using keys
 * that end in the segment GUID. The short name selects the segment rules, which name the rate
 * table. One rate is fetched at issue age and repeated for the first ten years, then set to zero.
 * That rate is converted per thousand of segment amount into a yearly premium and then scaled to a
 * monthly figure. Callers must fill both dictionaries with these keys before calling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Stateless apart from the shared helper, so concurrent calls for different segments interact
    /// only through the dictionaries they pass in.
    /// </summary>
    public static class Function_WLIllustrationCalcBVPBPremium {
        
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// Execute call for conversions, lookups, rounding and collection writes.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Returns the same PremiumsDataCollection instance it receives, after adding or
        /// overwriting three array entries. illusCtx is used only to look up the segment rules.
        /// SegmentsDataCollection is only read.
        /// </summary>
        public static Dictionary<string, object> Execute(
            IllustrationContext illusCtx,
            string SegmentGUID,
            DateTime? IllustrationEffectiveDate,
            Dictionary<string, object> PremiumsDataCollection,
            Dictionary<string, object> SegmentsDataCollection) {

            // These locals are set to fixed values below, and the assigned value is what counts,
            // not the name. For example, varLngxNot101 holds 10 and varLngx3 holds 1. Only
            // varLngx1, varLngxNot101, varDblx0 and varDblx009 take part in the calculation
            // further down.
            double varDblx999999 = 0;
            int varLngx1 = 0;
            double varDblx1 = 0;
            double varDblx0 = 0;
            int varLngx0 = 0;
            int varLngxnegative1 = 0;
            double varDblxnegative1ed1 = 0;
            string varStrxKeyWord1 = string.Empty;
            string varStrxKeyWord2 = string.Empty;
            bool varTruex = false;
            bool varFalsex = false;
            string varStrx01 = string.Empty;
            string varStrx00 = string.Empty;
            int varLngx3 = 0;
            int varLngxNot0 = 0;
            string varStrxNA = string.Empty;
            double varDblx3141592 = 0;
            int varLngxNot2 = 0;
            string varStrx00002 = string.Empty;
            string varStrx00003 = string.Empty;
            string varStrx00004 = string.Empty;
            string varStrx00005 = string.Empty;
            string varStrx00006 = string.Empty;
            string varStrx00007 = string.Empty;
            string varStrx00008 = string.Empty;
            string varStrxT10102 = string.Empty;
            string varStrxT10RPB01 = string.Empty;
            string varStrxT15 = string.Empty;
            string varStrxT20 = string.Empty;
            string varStrxT30 = string.Empty;
            string varStrx00009 = string.Empty;
            string varStrx00010 = string.Empty;
            string varStrx00011 = string.Empty;
            string varStrx00012 = string.Empty;
            string varStrx00013 = string.Empty;
            string varStrx00014 = string.Empty;
            string varStrx00015 = string.Empty;
            string varStrx00016 = string.Empty;
            int varLngx000000 = 0;
            int varLngxNot85 = 0;
            int varLngxNot70 = 0;
            int varLngxNot70Or1 = 0;
            int varLngxNot20 = 0;
            int varLngxNot55 = 0;
            int varLngxNot101 = 0;
            int varLngxNot60 = 0;
            int varLngxNot60Or0 = 0;
            int varLngxNot70Or2 = 0;
            int varLngxNot70Or1Or2 = 0;
            int varLngxNot25 = 0;
            int varLngxNot17 = 0;
            int varLngxNot18 = 0;
            int varLngxNot16 = 0;
            int varLngx0Or1 = 0;
            double varDblx1035 = 0;
            int varLngxNot8Ed05 = 0;
            double varDblx009 = 0;
            string varStrx37 = string.Empty;
            string varStrx01002 = string.Empty;
            string varStrx35 = string.Empty;
            string varStrx20 = string.Empty;
            string varStrx07 = string.Empty;
            string varStrx00007s = string.Empty;
            string varStrx00101 = string.Empty;
            string varStrx00201 = string.Empty;
            string varStrx000002 = string.Empty;
            string varStrx00102 = string.Empty;
            string varStrx00202 = string.Empty;
            string varStrx000003 = string.Empty;
            string varStrx004 = string.Empty;
            string varStrx00071 = string.Empty;
            string varStrx00342 = string.Empty;
            string varStrx00134 = string.Empty;
            string varStrx01001 = string.Empty;
            string varStrx00102002 = string.Empty;
            string varStrx0003 = string.Empty;
            string varStrx0004 = string.Empty;
            string varStrx004004 = string.Empty;
            string varStrx00022 = string.Empty;
            string varStrx0034 = string.Empty;
            string varStrx75 = string.Empty;
            string varStrx76 = string.Empty;
            string varStrx77 = string.Empty;
            string varStrx78 = string.Empty;
            string varStrx08 = string.Empty;
            string varStrx80 = string.Empty;
            double varDblx100 = 0;
            string varStrx001 = string.Empty;
            string varStrx002 = string.Empty;
            string varStrx0033 = string.Empty;
            string varStrx0012 = string.Empty;
            string varStrx00023 = string.Empty;
            string varStrx0013 = string.Empty;
            string varStrx0014 = string.Empty;
            string varStrx0005 = string.Empty;
            string varStrx52 = string.Empty;
            string varStrx53 = string.Empty;
            string varStrx520 = string.Empty;
            string varStrx530 = string.Empty;
            string varStrx161 = string.Empty;
            string varStrx162 = string.Empty;
            string varStrx163 = string.Empty;
            string varStrx164 = string.Empty;
            string varStrx1618 = string.Empty;
            string varStrx006 = string.Empty;
            string varStrx007 = string.Empty;
            string varStrx008 = string.Empty;
            string varStrx0032 = string.Empty;
            int segmentYearsCount = 0;
            string keySegmentAmount = string.Empty;
            double segmentAmount = 0;
            string keyEffGender = string.Empty;
            string effGender = string.Empty;
            string keyEffTobaccoPremiumBasis = string.Empty;
            string effTobaccoPremiumBasis = string.Empty;
            string keyEffIssueAge = string.Empty;
            int effIssueAge = 0;
            string keySegmentShortName = string.Empty;
            string segmentShortName = string.Empty;
            Dictionary<string, object> segmentRulesColl = new Dictionary<string, object>();
            string rateDescriptionFromMap = string.Empty;
            int attainedAge = 0;
            double rateValue = 0;
            int iterationVar = 0;
            int attainedAgeHolder = 0;
            int year = 0;
            List<double?> local_BVPBCOIRateArray = new List<double?>();
            List<double?> local_TotalBVPBPremiumArray = new List<double?>();
            List<double?> local_MonthlyTotalBVPBPremiumArray = new List<double?>();
            int index = 0;
            varDblx999999 = Convert.ToDouble(999999999999.0);
            varLngx1 = Convert.ToInt32(1.0);
            varDblx1 = Convert.ToDouble(1.0);
            varDblx0 = Convert.ToDouble(0.0);
            varLngx0 = Convert.ToInt32(0.0);
            varLngxnegative1 = Convert.ToInt32(-1.0);
            varDblxnegative1ed1 = Convert.ToDouble(-1.0);
            varStrxKeyWord1 = Convert.ToString("CHECKED");
            varStrxKeyWord2 = Convert.ToString("UNCHECKED");
            varTruex = Convert.ToBoolean(true);
            varFalsex = Convert.ToBoolean(false);
            varStrx01 = Convert.ToString("01");
            varStrx00 = Convert.ToString("00");
            varLngx3 = Convert.ToInt32(1.0);
            varLngxNot0 = Convert.ToInt32(0.0);
            varStrxNA = Convert.ToString("NA");
            varDblx3141592 = Convert.ToDouble(3.141592);
            varLngxNot2 = Convert.ToInt32(2.0);
            varStrx00002 = Convert.ToString("01");
            varStrx00003 = Convert.ToString("02");
            varStrx00004 = Convert.ToString("01");
            varStrx00005 = Convert.ToString("03");
            varStrx00006 = Convert.ToString("01");
            varStrx00007 = Convert.ToString("12");
            varStrx00008 = Convert.ToString("99");
            varStrxT10102 = Convert.ToString("T10");
            varStrxT10RPB01 = Convert.ToString("T10RPB");
            varStrxT15 = Convert.ToString("T15");
            varStrxT20 = Convert.ToString("T20");
            varStrxT30 = Convert.ToString("T30");
            varStrx00009 = Convert.ToString("01");
            varStrx00010 = Convert.ToString("02");
            varStrx00011 = Convert.ToString("03");
            varStrx00012 = Convert.ToString("01");
            varStrx00013 = Convert.ToString("03");
            varStrx00014 = Convert.ToString("02");
            varStrx00015 = Convert.ToString("04");
            varStrx00016 = Convert.ToString("00");
            varLngx000000 = Convert.ToInt32(100.0);
            varLngxNot85 = Convert.ToInt32(85.0);
            varLngxNot70 = Convert.ToInt32(70.0);
            varLngxNot70Or1 = Convert.ToInt32(70.0);
            varLngxNot20 = Convert.ToInt32(20.0);
            varLngxNot55 = Convert.ToInt32(55.0);
            varLngxNot101 = Convert.ToInt32(10.0);
            varLngxNot60 = Convert.ToInt32(60.0);
            varLngxNot60Or0 = Convert.ToInt32(60.0);
            varLngxNot70Or2 = Convert.ToInt32(70.0);
            varLngxNot70Or1Or2 = Convert.ToInt32(70.0);
            varLngxNot25 = Convert.ToInt32(25.0);
            varLngxNot17 = Convert.ToInt32(17.0);
            varLngxNot18 = Convert.ToInt32(18.0);
            varLngxNot16 = Convert.ToInt32(16.0);
            varLngx0Or1 = Convert.ToInt32(0.0);
            varDblx1035 = Convert.ToDouble(1.035);
            varLngxNot8Ed05 = Convert.ToInt32(8.0);
            varDblx009 = Convert.ToDouble(0.09);
            varStrx37 = Convert.ToString("37");
            varStrx01002 = Convert.ToString("01");
            varStrx35 = Convert.ToString("35");
            varStrx20 = Convert.ToString("20");
            varStrx07 = Convert.ToString("07");
            varStrx00007s = Convert.ToString("00");
            varStrx00101 = Convert.ToString("01");
            varStrx00201 = Convert.ToString("02");
            varStrx000002 = Convert.ToString("00");
            varStrx00102 = Convert.ToString("01");
            varStrx00202 = Convert.ToString("02");
            varStrx000003 = Convert.ToString("00");
            varStrx004 = Convert.ToString("04");
            varStrx00071 = Convert.ToString("71");
            varStrx00342 = Convert.ToString("34");
            varStrx00134 = Convert.ToString("01");
            varStrx01001 = Convert.ToString("02");
            varStrx00102002 = Convert.ToString("03");
            varStrx0003 = Convert.ToString("04");
            varStrx0004 = Convert.ToString("04");
            varStrx004004 = Convert.ToString("22");
            varStrx00022 = Convert.ToString("34");
            varStrx0034 = Convert.ToString("75");
            varStrx75 = Convert.ToString("76");
            varStrx76 = Convert.ToString("77");
            varStrx77 = Convert.ToString("78");
            varStrx78 = Convert.ToString("08");
            varStrx08 = Convert.ToString("80");
            varStrx80 = Convert.ToString("71");
            varDblx100 = Convert.ToDouble(100.0);
            varStrx001 = Convert.ToString("01");
            varStrx002 = Convert.ToString("02");
            varStrx0033 = Convert.ToString("03");
            varStrx0012 = Convert.ToString("01");
            varStrx00023 = Convert.ToString("02");
            varStrx0013 = Convert.ToString("03");
            varStrx0014 = Convert.ToString("04");
            varStrx0005 = Convert.ToString("05");
            varStrx52 = Convert.ToString("52");
            varStrx53 = Convert.ToString("53");
            varStrx520 = Convert.ToString("520");
            varStrx530 = Convert.ToString("530");
            varStrx161 = Convert.ToString("161");
            varStrx162 = Convert.ToString("162");
            varStrx163 = Convert.ToString("163");
            varStrx164 = Convert.ToString("164");
            varStrx1618 = Convert.ToString("1618");
            varStrx006 = Convert.ToString("06");
            varStrx007 = Convert.ToString("07");
            varStrx008 = Convert.ToString("08");
            varStrx0032 = Convert.ToString("09");
            // Sets the length of every output array. A count of zero leaves all three arrays
            // empty, and empty lists are still written back.
            segmentYearsCount = AsHelper.ToInt((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            // Each segment's values sit in one flat dictionary as "Name_" + SegmentGUID, so the
            // GUID must match exactly the one used when the entries were stored.
            keySegmentAmount = "SegmentAmount_" + SegmentGUID;
            segmentAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection, keySegmentAmount));
            keyEffGender = "EffGender_" + SegmentGUID;
            effGender = System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, keyEffGender));
            keyEffTobaccoPremiumBasis = "EffTobaccoPremiumBasis_" + SegmentGUID;
            effTobaccoPremiumBasis = System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, keyEffTobaccoPremiumBasis));
            keyEffIssueAge = "EffIssueAge_" + SegmentGUID;
            effIssueAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection, keyEffIssueAge));
            keySegmentShortName = "SegmentShortName_" + SegmentGUID;
            segmentShortName = System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, keySegmentShortName));
            // The rules lookup is keyed by the short name, not the GUID. Segments that share a
            // short name therefore share one rate table description.
            segmentRulesColl = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, segmentShortName);
            rateDescriptionFromMap = System.Convert.ToString((object)AsHelper.ItemAtIndex(segmentRulesColl, "RateDescriptionFromMap"));
            // The age used for the lookup is the issue age and never advances. A single rate is
            // fetched and reused for every illustrated year.
            attainedAge = effIssueAge;
            // Both date arguments are the illustration effective date. Calling .Value throws
            // InvalidOperationException if that date is null. The using block disposes the request
            // once the rate has been read.
            using (var rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateDescriptionFromMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                // The three criteria are set from mapping names that the rate table must
                // recognise. Gender and tobacco are passed as strings and issue age as an int.
                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", effGender);
                rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", effTobaccoPremiumBasis);
                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", attainedAge);
                // This single value becomes the starting rate for the loop below. The loop may
                // later overwrite it with zero.
                rateValue = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
            }
            // The list is pre-filled with zeros so the loop can assign by index. Assigning an
            // index of an empty List throws ArgumentOutOfRangeException.
            local_BVPBCOIRateArray = new List<double?>(AsHelper.ToInt(segmentYearsCount));
            local_BVPBCOIRateArray.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(segmentYearsCount)));
            // Index 0 is illustration year 1. Year runs from 1 to segmentYearsCount.
            for (index = 0; index < segmentYearsCount; index++) {
                iterationVar = index;
                attainedAgeHolder = effIssueAge + iterationVar;
                year = iterationVar + varLngx1;
                // Once the year passes 10, rateValue is set to zero. Nothing resets it, so every
                // later year also stays at zero. Example: with 15 years and a looked-up rate of
                // 2.5, indices 0–9 hold 2.5 and indices 10–14 hold 0.
                if (year > varLngxNot101) {
                    rateValue = varDblx0;
                }
                // Every entry is written with a non-null double. This lets the later loops read
                // .Value without a null check.
                local_BVPBCOIRateArray[iterationVar] = rateValue;
            }
            // The total premium array is resized from the lengths of the arrays listed here. Only
            // the rate array is listed, so its entries line up one-to-one with the rates.
            AsHelper.Resize(ref local_TotalBVPBPremiumArray, AsHelper.GetMinLength(new System.Collections.IList[] { local_BVPBCOIRateArray }));
for (var i = 0; i < local_TotalBVPBPremiumArray.Count; i++)
{
    // The rate is applied per thousand of segment amount and rounded to cents. Example: a rate of
    // 2.5 on an amount of 100000 gives 2.5 × 100000 × 0.001 = 250.00. Years with a zero rate give
    // 0.00.
    local_TotalBVPBPremiumArray[i] = AsHelper.Round(local_BVPBCOIRateArray[i].Value * segmentAmount * 0.001, 2);
}
            // The monthly array is sized the same way from the yearly totals, so all three arrays
            // end up with equal length.
            AsHelper.Resize(ref local_MonthlyTotalBVPBPremiumArray, AsHelper.GetMinLength(new System.Collections.IList[] { local_TotalBVPBPremiumArray }));
for (var i = 0; i < local_MonthlyTotalBVPBPremiumArray.Count; i++)
{
    // The monthly figure is the rounded yearly total times 0.09, rounded again to cents. Example:
    // 250.00 × 0.09 = 22.50. Because the rounding happens twice, the result can differ slightly
    // from multiplying the unrounded product.
    local_MonthlyTotalBVPBPremiumArray[i] = AsHelper.Round(local_TotalBVPBPremiumArray[i].Value * varDblx009, 2);
}
            // These three keys are the function's output. Any values already stored under them by
            // earlier calls, including calls for other segments, are replaced, since the keys do
            // not include the segment GUID.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BVPBCOIRateArrayKey", local_BVPBCOIRateArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBVPBPremiumArrayKey", local_TotalBVPBPremiumArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBVPBPremiumArrayKey", local_MonthlyTotalBVPBPremiumArray);

            // The dictionary returned is the caller's own object, so the caller sees the new
            // arrays whether or not it uses the return value.
            return PremiumsDataCollection;
        }
    }
}
