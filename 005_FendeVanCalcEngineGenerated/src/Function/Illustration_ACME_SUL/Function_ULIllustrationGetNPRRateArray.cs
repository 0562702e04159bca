/*
 * Builds the net premium reserve rate array for one issue age, with one entry per policy year from
 * issue to age 116. It pads the COI, duration and active-trigger arrays to that length and zeroes
 * COI for years already illustrated. It loads and scales mortality rates and survival factors for
 * the remaining years, then shifts both so they line up with policy years from issue. Discount
 * factors, discounted mortality amounts and discounted premium rates are built from these arrays.
 * Function_ULIllustrationCalcNPRRateArray then fills NPRRateArray, which the caller receives
 * through ref; the returned string is always "NA".
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
#pragma warning disable
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationGetNPRRateArray
    {
        static readonly IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// IllustrationYear must not exceed the COI array length, since that many leading entries
        /// are overwritten by index. YearsToIllustrate seeds the duration numbers added during
        /// padding. MaximumPaidUpAgeForNPR decides from which attained age padded triggers are
        /// zero.
        /// </summary>
        public static string Execute(IllustrationContext illusCtx, int IllustrationYear, int YearsToIllustrate, int IssueAge, int MaximumPaidUpAgeForNPR, double MortalityFactor, Dictionary<string, object> NPRCalculationRulesMap, Dictionary<string, object> ProductCalculationRulesMap, Dictionary<string, object> MortalityTableCollection, List<int?> YearDurationYearlyArray, List<int?> ActiveTriggerArray, List<double?> COIRateArray, ref List<double?> NPRRateArray)
        {
            double Infinity = AsHelper.ToDouble(Convert.ToInt64("999999999999"));
            int One = AsHelper.ToInt(1);
            double dOne = AsHelper.ToDouble(1);
            double dZero = AsHelper.ToDouble(0);
            int Zero = AsHelper.ToInt(0);
            int MinusOne = AsHelper.ToInt(-1);
            double dMinusOne = AsHelper.ToDouble(-1.0);
            string CHECKED = Convert.ToString("CHECKED");
            string UNCHECKED = Convert.ToString("UNCHECKED");
            bool TRUE = AsHelper.ToBool(true);
            bool FALSE = AsHelper.ToBool(false);
            string AllGender = Convert.ToString("01");
            string NotAllGender = Convert.ToString("00");
            int FlatLookback = AsHelper.ToInt(1);
            int FromYearZero = AsHelper.ToInt(0);
            string NA = Convert.ToString("NA");
            double Pi = AsHelper.ToDouble(3.141592);
            int NOne = AsHelper.ToInt(2);
            string MortalityTableDescription = Convert.ToString(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)NPRCalculationRulesMap), (object)((string)"MortalityTableDescriptionFromMap")));
            // Used as a decimal rate in the discount factors, for example 0.04 for four percent.
            double InterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)NPRCalculationRulesMap), (object)((string)"InterestRateFromMap")));
            // Number of policy years from issue to age 116, which is also the length of
            // NPRRateArray; issue age 45 gives 71.
            int MaximumPaidUpAgeOffset = 116 - IssueAge;
            List<double?> COIRateArrayVar = AsHelper.DeepClone<double?>(COIRateArray);
            int COIRateArrayCount = COIRateArray.Count;
            List<int?> YearDurationYearlyArrayVar = AsHelper.DeepClone<int?>(YearDurationYearlyArray);
            int YearDurationYearlyArrayCount = YearDurationYearlyArrayVar.Count;
            List<int?> ActiveTriggerArrayVar = AsHelper.DeepClone<int?>(ActiveTriggerArray);
            int ActiveTriggerArrayCount = ActiveTriggerArrayVar.Count;
            // When the Exists check against Zero converts to One, padded trigger entries start at
            // Zero; otherwise they start at One.
            int ActiveTriggerDefault = AsHelper.ToInt(AsHelper.Exists((IList<int?>)((List<int?>)ActiveTriggerArray), Zero));
            int PaidUpTrigger = One;
            if ((bool)(ActiveTriggerDefault == One))
            {
                PaidUpTrigger = Zero;
            }
            // Runs for the gap between the offset and the shortest of the three arrays. Each array
            // is extended only while its own count plus j stays within the offset, so all end at
            // offset length. With offset 71 and counts 40, 40, 45, there are 31 passes; COI and
            // durations gain 31 entries and triggers gain 26.
            int range_end = AsHelper.MaxOf(Zero, MaximumPaidUpAgeOffset - AsHelper.MinOf(COIRateArrayCount, AsHelper.MinOf(YearDurationYearlyArrayCount, ActiveTriggerArrayCount)));
            for (int i = 0; i < range_end; i++)
            {
                int i1 = i;
                int j = i1 + 1;
                if ((bool)(COIRateArrayCount + j > MaximumPaidUpAgeOffset) == false)
                {
                    COIRateArrayVar.Add(AsHelper.ToDouble(Zero));
                }
                if ((bool)(YearDurationYearlyArrayCount + j > MaximumPaidUpAgeOffset) == false)
                {
                    // Padded durations continue from YearsToIllustrate, so with 40 the new entries
                    // are 41, 42 and so on.
                    YearDurationYearlyArrayVar.Add(AsHelper.ToInt(YearsToIllustrate + j));
                }
                if ((bool)(ActiveTriggerArrayCount + j > MaximumPaidUpAgeOffset) == false)
                {
                    // Once the attained age reaches MaximumPaidUpAgeForNPR the trigger turns Zero
                    // and stays Zero. With issue age 45, 40 existing triggers and a limit of 100,
                    // zeros start at j = 15 (45 + 40 + 15 = 100).
                    if ((bool)(IssueAge + ActiveTriggerArrayCount + j < MaximumPaidUpAgeForNPR) == false)
                    {
                        PaidUpTrigger = Zero;
                    }
                    ActiveTriggerArrayVar.Add(AsHelper.ToInt(PaidUpTrigger));
                }
            }
            // Years already illustrated contribute no premium to the reserve.
            for (int LoopCounter = 0; LoopCounter < IllustrationYear; LoopCounter++)
            {
                int LoopCounter1 = LoopCounter;
                COIRateArrayVar[LoopCounter1] = AsHelper.ToDouble(Zero);
            }
            // Mortality and survival are computed only for years after the illustration year; an
            // offset of 71 with IllustrationYear 5 gives 66 entries.
            int RemainingYears = MaximumPaidUpAgeOffset - IllustrationYear;
            List<double?> rate_survival_mortalityQx = new List<double?>(AsHelper.ToInt(RemainingYears));
            rate_survival_mortalityQx.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(Zero), AsHelper.ToInt(RemainingYears)));
            string MortalityRateRetrievedStatus = Function_ULIllustrationCalcMortalityRateArray.Execute(illusCtx, MortalityTableDescription, RemainingYears, IssueAge, MortalityTableCollection, ref rate_survival_mortalityQx);
            // Rates are scaled up but capped at 999.99 and never fall below the unscaled rate;
            // with a factor of 1.5, a rate of 0.02 becomes 0.03 and a rate of 700 becomes 999.99.
            // A factor of exactly 1 leaves the rates unchanged.
            if ((bool)(MortalityFactor > One) == true)
            {
                List<double?> safe_mortality_temp_rate_survival_mortalityQx = AsHelper.DeepClone<double?>(rate_survival_mortalityQx);
                AsHelper.Resize<double?>(
                ref rate_survival_mortalityQx, AsHelper.GetMinLength(new global::System.Collections.IList[] {(List<double?>)((List<double?>)rate_survival_mortalityQx), (List<double?>)((List<double?>)safe_mortality_temp_rate_survival_mortalityQx)}));
                for (int MortalityIndex = 0; MortalityIndex < rate_survival_mortalityQx.Count; MortalityIndex++)
                {
                    rate_survival_mortalityQx[MortalityIndex] = AsHelper.ToDouble(AsHelper.MaxOf(AsHelper.MinOf(999.99, MortalityFactor * ((List<double?>)rate_survival_mortalityQx)[MortalityIndex].Value), ((List<double?>)safe_mortality_temp_rate_survival_mortalityQx)[MortalityIndex].Value));
                }
            }
            // Rates are scaled down with no floor; with a factor of 0.8, a rate of 0.02 becomes
            // 0.016.
            if ((bool)(MortalityFactor < One) == true)
            {
                AsHelper.Resize<double?>(
                ref rate_survival_mortalityQx, AsHelper.GetMinLength(new global::System.Collections.IList[] {(List<double?>)((List<double?>)rate_survival_mortalityQx)}));
                for (int MortalityIndex = 0; MortalityIndex < rate_survival_mortalityQx.Count; MortalityIndex++)
                {
                    rate_survival_mortalityQx[MortalityIndex] = AsHelper.ToDouble(AsHelper.MinOf(999.99, MortalityFactor * ((List<double?>)rate_survival_mortalityQx)[MortalityIndex].Value));
                }
            }
            int NPRArrayLength = RemainingYears;
            List<double?> rate_perPayYear_MaintEnt = new List<double?>(AsHelper.ToInt(NPRArrayLength));
            rate_perPayYear_MaintEnt.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(Zero), AsHelper.ToInt(NPRArrayLength)));
            MortalityRateRetrievedStatus = Function_ULIllustrationCalcSurvivalRateArray.Execute(illusCtx, NPRArrayLength, rate_survival_mortalityQx, ref rate_perPayYear_MaintEnt);
            // Each pass puts a mortality rate of 0 and a survival factor of 1 at the front, so
            // illustrated years count as no death and full survival. Both arrays then match policy
            // years from issue; for example, 66 entries grow to 71 with IllustrationYear 5.
            for (int i = 0; i < IllustrationYear; i++)
            {
                int i1 = i;
                rate_survival_mortalityQx = AsHelper.DeepClone<double?>(rate_survival_mortalityQx);
                AsHelper.InsertItemAt((global::System.Collections.IList)rate_survival_mortalityQx, Zero, AsHelper.ToDouble(Zero));
                rate_perPayYear_MaintEnt = AsHelper.DeepClone<double?>(rate_perPayYear_MaintEnt);
                AsHelper.InsertItemAt((global::System.Collections.IList)rate_perPayYear_MaintEnt, Zero, AsHelper.ToDouble(One));
            }
            int SurvivalMortalityQxCount = rate_survival_mortalityQx.Count;
            int COIRateArrayVarCount = COIRateArrayVar.Count;
            int range_end1 = SurvivalMortalityQxCount;
            // If the previous year's rate reached the 999.99 cap, this year's COI is zeroed; for
            // example, a rate of 999.99 at index 9 clears COI at index 10. The count check keeps
            // the index inside the COI list.
            for (int i = 0; i < range_end1; i++)
            {
                int i1 = i;
                if ((bool)(i1 > Zero) == true)
                {
                    double lastMortalityQxValue = AsHelper.ToDouble(AsHelper.ItemAtIndex((global::System.Collections.IList)rate_survival_mortalityQx, i1 - One));
                    if ((bool)(lastMortalityQxValue >= 999.99 && i1 < COIRateArrayVarCount) == true)
                    {
                        COIRateArrayVar[i1] = AsHelper.ToDouble(Zero);
                    }
                }
            }
            List<double?> DiscountingFactorArr = new List<double?>(AsHelper.ToInt(0));
            DiscountingFactorArr.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
            AsHelper.Resize<double?>(
            ref DiscountingFactorArr, AsHelper.GetMinLength(new global::System.Collections.IList[] {(List<int?>)((List<int?>)YearDurationYearlyArrayVar)}));
            for (int i = 0; i < DiscountingFactorArr.Count; i++)
            {
                // Discounts back to the illustration year: with a duration of 7, IllustrationYear
                // 5 and a rate of 0.04, the factor is 1 / 1.04^2 ≈ 0.9246. The list is as long as
                // the padded duration array.
                DiscountingFactorArr[i] = AsHelper.ToDouble(1 / AsHelper.Pow(AsHelper.ToDouble(1 + InterestRate), AsHelper.ToDouble(((List<int?>)YearDurationYearlyArrayVar)[i].Value - IllustrationYear)));
            }
            List<double?> RemainingAmountArr = new List<double?>(AsHelper.ToInt(0));
            RemainingAmountArr.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
            AsHelper.Resize<double?>(
            ref RemainingAmountArr, AsHelper.GetMinLength(new global::System.Collections.IList[] {(List<double?>)((List<double?>)rate_survival_mortalityQx), (List<double?>)((List<double?>)rate_perPayYear_MaintEnt), (List<double?>)((List<double?>)DiscountingFactorArr), (List<int?>)((List<int?>)ActiveTriggerArrayVar)}));
            for (int i = 0; i < RemainingAmountArr.Count; i++)
            {
                // The product of mortality rate, survival factor, discount and trigger, so years
                // with trigger 0 add nothing; the length is that of the shortest of the four
                // arrays.
                RemainingAmountArr[i] = AsHelper.ToDouble(((List<double?>)rate_survival_mortalityQx)[i].Value * ((List<double?>)rate_perPayYear_MaintEnt)[i].Value * ((List<double?>)DiscountingFactorArr)[i].Value * ((List<int?>)ActiveTriggerArrayVar)[i].Value);
            }
            List<double?> PremiumRateArray = new List<double?>(AsHelper.ToInt(0));
            PremiumRateArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
            AsHelper.Resize<double?>(
            ref PremiumRateArray, AsHelper.GetMinLength(new global::System.Collections.IList[] {(List<double?>)((List<double?>)COIRateArrayVar), (List<double?>)((List<double?>)rate_perPayYear_MaintEnt), (List<double?>)((List<double?>)DiscountingFactorArr)}));
            for (int i = 0; i < PremiumRateArray.Count; i++)
            {
                // Discounted premium rate per year, the product of COI, survival factor and
                // discount; the length is that of the shortest of the three arrays.
                PremiumRateArray[i] = AsHelper.ToDouble(((List<double?>)COIRateArrayVar)[i].Value * ((List<double?>)rate_perPayYear_MaintEnt)[i].Value * ((List<double?>)DiscountingFactorArr)[i].Value);
            }
            int InterpolationDurationFrom = AsHelper.ToInt(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)NPRCalculationRulesMap), (object)((string)"InterpolationDurationFromMap")));
            // Capped so that issue age plus the interpolation start does not pass 100; issue age
            // 90 with a map value of 20 gives 10.
            if ((bool)(IssueAge > 100 - InterpolationDurationFrom) == true)
            {
                InterpolationDurationFrom = 100 - IssueAge;
            }
            // A new list of MaximumPaidUpAgeOffset zeros replaces whatever list the caller passed
            // in, and Function_ULIllustrationCalcNPRRateArray then fills it through ref.
            NPRRateArray = new List<double?>(AsHelper.ToInt(MaximumPaidUpAgeOffset));
            NPRRateArray.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(Zero), AsHelper.ToInt(MaximumPaidUpAgeOffset)));
            MortalityRateRetrievedStatus = Function_ULIllustrationCalcNPRRateArray.Execute(illusCtx, IllustrationYear, InterpolationDurationFrom, MaximumPaidUpAgeOffset, NPRCalculationRulesMap, rate_survival_mortalityQx, rate_perPayYear_MaintEnt, DiscountingFactorArr, RemainingAmountArr, PremiumRateArray, ref NPRRateArray);
            return NA;
        }
    }
}
