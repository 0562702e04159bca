/*
 * Advances the scenario to a new policy year. It first re-initialises running values and moves any
 * RPU transfer from the fund value to the service account, then increments the policy year. Next
 * it walks every base and coverage-option segment to apply status changes and advance segment
 * years. Guaranteed cash value, NPR layers and blended rates follow, then ETP durations, rates and
 * blended rates. Policy fees are set or cleared last, using the incremented year. Each step
 * receives the collection the previous one returned, so the order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationPolicyAnniversary
    {
        /// <summary>
        /// The helper is resolved from the kernel once per type, and all calls share it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// The method may replace ScenarioDataCollection with whatever the called steps return, so
        /// callers must keep the returned dictionary.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection)
        {
            #region *** START: ABC initial declarations *** 

            double num_999999999999 = AsHelper.ToDouble((object) 999999999999);
            int num_1 = AsHelper.ToInt((object) 1);
            double num_1_00 = AsHelper.ToDouble((object) 1);
            double num_0 = AsHelper.ToDouble((object) 0);
            int num_0_000 = AsHelper.ToInt((object) 0);
            int num__1 = AsHelper.ToInt((object) -1);
            double num__1_00 = AsHelper.ToDouble((object) -1.00);
            string txt_CHECKED = Convert.ToString((object) "CHECKED");
            string txt_UNCHECKED = Convert.ToString((object) "UNCHECKED");
            bool bin_TRUE = AsHelper.ToBool(true);
            bool bin_FALSE = AsHelper.ToBool(false);
            string txt_01 = Convert.ToString((object) "01");
            string txt_00 = Convert.ToString((object) "00");
            int num_1_000 = AsHelper.ToInt((object) 1);
            int num_0_000b = AsHelper.ToInt((object) 0);
            string txt_NA = Convert.ToString((object) "NA");
            double num_3_141592 = AsHelper.ToDouble((object) 3.141592);
            int num_2 = AsHelper.ToInt((object) 2);
            string txt_01b = Convert.ToString((object) "01");
            string txt_02 = Convert.ToString((object) "02");
            string txt_01c = Convert.ToString((object) "01");
            string txt_02b = Convert.ToString((object) "02");
            string txt_01d = Convert.ToString((object) "01");
            string txt_03 = Convert.ToString((object) "03");
            string txt_01e = Convert.ToString((object) "01");
            string txt_12 = Convert.ToString((object) "12");
            string txt_T10 = Convert.ToString((object) "T10");
            string txt_T10RPB = Convert.ToString((object) "T10RPB");
            string txt_T15 = Convert.ToString((object) "T15");
            string txt_T20 = Convert.ToString((object) "T20");
            string txt_T30 = Convert.ToString((object) "T30");
            string txt_01f = Convert.ToString((object) "01");
            string txt_02c = Convert.ToString((object) "02");
            string txt_03b = Convert.ToString((object) "03");
            string txt_01g = Convert.ToString((object) "01");
            string txt_03c = Convert.ToString((object) "03");
            string txt_02d = Convert.ToString((object) "02");
            string txt_04 = Convert.ToString((object) "04");
            string txt_37 = Convert.ToString((object) "37");
            string txt_01h = Convert.ToString((object) "01");
            string txt_35 = Convert.ToString((object) "35");
            string txt_20 = Convert.ToString((object) "20");
            string txt_07 = Convert.ToString((object) "07");
            string txt_00b = Convert.ToString((object) "00");
            string txt_01i = Convert.ToString((object) "01");
            string txt_02e = Convert.ToString((object) "02");
            string txt_01j = Convert.ToString((object) "01");
            string txt_02f = Convert.ToString((object) "02");
            string txt_00c = Convert.ToString((object) "00");
            string txt_11 = Convert.ToString((object) "11");
            string txt_10 = Convert.ToString((object) "10");
            string txt_79 = Convert.ToString((object) "79");
            string txt_01k = Convert.ToString((object) "01");
            string txt_04b = Convert.ToString((object) "04");
            string txt_71 = Convert.ToString((object) "71");
            string txt_34 = Convert.ToString((object) "34");
            string txt_01l = Convert.ToString((object) "01");
            string txt_02g = Convert.ToString((object) "02");
            string txt_03d = Convert.ToString((object) "03");
            string txt_04c = Convert.ToString((object) "04");
            string txt_01m = Convert.ToString((object) "01");
            string txt_02h = Convert.ToString((object) "02");
            string txt_34b = Convert.ToString((object) "34");
            string txt_300 = Convert.ToString((object) "300");
            string txt_341 = Convert.ToString((object) "341");
            string txt_301 = Convert.ToString((object) "301");
            string txt_340 = Convert.ToString((object) "340");
            string txt_701 = Convert.ToString((object) "701");
            string txt_700 = Convert.ToString((object) "700");
            string txt_3401 = Convert.ToString((object) "3401");
            string txt_3402 = Convert.ToString((object) "3402");
            string txt_3403 = Convert.ToString((object) "3403");
            string txt_131 = Convert.ToString((object) "131");
            string txt_137 = Convert.ToString((object) "137");
            string txt_520 = Convert.ToString((object) "520");
            string txt_530 = Convert.ToString((object) "530");
            string txt_700b = Convert.ToString((object) "700");
            string txt_701b = Convert.ToString((object) "701");
            string txt_01n = Convert.ToString((object) "01");
            string txt_02i = Convert.ToString((object) "02");
            string txt_01o = Convert.ToString((object) "01");
            string txt_02j = Convert.ToString((object) "02");
            string txt_03e = Convert.ToString((object) "03");
            string txt_01p = Convert.ToString((object) "01");
            string txt_02k = Convert.ToString((object) "02");
            string txt_01q = Convert.ToString((object) "01");
            string txt_02l = Convert.ToString((object) "02");
            string txt_03f = Convert.ToString((object) "03");
            string txt_04d = Convert.ToString((object) "04");
            string txt_05 = Convert.ToString((object) "05");
            string txt_01r = Convert.ToString((object) "01");
            string txt_02m = Convert.ToString((object) "02");
            string txt_03g = Convert.ToString((object) "03");
            string txt_04e = Convert.ToString((object) "04");
            string txt_22 = Convert.ToString((object) "22");
            string txt_34c = Convert.ToString((object) "34");
            string txt_75 = Convert.ToString((object) "75");
            string txt_76 = Convert.ToString((object) "76");
            string txt_77 = Convert.ToString((object) "77");
            string txt_78 = Convert.ToString((object) "78");
            string txt_08 = Convert.ToString((object) "08");
            string txt_80 = Convert.ToString((object) "80");
            string txt_01s = Convert.ToString((object) "01");
            string txt_02n = Convert.ToString((object) "02");
            int var_ZeroCOIIconIndex = AsHelper.ToInt((object) 3);
            int var_ageAipPolicyYearCorridor = AsHelper.ToInt((object) 1);
            int var_fundValuesPolicyYearCorridor = AsHelper.ToInt((object) 2);
            #endregion

            #region *** START: Initialization for illustration engine *** 

            // The beginning-of-year initialisation runs first, and every later read in this method
            // comes from the collection it returns.
            ScenarioDataCollection = Function_ULIllustrationInitBOYRunningValues.Execute(illusCtx, ScenarioDataCollection);
            #endregion

            #region *** START: Remove RPU *** 

            var RPUTransferKey_t = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTransferKey"));
            // Only a positive transfer moves money. For example, a fund value of 20000 with a
            // transfer of 1500 leaves 18500 and adds 1500 to the service account, so their
            // combined total is unchanged.
            if(RPUTransferKey_t > num_0)
            {
                var FundValueKey_t = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                FundValueKey_t -= RPUTransferKey_t;
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", FundValueKey_t);
                var ServiceAccountKey_t = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
                ServiceAccountKey_t += RPUTransferKey_t;
                AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", ServiceAccountKey_t);
            }
            #endregion

            #region *** START: Increment policy year *** 

            // The incremented year is kept in a local and reused for the policy fee checks at the
            // end of this method.
            var PolicyYearKey_t = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyYearKey"));
            PolicyYearKey_t++;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyYearKey", PolicyYearKey_t);
            #endregion

            #region *** START: Loop through segments and update year *** 

            var IllustrationYearKey_t = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            var IllustrationMonthKey_t = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            // The RPU flag is read once before the loop, so every segment in this pass is treated
            // the same way.
            var RPUTriggeredFlagKey_t = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTriggeredFlagKey"));
            var SegmentsDataCollectionKey_t = ((Dictionary<string, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey"));
            var InputArraysCollectionKey_t = ((Dictionary<string, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey"));
            var BaseSegmentsGUIDArrayKey_t = new List<string>() {};
            BaseSegmentsGUIDArrayKey_t.AddRange(Enumerable.Repeat<string>((string) Convert.ToString(""), AsHelper.ToInt(num_0_000)));    
            BaseSegmentsGUIDArrayKey_t = ((List<string>) AsHelper.ItemAtIndex(SegmentsDataCollectionKey_t, "BaseSegmentsGUIDArrayKey"));
            var CovOptionsSegmentsGUIDArrayKey_t = new List<string>() {};
            CovOptionsSegmentsGUIDArrayKey_t.AddRange(Enumerable.Repeat<string>((string) Convert.ToString(""), AsHelper.ToInt(num_0_000)));    
            CovOptionsSegmentsGUIDArrayKey_t = ((List<string>) AsHelper.ItemAtIndex(SegmentsDataCollectionKey_t, "CovOptionsSegmentsGUIDArrayKey"));
            // The base list is copied before the coverage-option GUIDs are appended, so the stored
            // base array is not extended. Base segments are therefore processed before
            // coverage-option segments.
            var segmentGuids_t = new List<string>(BaseSegmentsGUIDArrayKey_t);
            AsHelper.AppendTo(ref segmentGuids_t, CovOptionsSegmentsGUIDArrayKey_t);
            var count_segmentGuids_t = segmentGuids_t.Count;
            // The loop passes positions 1 through Count inclusive to ItemAtIndex, and an empty
            // combined list runs no iterations.
            for(var ndx_1 = 1; ndx_1 <= count_segmentGuids_t; ndx_1++)
            {
                var ndx_2 = ndx_1;
                var segmentGuid_t = Convert.ToString(AsHelper.ItemAtIndex(segmentGuids_t, ndx_2));
                // While RPU has not been triggered, each segment may switch COI type and change
                // status. Once it has been triggered, only the segment year is advanced.
                if(RPUTriggeredFlagKey_t == bin_FALSE)
                {
                    // Product codes are stored per segment under a key made of this prefix and the
                    // segment GUID.
                    var ProductCodeKeyProxy_t = "SegmentProductCode_" + segmentGuid_t;
                    var SegmentProductCode_t = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollectionKey_t, ProductCodeKeyProxy_t));
                    // Only segments whose product code is exactly "04" go through the COI type
                    // switch, and that switch runs before the status change.
                    if(SegmentProductCode_t == txt_04)
                    {
                        //call doTriggerChangeOnCOIType
                            SegmentsDataCollectionKey_t = Function_ULIllustrationTriggerCOITypeSwitch.Execute(illusCtx, segmentGuid_t, SegmentsDataCollectionKey_t, InputArraysCollectionKey_t, IllustrationMonthKey_t);
                    }
                    //call doTriggerSegmentStatusChange
                        SegmentsDataCollectionKey_t = Function_ULIllustrationTriggerSegmentStatusChange.Execute(illusCtx, segmentGuid_t, SegmentsDataCollectionKey_t, IllustrationMonthKey_t);
                }
                //call doP_UpdateSegmentYear
                    SegmentsDataCollectionKey_t = Function_ULIllustrationUpdateSegmentYear.Execute(illusCtx, segmentGuid_t, SegmentsDataCollectionKey_t);
            }
            // The segments collection is written back before the guaranteed cash value, NPR layer
            // and NPR blended rate steps run. Those steps take the scenario collection and run in
            // that order, each using the previous step's result.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollectionKey_t);
            #endregion

            #region *** START: Calculate guaranteed cash value and PR layers *** 

            //call doCalcGuaranteedCashValue
                ScenarioDataCollection = Function_ULIllustrationCalcGuaranteedCashValue.Execute(illusCtx, ScenarioDataCollection);
            //call doUpdateNPRLayers
                ScenarioDataCollection = Function_ULIllustrationUpdateNPRLayers.Execute(illusCtx, ScenarioDataCollection);
            //call doUpdateNPRBlendedRates
                ScenarioDataCollection = Function_ULIllustrationUpdateNPRBlendedRates.Execute(illusCtx, ScenarioDataCollection);
            #endregion

            #region *** START: Get durations for price calculation rules *** 

            // The ETP collection is worked on as a separate dictionary and stored back only after
            // all three ETP steps have finished.
            var ETPsDataCollectionKey_t = ((Dictionary<string, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey"));
            //call doETPGetDurations
                ETPsDataCollectionKey_t = Function_ULIllustrationGetETPDurations.Execute(illusCtx, ETPsDataCollectionKey_t);
            #endregion

            #region *** START: Calculate premium related rates from ACME_SUL price calculation rules *** 

            // The product rules map is read here for the ETP rate lookup and is reused below for
            // the policy fee rules.
            var ULProductCalculationRulesMapKey_t = ((Dictionary<string, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey"));
            var ETPRatesCollectionKey_t = ((Dictionary<string, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPRatesCollectionKey"));
            var JuvBaseETPRatesCollectionKey_t = ((Dictionary<string, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "JuvBaseETPRatesCollectionKey"));
            // Rates are fetched from the rules map and the three rate collections after the
            // durations step, then blended, and each step takes the dictionary the previous one
            // returned.
            var JuvTermETPRatesCollectionKey_t = ((Dictionary<string, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "JuvTermETPRatesCollectionKey"));
            //call doETPRatesGetRates
                ETPsDataCollectionKey_t = Function_ULIllustrationGetETPRates.Execute(illusCtx, ULProductCalculationRulesMapKey_t, ETPsDataCollectionKey_t, ETPRatesCollectionKey_t, JuvBaseETPRatesCollectionKey_t, JuvTermETPRatesCollectionKey_t);
            //call doETPGetBlendedRates
                ETPsDataCollectionKey_t = Function_ULIllustrationGetETPBlendedRates.Execute(illusCtx, ETPsDataCollectionKey_t);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ETPsDataCollectionKey", ETPsDataCollectionKey_t);
            #endregion

            #region *** START: Get policy fee *** 

            // The paid-up duration controls the single year in which the policy fee is cleared.
            var PolicyFeePaidUpDurationFromMap_t = AsHelper.ToInt(AsHelper.ItemAtIndex(ULProductCalculationRulesMapKey_t, "PolicyFeePaidUpDurationFromMap"));
            // In policy year 1 the modal fee is the annual fee times the modal factor, rounded to
            // 2 decimals. For example, 60 × 0.0875 = 5.25. The total fee is the unscaled amount.
            if(PolicyYearKey_t == var_ageAipPolicyYearCorridor)
            {
                var PolicyFeeKey_t = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyFeeKey"));
                var ModalFactorFromMap_t = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMapKey_t, "ModalFactorFromMap"));
                var ModalPolicyFeeKey_t = AsHelper.ToDouble(AsHelper.Round(PolicyFeeKey_t * ModalFactorFromMap_t, 2));
                AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPolicyFeeKey", ModalPolicyFeeKey_t);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalPolicyFeeKey", PolicyFeeKey_t);
            }
            // The fees are cleared only in the year exactly one past the paid-up duration, so a
            // duration of 20 clears them in year 21. With a duration of 0 both checks match year
            // 1, and this later block wins. In all other years the stored fee values are left
            // unchanged.
            if(PolicyYearKey_t == PolicyFeePaidUpDurationFromMap_t + 1)
            {
                AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPolicyFeeKey", num_0);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalPolicyFeeKey", num_0);
            }
            #endregion


            #region AX_DO_NOT_REMOVE_IE_GENERATED

            // The returned collection holds every write and every collection replaced by the steps
            // above.
            return ScenarioDataCollection;

            #endregion

            #region *** END: ABC result ***
            #endregion
        }
    }
}
