/*
 * Rebalances face-amount layers held as parallel lists in the scenario's ETP data collection,
 * using the current month's exempt-test fund value and net face amount. The new fund value and
 * face amount are rounded to cents and written back first. The code then compares them with the
 * existing layer totals and beginning-of-year amounts to get an increase split into a capped part
 * and a remainder, or a reduction. A capped increase is added to the first layer and a remainder
 * of more than 1 is appended as a new layer. A reduction is taken from the last layer backwards.
 * UL layers are adjusted under every death benefit option, while FUND layers change only under
 * option "05". The updated collection then passes through
 * Function_ULIllustrationGetETPBlendedRates and is stored back into the scenario.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Infrastructure;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Stateless apart from the shared helper below; all state it reads or changes lives in the
    /// dictionaries passed to Execute.
    /// </summary>
    public static class Function_ULIllustrationExemptTestUpdateETPLayers
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call to Execute.
        /// </summary>
        static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();

        /// <summary>
        /// Changes ScenarioDataCollection and the ETP collection inside it in place, then returns
        /// the same scenario dictionary it was given.
        /// </summary>
        public static Dictionary<string, Object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string, Object> ScenarioDataCollection)
        {
            // Every local starts at zero or empty and is set again below before use, so these
            // starting values never reach a result.
            double One = 0;
            double Zero = 0;
            int ZeroInt = 0;
            string DBOCode05 = "";
            int IllustrationMonth = 0;
            int MonthIndex = 0;
            Dictionary<string, Object> InputArraysCollection = new Dictionary<string, Object>();
            Dictionary<string, Object> ETPsDataCollection = new Dictionary<string, Object>();
            Dictionary<string, Object> BOYETPsDataCollection = new Dictionary<string, Object>();
            // The empty list built here is replaced by the list read from InputArraysCollection
            // before any element is read.
            List<string> DeathBenefitOptionArray = new List<string>(Convert.ToInt32(0));
            DeathBenefitOptionArray.AddRange(Enumerable.Repeat(Convert.ToString(""), Convert.ToInt32(0)).ToList());
            string DBO = "";
            double ExemptTestNewFV = 0;
            double ExemptTestNewFANetUL = 0;
            double BOY_ETP_UL_FA = 0;
            double BOY_ETP_TERM_FA = 0;
            double BOY_ETP_FUND_FA = 0;
            double BOY_ETP_FUND_Blended_Rate = 0;
            double Blended_Rate = 0;
            double ETP_UL_FA_Sum = 0;
            List<double?> ETP_TERM_FAArray = new List<double?>(Convert.ToInt32(0));
            ETP_TERM_FAArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
            double ETP_TERM_FA_Sum = 0;
            double ETP_UL_FA_Max = 0;
            double ETP_UL_FA_Rem = 0;
            double UL_FA_Reduction = 0;
            double FA_ValueMax = 0;
            double FA_ValueRem = 0;
            double FUND_FA_Reduction = 0;
            double new_ETP_UL_FA = 0;
            double new_ETP_TERM_FA = 0;
            double NETFUND_FA1 = 0;
            double NETFUND_FA2 = 0;
            double MaxOfFundValueAndFA = 0;
            double TERM_UL_FA1 = 0;
            double TERM_UL_FA2 = 0;
            double ETP_UL_FAValue = 0;
            int TriggerDur = 0;
            int IssueAge = 0;
            int AttainedAge = 0;
            double ShortenedValue = 0;
            int ETP_UL_FA_ArrayCount = 0;
            int ArrayItem = 0;
            int ArrayNumber = 0;
            double Old_ETP_UL_FAValue = 0;
            double UL_FAValueFromShortening = 0;
            int CurrentArrayCount = 0;
            List<int?> ETP_UL_DurationArray = new List<int?>(Convert.ToInt32(0));
            ETP_UL_DurationArray.AddRange(Enumerable.Repeat(new int?(0), Convert.ToInt32(0)).ToList());
            List<double?> ETP_UL_RateArray = new List<double?>(Convert.ToInt32(0));
            ETP_UL_RateArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
            List<double?> ETP_UL_Rate_RestartArray = new List<double?>(Convert.ToInt32(0));
            ETP_UL_Rate_RestartArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
            List<int?> ETP_UL_IssueAgeArray = new List<int?>(Convert.ToInt32(0));
            ETP_UL_IssueAgeArray.AddRange(Enumerable.Repeat(new int?(0), Convert.ToInt32(0)).ToList());
            List<double?> ETP_UL_FAArray = new List<double?>(Convert.ToInt32(0));
            ETP_UL_FAArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
            double ETP_FUND_FAValue = 0;
            double Fund_ShortenedValue = 0;
            int ETP_FUND_FA_ArrayCount = 0;
            double Old_ETP_FUND_FAValue = 0;
            double Fund_FAValueFromShortening = 0;
            List<int?> ETP_FUND_DurationArray = new List<int?>(Convert.ToInt32(0));
            ETP_FUND_DurationArray.AddRange(Enumerable.Repeat(new int?(0), Convert.ToInt32(0)).ToList());
            List<double?> ETP_FUND_RateArray = new List<double?>(Convert.ToInt32(0));
            ETP_FUND_RateArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
            List<double?> ETP_FUND_Rate_RestartArray = new List<double?>(Convert.ToInt32(0));
            ETP_FUND_Rate_RestartArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
            List<int?> ETP_FUND_IssueAgeArray = new List<int?>(Convert.ToInt32(0));
            ETP_FUND_IssueAgeArray.AddRange(Enumerable.Repeat(new int?(0), Convert.ToInt32(0)).ToList());
            List<double?> ETP_FUND_FAArray = new List<double?>(Convert.ToInt32(0));
            ETP_FUND_FAArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
            // One and Zero are the bounds in the comparisons below, and ZeroInt indexes the first
            // layer of each array.
            One = AsHelper.ToDouble(1);
            Zero = AsHelper.ToDouble(0);
            ZeroInt = AsHelper.ToInt(0);
            DBOCode05 = Convert.ToString("05");
            IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            // The month is 1-based and the option array 0-based, so month 1 reads element 0 and
            // month 12 reads element 11.
            MonthIndex = IllustrationMonth - 1;
            InputArraysCollection = (Dictionary<string, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            ETPsDataCollection = (Dictionary<string, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
            BOYETPsDataCollection = (Dictionary<string, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "BOYETPsDataCollectionKey");
            DeathBenefitOptionArray = new List<string>(Convert.ToInt32(0));
            DeathBenefitOptionArray.AddRange(Enumerable.Repeat(Convert.ToString(""), Convert.ToInt32(0)).ToList());
            DeathBenefitOptionArray = (List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");
            // The death benefit option for this month chooses which branch below runs; only the
            // value "05" is tested.
            DBO = Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArray, MonthIndex));
            // Both exempt-test amounts are rounded to 2 decimals and stored back, so later steps
            // and later readers of the scenario see the same rounded figures used here.
            ExemptTestNewFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
            ExemptTestNewFV = AsHelper.Round(ExemptTestNewFV, 2);
            ExemptTestNewFANetUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey"));
            ExemptTestNewFANetUL = AsHelper.Round(ExemptTestNewFANetUL, 2);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFundValueKey", ExemptTestNewFV);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey", ExemptTestNewFANetUL);
            // Beginning-of-year totals for the UL, TERM and FUND layers; they bound how much of an
            // increase counts as the capped part.
            BOY_ETP_UL_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_UL_FAKey"));
            BOY_ETP_TERM_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_TERM_FAKey"));
            BOY_ETP_FUND_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_FUND_FAKey"));
            BOY_ETP_FUND_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_FUND_Blended_RateKey"));
            Blended_Rate = AsHelper.ToDouble(AsHelper.Round(BOY_ETP_FUND_Blended_Rate, 5));
            ETP_UL_FAArray = new List<double?>(Convert.ToInt32(0));
            ETP_UL_FAArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
            // Enumerable.Sum over double? skips null elements and gives 0 for an empty list, so
            // the cast to double holds even then.
            ETP_UL_FAArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
            ETP_UL_FA_Sum = (double)ETP_UL_FAArray.Sum();
            ETP_TERM_FAArray = new List<double?>(Convert.ToInt32(0));
            ETP_TERM_FAArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
            ETP_TERM_FAArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey");
            ETP_TERM_FA_Sum = (double)ETP_TERM_FAArray.Sum();
            // Reset to zero so that any branch not taken leaves its amount at zero and the
            // matching update block further down is skipped.
            ETP_UL_FA_Max = Zero;
            ETP_UL_FA_Rem = Zero;
            UL_FA_Reduction = Zero;
            FA_ValueMax = Zero;
            FA_ValueRem = Zero;
            FUND_FA_Reduction = Zero;
            // Under option "05" the UL layers follow the face amount and the FUND layers follow
            // the fund value, each on its own.
            if (DBO == DBOCode05) {
                // Increase case, for example new face 120000, UL sum 100000, BOY UL 100000, BOY
                // TERM 0, TERM sum 0: new_ETP_UL_FA = 20000, new_ETP_TERM_FA = 108000 - 100000 =
                // 8000, so Max = 8000 and Rem = 12000.
                if (ExemptTestNewFANetUL > ETP_UL_FA_Sum) {
                    new_ETP_UL_FA = ExemptTestNewFANetUL - ETP_UL_FA_Sum;
                    new_ETP_TERM_FA = (1.08 * (BOY_ETP_UL_FA + BOY_ETP_TERM_FA)) - ETP_UL_FA_Sum - ETP_TERM_FA_Sum;
                    // The capped part is the smaller of the increase and the headroom, but never
                    // below zero; when the headroom is negative the whole increase goes to the
                    // remainder.
                    ETP_UL_FA_Max = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(Zero, AsHelper.MinOf(new_ETP_UL_FA, new_ETP_TERM_FA)), 2));
                    ETP_UL_FA_Rem = AsHelper.ToDouble(AsHelper.Round((new_ETP_UL_FA - ETP_UL_FA_Max), 2));
                    // A remainder of 1 or less is dropped, so 0.75 adds no new layer, while 1.01
                    // is kept.
                    ETP_UL_FA_Rem = ETP_UL_FA_Rem > One ? ETP_UL_FA_Rem : Zero;
                }
                // When the face amount equals the UL sum, neither an increase nor a reduction is
                // recorded.
                if (ExemptTestNewFANetUL < ETP_UL_FA_Sum) {
                    UL_FA_Reduction = AsHelper.ToDouble(AsHelper.Round((ETP_UL_FA_Sum - ExemptTestNewFANetUL), 2));
                }
                // Fund increase, continuing the example with new fund value 50000, BOY FUND 40000
                // and UL Max 8000: NETFUND_FA1 = 10000, NETFUND_FA2 = 1.08 × 140000 − min(108000,
                // 108000) − 40000 = 3200, so FA_ValueMax = 3200 and FA_ValueRem = 6800.
                if (ExemptTestNewFV > BOY_ETP_FUND_FA) {
                    NETFUND_FA1 = ExemptTestNewFV - BOY_ETP_FUND_FA;
                    // The UL amount already placed this month (sum plus capped increase plus TERM
                    // sum), limited to 1.08 times the BOY UL and TERM total, is taken out so the
                    // fund headroom does not count it again.
                    NETFUND_FA2 = 1.08 * (BOY_ETP_UL_FA + BOY_ETP_TERM_FA + BOY_ETP_FUND_FA) - AsHelper.MinOf((1.08 * (BOY_ETP_UL_FA + BOY_ETP_TERM_FA)), (ETP_UL_FA_Sum + ETP_UL_FA_Max + ETP_TERM_FA_Sum)) - BOY_ETP_FUND_FA;
                    FA_ValueMax = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(Zero, AsHelper.MinOf(NETFUND_FA1, NETFUND_FA2)), 2));
                    FA_ValueRem = AsHelper.ToDouble(AsHelper.Round((NETFUND_FA1 - FA_ValueMax), 2));
                    FA_ValueRem = FA_ValueRem > One ? FA_ValueRem : Zero;
                }
                // A drop in fund value below the BOY FUND amount becomes a FUND layer reduction,
                // rounded to cents.
                if (ExemptTestNewFV < BOY_ETP_FUND_FA) {
                    FUND_FA_Reduction = AsHelper.ToDouble(AsHelper.Round((BOY_ETP_FUND_FA - ExemptTestNewFV), 2));
                }
            }
            // Under any other option only UL layers change; the target is the larger of fund value
            // and face amount, and the FUND amounts stay at zero.
            if (DBO != DBOCode05) {
                // For example fund value 130000 and face amount 120000 give 130000; with a UL sum
                // of 100000 TERM_UL_FA1 is 30000, which is then split into capped part and
                // remainder as in the "05" branch.
                MaxOfFundValueAndFA = AsHelper.MaxOf(ExemptTestNewFV, ExemptTestNewFANetUL);
                if (MaxOfFundValueAndFA > ETP_UL_FA_Sum) {
                    TERM_UL_FA1 = MaxOfFundValueAndFA - ETP_UL_FA_Sum;
                    TERM_UL_FA2 = (1.08 * (BOY_ETP_UL_FA + BOY_ETP_TERM_FA)) - ETP_UL_FA_Sum - ETP_TERM_FA_Sum;
                    ETP_UL_FA_Max = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(Zero, AsHelper.MinOf(TERM_UL_FA1, TERM_UL_FA2)), 2));
                    ETP_UL_FA_Rem = AsHelper.ToDouble(AsHelper.Round((TERM_UL_FA1 - ETP_UL_FA_Max), 2));
                    ETP_UL_FA_Rem = ETP_UL_FA_Rem > One ? ETP_UL_FA_Rem : Zero;
                }
                // If the larger of the two values is below the UL sum, the shortfall becomes a UL
                // reduction.
                if (MaxOfFundValueAndFA < ETP_UL_FA_Sum) {
                    UL_FA_Reduction = AsHelper.ToDouble(AsHelper.Round((ETP_UL_FA_Sum - MaxOfFundValueAndFA), 2));
                }
            }
            // The capped increase goes onto the first UL layer, index 0, rather than into a new
            // layer, so the count of layers stays the same.
            if (ETP_UL_FA_Max > Zero) {
                ETP_UL_FAArray = new List<double?>(Convert.ToInt32(0));
                ETP_UL_FAArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_UL_FAArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
                ETP_UL_FAValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETP_UL_FAArray, ZeroInt));
                ETP_UL_FAValue = ETP_UL_FAValue + ETP_UL_FA_Max;
                // The list read from the collection is changed in place and then written back
                // under the same key.
                ETP_UL_FAArray[ZeroInt] = ETP_UL_FAValue;
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_FA_ArrayKey", ETP_UL_FAArray);
            }
            // A remainder becomes a new layer appended to all five UL arrays, so the same index
            // refers to one layer across FA, duration, rate, restart rate and issue age.
            if (ETP_UL_FA_Rem > Zero) {
                ETP_UL_FAArray = new List<double?>(Convert.ToInt32(0));
                ETP_UL_FAArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_UL_FAArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
                ETP_UL_FAArray.Add(ETP_UL_FA_Rem);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_FA_ArrayKey", ETP_UL_FAArray);
                ETP_UL_DurationArray = new List<int?>(Convert.ToInt32(0));
                ETP_UL_DurationArray.AddRange(Enumerable.Repeat(new int?(0), Convert.ToInt32(0)).ToList());
                ETP_UL_DurationArray = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Duration_ArrayKey");
                // The new layer starts with duration 0 and with rate and restart rate 0.
                ETP_UL_DurationArray.Add(ZeroInt);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Duration_ArrayKey", ETP_UL_DurationArray);
                ETP_UL_RateArray = new List<double?>(Convert.ToInt32(0));
                ETP_UL_RateArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_UL_RateArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_ArrayKey");
                ETP_UL_RateArray.Add(Zero);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_ArrayKey", ETP_UL_RateArray);
                ETP_UL_Rate_RestartArray = new List<double?>(Convert.ToInt32(0));
                ETP_UL_Rate_RestartArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_UL_Rate_RestartArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey");
                ETP_UL_Rate_RestartArray.Add(Zero);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey", ETP_UL_Rate_RestartArray);
                ETP_UL_IssueAgeArray = new List<int?>(Convert.ToInt32(0));
                ETP_UL_IssueAgeArray.AddRange(Enumerable.Repeat(new int?(0), Convert.ToInt32(0)).ToList());
                ETP_UL_IssueAgeArray = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey");
                // The new layer's issue age is the first layer's issue age plus its duration; for
                // example 45 and 10 give 55.
                TriggerDur = AsHelper.ToInt(AsHelper.ItemAtIndex(ETP_UL_DurationArray, ZeroInt));
                IssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(ETP_UL_IssueAgeArray, ZeroInt));
                AttainedAge = IssueAge + TriggerDur;
                ETP_UL_IssueAgeArray.Add(AttainedAge);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey", ETP_UL_IssueAgeArray);
            }
            // A UL reduction is taken from the newest layer, at the end of the arrays, back toward
            // the first.
            if (UL_FA_Reduction > Zero) {
                ETP_UL_FAArray = new List<double?>(Convert.ToInt32(0));
                ETP_UL_FAArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_UL_FAArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
                ETP_UL_DurationArray = new List<int?>(Convert.ToInt32(0));
                ETP_UL_DurationArray.AddRange(Enumerable.Repeat(new int?(0), Convert.ToInt32(0)).ToList());
                ETP_UL_DurationArray = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Duration_ArrayKey");
                ETP_UL_RateArray = new List<double?>(Convert.ToInt32(0));
                ETP_UL_RateArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_UL_RateArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_ArrayKey");
                ETP_UL_Rate_RestartArray = new List<double?>(Convert.ToInt32(0));
                ETP_UL_Rate_RestartArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_UL_Rate_RestartArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey");
                ETP_UL_IssueAgeArray = new List<int?>(Convert.ToInt32(0));
                ETP_UL_IssueAgeArray.AddRange(Enumerable.Repeat(new int?(0), Convert.ToInt32(0)).ToList());
                ETP_UL_IssueAgeArray = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey");
                // ShortenedValue holds the part of the reduction that no layer has yet absorbed.
                ShortenedValue = UL_FA_Reduction;
                // The count is fixed before the loop; because removal only happens at the highest
                // index still present, the lower indexes visited later do not shift.
                ETP_UL_FA_ArrayCount = ETP_UL_FAArray.Count;
                for (int i = 0; i < ETP_UL_FA_ArrayCount; ++i) {
                    ArrayItem = i;
                    ArrayNumber = ETP_UL_FA_ArrayCount - 1 - ArrayItem;
                    Old_ETP_UL_FAValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETP_UL_FAArray, ArrayNumber));
                    // A layer no larger than what remains is used up whole, either removed or, if
                    // it is the only layer left, zeroed.
                    if (ShortenedValue >= Old_ETP_UL_FAValue) {
                        UL_FAValueFromShortening = Old_ETP_UL_FAValue;
                        CurrentArrayCount = ETP_UL_FAArray.Count;
                        // The same index is removed from all five arrays to keep them aligned;
                        // each array is first replaced by the result of DeepClone and the results
                        // are written back after the loop.
                        if (CurrentArrayCount > 1) {
                            ETP_UL_FAArray = AsHelper.DeepClone(ETP_UL_FAArray);
                            AsHelper.RemoveItems(ETP_UL_FAArray, new List<int> { ArrayNumber });
                            ETP_UL_DurationArray = AsHelper.DeepClone(ETP_UL_DurationArray);
                            AsHelper.RemoveItems(ETP_UL_DurationArray, new List<int> { ArrayNumber });
                            ETP_UL_RateArray = AsHelper.DeepClone(ETP_UL_RateArray);
                            AsHelper.RemoveItems(ETP_UL_RateArray, new List<int> { ArrayNumber });
                            ETP_UL_Rate_RestartArray = AsHelper.DeepClone(ETP_UL_Rate_RestartArray);
                            AsHelper.RemoveItems(ETP_UL_Rate_RestartArray, new List<int> { ArrayNumber });
                            ETP_UL_IssueAgeArray = AsHelper.DeepClone(ETP_UL_IssueAgeArray);
                            AsHelper.RemoveItems(ETP_UL_IssueAgeArray, new List<int> { ArrayNumber });
                        }
                        // The last remaining layer is zeroed across all arrays rather than
                        // removed, so each array keeps one element.
                        if (CurrentArrayCount == 1) {
                            ETP_UL_FAArray[0] = Zero;
                            ETP_UL_DurationArray[0] = ZeroInt;
                            ETP_UL_RateArray[0] = Zero;
                            ETP_UL_Rate_RestartArray[0] = Zero;
                            ETP_UL_IssueAgeArray[0] = ZeroInt;
                        }
                    }
                    // A layer larger than what remains is reduced by that amount, which brings
                    // ShortenedValue to zero.
                    if (ShortenedValue < Old_ETP_UL_FAValue) {
                        Old_ETP_UL_FAValue = Old_ETP_UL_FAValue - ShortenedValue;
                        UL_FAValueFromShortening = ShortenedValue;
                        ETP_UL_FAArray[ArrayNumber] = Old_ETP_UL_FAValue;
                    }
                    // Example with layers [50000, 30000, 20000] and reduction 35000: index 2 is
                    // removed and 15000 remains, then index 1 becomes 15000 and the loop stops,
                    // leaving [50000, 15000].
                    ShortenedValue = ShortenedValue - UL_FAValueFromShortening;
                    // If the layers run out first, for example one layer of 10000 against 12000,
                    // the layer is zeroed and the other 2000 is not applied anywhere.
                    if (ShortenedValue == Zero) {
                        break;
                    }
                }
                // All five arrays are stored back, since the removals above may have replaced the
                // list objects held in the locals.
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_FA_ArrayKey", ETP_UL_FAArray);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Duration_ArrayKey", ETP_UL_DurationArray);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_ArrayKey", ETP_UL_RateArray);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey", ETP_UL_Rate_RestartArray);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey", ETP_UL_IssueAgeArray);
            }
            // Same as the UL case: the capped fund increase goes onto the first FUND layer.
            // FA_ValueMax, FA_ValueRem and FUND_FA_Reduction can be non-zero only under option
            // "05".
            if (FA_ValueMax > Zero) {
                ETP_FUND_FAArray = new List<double?>(Convert.ToInt32(0));
                ETP_FUND_FAArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_FUND_FAArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey");
                ETP_FUND_FAValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETP_FUND_FAArray, ZeroInt));
                ETP_FUND_FAValue = ETP_FUND_FAValue + FA_ValueMax;
                ETP_FUND_FAArray[ZeroInt] = ETP_FUND_FAValue;
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_FA_ArrayKey", ETP_FUND_FAArray);
            }
            // A fund remainder above 1 becomes a new FUND layer appended to all five FUND arrays,
            // with duration, rate and restart rate 0.
            if (FA_ValueRem > Zero) {
                ETP_FUND_FAArray = new List<double?>(Convert.ToInt32(0));
                ETP_FUND_FAArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_FUND_FAArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey");
                ETP_FUND_FAArray.Add(FA_ValueRem);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_FA_ArrayKey", ETP_FUND_FAArray);
                ETP_FUND_DurationArray = new List<int?>(Convert.ToInt32(0));
                ETP_FUND_DurationArray.AddRange(Enumerable.Repeat(new int?(0), Convert.ToInt32(0)).ToList());
                ETP_FUND_DurationArray = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey");
                ETP_FUND_DurationArray.Add(ZeroInt);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey", ETP_FUND_DurationArray);
                ETP_FUND_RateArray = new List<double?>(Convert.ToInt32(0));
                ETP_FUND_RateArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_FUND_RateArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Rate_ArrayKey");
                ETP_FUND_RateArray.Add(Zero);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Rate_ArrayKey", ETP_FUND_RateArray);
                ETP_FUND_Rate_RestartArray = new List<double?>(Convert.ToInt32(0));
                ETP_FUND_Rate_RestartArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_FUND_Rate_RestartArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey");
                ETP_FUND_Rate_RestartArray.Add(Zero);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey", ETP_FUND_Rate_RestartArray);
                ETP_FUND_IssueAgeArray = new List<int?>(Convert.ToInt32(0));
                ETP_FUND_IssueAgeArray.AddRange(Enumerable.Repeat(new int?(0), Convert.ToInt32(0)).ToList());
                ETP_FUND_IssueAgeArray = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey");
                // The new FUND layer's issue age is the first FUND layer's issue age plus its
                // duration.
                TriggerDur = AsHelper.ToInt(AsHelper.ItemAtIndex(ETP_FUND_DurationArray, ZeroInt));
                IssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(ETP_FUND_IssueAgeArray, ZeroInt));
                AttainedAge = IssueAge + TriggerDur;
                ETP_FUND_IssueAgeArray.Add(AttainedAge);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey", ETP_FUND_IssueAgeArray);
            }
            // A FUND reduction is taken from the newest FUND layer backward, following the same
            // remove, zero or reduce rules as the UL loop.
            if (FUND_FA_Reduction > Zero) {
                ETP_FUND_FAArray = new List<double?>(Convert.ToInt32(0));
                ETP_FUND_FAArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_FUND_FAArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey");
                ETP_FUND_DurationArray = new List<int?>(Convert.ToInt32(0));
                ETP_FUND_DurationArray.AddRange(Enumerable.Repeat(new int?(0), Convert.ToInt32(0)).ToList());
                ETP_FUND_DurationArray = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey");
                ETP_FUND_RateArray = new List<double?>(Convert.ToInt32(0));
                ETP_FUND_RateArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_FUND_RateArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Rate_ArrayKey");
                ETP_FUND_Rate_RestartArray = new List<double?>(Convert.ToInt32(0));
                ETP_FUND_Rate_RestartArray.AddRange(Enumerable.Repeat(new double?(0), Convert.ToInt32(0)).ToList());
                ETP_FUND_Rate_RestartArray = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey");
                ETP_FUND_IssueAgeArray = new List<int?>(Convert.ToInt32(0));
                ETP_FUND_IssueAgeArray.AddRange(Enumerable.Repeat(new int?(0), Convert.ToInt32(0)).ToList());
                ETP_FUND_IssueAgeArray = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey");
                // Fund_ShortenedValue holds the part of the fund reduction still to be absorbed,
                // and the count is fixed before the loop.
                Fund_ShortenedValue = FUND_FA_Reduction;
                ETP_FUND_FA_ArrayCount = ETP_FUND_FAArray.Count;
                for (int i = 0; i < ETP_FUND_FA_ArrayCount; ++i) {
                    ArrayItem = i;
                    ArrayNumber = ETP_FUND_FA_ArrayCount - 1 - ArrayItem;
                    Old_ETP_FUND_FAValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETP_FUND_FAArray, ArrayNumber));
                    if (Fund_ShortenedValue >= Old_ETP_FUND_FAValue) {
                        Fund_FAValueFromShortening = Old_ETP_FUND_FAValue;
                        CurrentArrayCount = ETP_FUND_FAArray.Count;
                        // Index ArrayNumber is removed from all five FUND arrays together, each
                        // first replaced by the result of DeepClone.
                        if (CurrentArrayCount > 1) {
                            ETP_FUND_FAArray = AsHelper.DeepClone(ETP_FUND_FAArray);
                            AsHelper.RemoveItems(ETP_FUND_FAArray, new List<int> { ArrayNumber });
                            ETP_FUND_DurationArray = AsHelper.DeepClone(ETP_FUND_DurationArray);
                            AsHelper.RemoveItems(ETP_FUND_DurationArray, new List<int> { ArrayNumber });
                            ETP_FUND_RateArray = AsHelper.DeepClone(ETP_FUND_RateArray);
                            AsHelper.RemoveItems(ETP_FUND_RateArray, new List<int> { ArrayNumber });
                            ETP_FUND_Rate_RestartArray = AsHelper.DeepClone(ETP_FUND_Rate_RestartArray);
                            AsHelper.RemoveItems(ETP_FUND_Rate_RestartArray, new List<int> { ArrayNumber });
                            ETP_FUND_IssueAgeArray = AsHelper.DeepClone(ETP_FUND_IssueAgeArray);
                            AsHelper.RemoveItems(ETP_FUND_IssueAgeArray, new List<int> { ArrayNumber });
                        }
                        // The only FUND layer left is zeroed rather than removed, so each array
                        // keeps one element.
                        if (CurrentArrayCount == 1) {
                            ETP_FUND_FAArray[0] = Zero;
                            ETP_FUND_DurationArray[0] = ZeroInt;
                            ETP_FUND_RateArray[0] = Zero;
                            ETP_FUND_Rate_RestartArray[0] = Zero;
                            ETP_FUND_IssueAgeArray[0] = ZeroInt;
                        }
                    }
                    // Part of the layer absorbs the rest of the reduction and the layer keeps the
                    // difference.
                    if (Fund_ShortenedValue < Old_ETP_FUND_FAValue) {
                        Old_ETP_FUND_FAValue = Old_ETP_FUND_FAValue - Fund_ShortenedValue;
                        Fund_FAValueFromShortening = Fund_ShortenedValue;
                        ETP_FUND_FAArray[ArrayNumber] = Old_ETP_FUND_FAValue;
                    }
                    Fund_ShortenedValue = Fund_ShortenedValue - Fund_FAValueFromShortening;
                    // The loop ends once the reduction is used up; any amount left after the last
                    // layer is dropped.
                    if (Fund_ShortenedValue == Zero) {
                        break;
                    }
                }
                // All five FUND arrays are written back, since removals may have replaced the
                // lists held in the locals.
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_FA_ArrayKey", ETP_FUND_FAArray);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey", ETP_FUND_DurationArray);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Rate_ArrayKey", ETP_FUND_RateArray);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey", ETP_FUND_Rate_RestartArray);
                AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey", ETP_FUND_IssueAgeArray);
            }
            // This call runs only after every layer change above, so it sees the final arrays; the
            // collection it returns is the one stored under ETPsDataCollectionKey.
            ETPsDataCollection = Function_ULIllustrationGetETPBlendedRates.Execute(illusCtx, ETPsDataCollection);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ETPsDataCollectionKey", ETPsDataCollection);
            return ScenarioDataCollection;
        }
    }
}
