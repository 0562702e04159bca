/*
 * Builds the input data for a universal life illustration in one dictionary, which every later
 * step reads from and writes to by string key. Execute takes dates and the stop option from the
 * request object, reads policy fields through IPolicyTool, and takes maturity age from the product
 * rules map. From these it derives the loop length, monthly and yearly duration arrays, attained
 * ages, the premium tax rate, surrender charge rates and the RPU trigger array. It then passes the
 * dictionary through a fixed chain of other Execute steps, and each step's result is the
 * dictionary the next step gets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationGetInputData
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call. All conversions, property reads and dictionary writes below go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();


        /// <summary>
        /// Returns the collection it was given, as replaced by each preparation step in turn.
        /// Callers should use the returned collection rather than the one they passed in. The
        /// request object is read by property name, so it must expose StartDate, EndDate,
        /// StopOption and StopOptionYears.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection, object IllustrationRequestObject)
        {
            /* ##################################### CONSTANT & VARIABLE DECLARATIONS ##################################### */
            var Broker_NegativeRateInfinity = AsHelper.ToDouble(999999999999);
            // Value 1 plays two roles below: it is the first year duration and it is the calendar
            // month (January) that starts a new year duration.
            var Calc_True = AsHelper.ToInt(1);
            var Calc_DataValue_1 = AsHelper.ToDouble(1);
            var Calc_DataValue_0 = AsHelper.ToDouble(0);
            var Calc_IntegerData_Zero = AsHelper.ToInt(0);
            var Calc_NegativeOneIntegerData = AsHelper.ToInt(-1);
            var Calc_NoStopOption = AsHelper.ToDouble(-1);
            var Calc_VestingFee_YesString = Convert.ToString("CHECKED");
            var Calc_VestingFee_NoString = Convert.ToString("UNCHECKED");
            var Calc_IllustratePolicyTrue = AsHelper.ToBool(true);
            var Calc_IllustratePolicyFalse = AsHelper.ToBool(false);
            // The surrender charge step reuses these two codes: "01" loads rates from the table,
            // and any other value, including the "00" forced by a zero SurrenderChargesFlag, keeps
            // the zero-filled array.
            var Calc_TargetPremiumSolveForSpec_YesString = Convert.ToString("01");
            var Calc_TargetPremiumSolveForSpec_NoString = Convert.ToString("00");
            var Calc_DebugMode_True = AsHelper.ToInt(1);
            var Calc_DebugMode_False = AsHelper.ToInt(0);
            var Calc_NA_String = Convert.ToString("NA");
            var Calc_PiValue = AsHelper.ToDouble(3.141592);
            var Calc_ApplyMandEProvisions_NoValue = AsHelper.ToInt(2);
            var Edit_ProductCode_Element_SPUL_String = Convert.ToString("01");
            var Edit_ProductCode_Element_SUL_String = Convert.ToString("02");
            var Edit_Retirement_Element_SPUL_String = Convert.ToString("01");
            var Edit_Retirement_Element_SUL_String = Convert.ToString("02");
            // This code and "03" below are the only values the request's StopOption is compared
            // with.
            var Edit_SurvivorProtection_Element_SPUL_String = Convert.ToString("01");
            var Edit_SurvivorProtection_No_Survivor_SPUL_String = Convert.ToString("03");
            var Edit_LifeCoverageOption_Element_Typical_SPUL_String = Convert.ToString("01");
            // Passed twice to Function_CreateTriggerArray when the RPU election trigger array is
            // built.
            var Edit_LifeCoverageOption_Element_MostCurrent_SPUL_String = Convert.ToString("12");
            var Edit_T10_SPUL_String = Convert.ToString("T10");
            var Edit_T10RPB_SPUL_String = Convert.ToString("T10RPB");
            var Edit_T15_SPUL_String = Convert.ToString("T15");
            var Edit_T20_SPUL_String = Convert.ToString("T20");
            var Edit_T30_SPUL_String = Convert.ToString("T30");
            var Edit_PlanVariation_Element_Decrease_SPUL_String = Convert.ToString("01");
            var Edit_PlanVariation_Element_Increase_SPUL_String = Convert.ToString("02");
            var Edit_PlanVariation_Element_Illustrate_Rider_SPUL_String = Convert.ToString("03");
            var Edit_SPUL_CoverageType_Typical_String = Convert.ToString("01");
            var Edit_SPUL_CoverageType_Minimum_String = Convert.ToString("03");
            var Edit_WithOut_Age100_Rider_String = Convert.ToString("02");
            var Edit_With_Age100_Rider_String = Convert.ToString("04");
            var Edit_Benefit_BAO_1_String = Convert.ToString("37");
            var Edit_ProductCode_Element_UL_String = Convert.ToString("01");
            var Edit_ProductCode_Element_VUL_String = Convert.ToString("35");
            var Edit_BillingFreq_DataValue_PrestructuredBilling_0_String = Convert.ToString("20");
            var Edit_BillingFreq_DataValue_PrestructuredBilling_1_String = Convert.ToString("07");
            var Edit_BillingFreq_DataValue_PrestructuredBilling_0_IntegerValue = Convert.ToString("00");
            var Edit_PaymentMode_Element_Till65_String = Convert.ToString("01");
            var Edit_PaymentMode_Element_Life_String = Convert.ToString("02");
            var Edit_PaymentMode_Element_SinglePay_String = Convert.ToString("00");
            var Edit_PaymentDuration_Element_10_String = Convert.ToString("11");
            var Edit_PaymentDuration_Element_20_String = Convert.ToString("10");
            var Edit_PaymentDuration_Element_Age79_String = Convert.ToString("79");
            var Edit_DeathBenefitOption_Element_Typical_String = Convert.ToString("01");
            var Edit_DeathBenefitOption_None_String = Convert.ToString("04");
            var Edit_DeathBenefitOption_CVGPremiumOnly_String = Convert.ToString("71");
            var Edit_VestingFeeOption_Element_Typical_String = Convert.ToString("34");
            var Edit_RiderCode_Element_LTC_String = Convert.ToString("01");
            var Edit_RiderCode_Element_MinBNF_String = Convert.ToString("02");
            var Edit_RiderCode_Element_ChildTerm_String = Convert.ToString("03");
            var Edit_RiderCode_Element_TermInsurance_String = Convert.ToString("04");
            var Edit_RiderCode_Element_Blank_String = Convert.ToString("00");
            var Edit_CurrentOrGuaranteed_GuaranteedValue_String = Convert.ToString("01");
            var Edit_CurrentOrGuaranteed_Element_Current_String = Convert.ToString("02");
            var Edit_GuaranteedCOITypesToIllustrate_OnlyGuaranteedCOI_String = Convert.ToString("34");
            var Edit_GuaranteedCOITypesToIllustrate_CSO2001_String = Convert.ToString("300");
            var Edit_GuaranteedCOITypesToIllustrate_CSO2017_String = Convert.ToString("341");
            var Edit_GuaranteedCOITypesToIllustrate_1980CSOMIXEDFEMALE_String = Convert.ToString("301");
            var Edit_GuaranteedCOITypesToIllustrate_1980CSO_String = Convert.ToString("340");
            var Edit_GuaranteedCOITypesToIllustrate_CSO9HALF_String = Convert.ToString("701");
            var Edit_GuaranteedCOITypesToIllustrate_CSO9_String = Convert.ToString("700");
            var Edit_GuaranteedCOITypesToIllustrate_1980CSOMixedFemaleOnly_String = Convert.ToString("3401");
            var Edit_GuaranteedCOITypesToIllustrate_1980CSOMaleOnly_String = Convert.ToString("3402");
            var Edit_GuaranteedCOITypesToIllustrate_1980CSOFemaleOnly_String = Convert.ToString("3403");
            var Edit_CurrentCOITypesToIllustrate_Element_CurrentNonSmokerAgeBased_String = Convert.ToString("131");
            var Edit_CurrentCOITypesToIllustrate_Element_2017_String = Convert.ToString("137");
            var Edit_CurrentCOITypesToIllustrate_Element_CurrentSmokerAgeBased_String = Convert.ToString("520");
            var Edit_CurrentCOITypesToIllustrate_Element_2002_String = Convert.ToString("530");
            var Edit_CurrentCOITypesToIllustrate_Element_CurrentCOI9Half_String = Convert.ToString("700");
            var Edit_CurrentCOITypesToIllustrate_Element_Current_CSO9_String = Convert.ToString("701");
            var Edit_COIHighLow_Element_Low_String = Convert.ToString("01");
            var Edit_COIHighLow_Element_High_String = Convert.ToString("02");
            var Edit_COIHighLow_Element_Low_String1 = Convert.ToString("01");
            var Edit_COIHighLow_Element_Mid_String = Convert.ToString("02");
            var Edit_COIHighLow_Element_High_String1 = Convert.ToString("03");
            var Edit_ExcessInterestSwitch_Element_Low_String = Convert.ToString("01");
            var Edit_ExcessInterestSwitch_Element_High_String = Convert.ToString("02");
            var Edit_ExcessInterestSwitch_Element_Low_String1 = Convert.ToString("01");
            var Edit_ExcessInterestSwitch_Element_Mid_String = Convert.ToString("02");
            var Edit_ExcessInterestSwitch_Element_High_String1 = Convert.ToString("03");
            var Edit_ExcessInterestSwitch_Element_Maximum_String = Convert.ToString("04");
            var Edit_ExcessInterestSwitch_Element_Low_String2 = Convert.ToString("01");
            var Edit_ExcessInterestSwitch_Element_Mid_String1 = Convert.ToString("02");
            var Edit_ExcessInterestSwitch_Element_High_String2 = Convert.ToString("03");
            var Edit_ExcessInterestSwitch_Element_Maximum_String1 = Convert.ToString("04");
            var Edit_ExcessInterestSwitch_Element_Illustrated_String = Convert.ToString("05");
            var Edit_ExcessInterestSwitch_Element_Low_String3 = Convert.ToString("01");
            var Edit_ExcessInterestSwitch_Element_Mid_String2 = Convert.ToString("02");
            var Edit_ExcessInterestSwitch_Element_High_String3 = Convert.ToString("03");
            var Edit_ExcessInterestSwitch_Element_Maximum_String2 = Convert.ToString("04");
            var Edit_ExcessInterestSwitch_Element_Current_String = Convert.ToString("22");
            var Edit_ExcessInterestSwitch_Element_PaymentsMade_String = Convert.ToString("34");
            var Edit_ExcessInterestSwitch_Element_IllustratedRate_String = Convert.ToString("75");
            var Edit_ExcessInterestSwitch_Element_8Pers_String = Convert.ToString("76");
            var Edit_ExcessInterestSwitch_Element_Low_String4 = Convert.ToString("77");
            var Edit_ExcessInterestSwitch_Element_Mid_String3 = Convert.ToString("78");
            var Edit_ExcessInterestSwitch_Element_High_String4 = Convert.ToString("08");
            var Edit_ExcessInterestSwitch_Element_8Percent_String = Convert.ToString("80");
            var Edit_CashValueSwitch_Element_Low_String = Convert.ToString("01");
            var Edit_CashValueSwitch_Element_High_String = Convert.ToString("02");
            var Slot_No_3 = AsHelper.ToInt(3);
            // One minus this value gives the start index 0 of the month loop, so the loop covers
            // every month slot.
            var Slot_No_1_ForLoop = AsHelper.ToInt(1);
            var Slot_No_2 = AsHelper.ToInt(2);
            /* #################################### BEGIN OF DATACOLLECTIONS ################################################# */

            /* ########################### END OF DATACOLLECTIONS ########################### */

            /* ########################## BEGIN OF CALC ####################################### */
            var PolicyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID")); ;
            // Stored now and read back from the dictionary after the chain of steps, so any step
            // that changes ProductShortNameKey changes which branch runs at the end.
            var ProductShortName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "ProductShortNameKey", ProductShortName);
            // Effective date and start date both come from the request's StartDate, so they hold
            // the same value. The effective date dates the rate lookups, and the start date drives
            // months and durations.
            var IllustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(IllustrationRequestObject, "StartDate"));
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationEffectiveDateKey", IllustrationEffectiveDate);
            var IllustrationStartDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(IllustrationRequestObject, "StartDate"));
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationStartDateKey", IllustrationStartDate);
            var IllustrationEndDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(IllustrationRequestObject, "EndDate"));
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationEndDateKey", IllustrationEndDate);
            // The dictionary returned here replaces the one passed in. It runs before the stop
            // option and EffIssueAgeKey are read, so everything after works on its output.
            IllustrationInputDataCollection = Function_ULIllustrationCalcJointData.Execute(illusCtx, IllustrationInputDataCollection);
            var IllustrationStopOption = Convert.ToString(AsHelper.GetProperty(IllustrationRequestObject, "StopOption"));
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationStopOptionKey", IllustrationStopOption);
            var IllustrationStopAgeYears = AsHelper.ToInt(AsHelper.GetProperty(IllustrationRequestObject, "StopOptionYears"));
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationStopAgeYearsKey", IllustrationStopAgeYears);
            // Issue age is read from the dictionary, not the policy, so it is the value present
            // after the joint data step.
            var EffectiveIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "EffIssueAgeKey"));
            var AgeBasedProductCalcRuleDataMap = Function_ULIllustrationGetProductCalculationRules.Execute(illusCtx, ProductShortName);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey", AgeBasedProductCalcRuleDataMap);
            var MaturityAge = AsHelper.ToInt(AsHelper.ItemAtIndex(AgeBasedProductCalcRuleDataMap, "MaturityAgeFromMap"));
            // Example: a maturity age of 100 and an issue age of 45 give 55 years. Every monthly
            // and yearly array below is sized from this value.
            var YearsToIllustrate = MaturityAge - EffectiveIssueAge;
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "YearsToIllustrateKey", YearsToIllustrate);

            // Stays 0 when the stop option matches neither code, and the debug cap below can only
            // lower it further.
            int IllustrationYearsLoopDuration = 0;
            // The stop option is matched against fixed codes. For "01", the StopOptionYears
            // property becomes the loop length. For "03", the full span to
            // maturity is used. Any other value leaves the loop length at 0.
            if (IllustrationStopOption == Edit_SurvivorProtection_Element_SPUL_String)
            {
                IllustrationYearsLoopDuration = IllustrationStopAgeYears;
            }
            if (IllustrationStopOption == Edit_SurvivorProtection_No_Survivor_SPUL_String)
            {
                IllustrationYearsLoopDuration = YearsToIllustrate;
            }

            var DebugMode = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "DebugMode"));

            var StopMonth = AsHelper.ToInt(12);
            // In debug mode the policy's KillYear caps the loop length (a loop of 55 with KillYear
            // 10 becomes 10), and KillMonth replaces the default stop month of 12.
            if (DebugMode == Calc_DebugMode_True)
            {
                var KillYear = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "KillYear"));
                IllustrationYearsLoopDuration = AsHelper.MinOf(IllustrationYearsLoopDuration, KillYear);
                StopMonth = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "KillMonth"));
            }
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationYearsLoopDurationKey", IllustrationYearsLoopDuration);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "StopMonthKey", StopMonth);

            // Example: 55 years give 660 months, which is the length of each monthly array and the
            // bound of the month loop.
            var MonthsToIllustrate = YearsToIllustrate * 12;
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "MonthsToIllustrateKey", MonthsToIllustrate);
            var IllustrationStartCalendarMonth = AsHelper.MonthOf(IllustrationStartDate);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationStartCalendarMonthKey", IllustrationStartCalendarMonth);


            // A capacity alone leaves Count at 0, and the List indexer throws for slots that don't
            // exist yet. Each list is therefore filled with zeros to full length before the loop
            // assigns by index.
            var MonthDurationArray = new List<int?>(AsHelper.ToInt(MonthsToIllustrate));
            MonthDurationArray.AddRange(Enumerable.Repeat((int?)0, AsHelper.ToInt(MonthsToIllustrate)));
            var YearDurationMonthlyArray = new List<int?>(AsHelper.ToInt(MonthsToIllustrate));
            YearDurationMonthlyArray.AddRange(Enumerable.Repeat((int?)0, AsHelper.ToInt(MonthsToIllustrate)));
            var CalendarMonthArray = new List<int?>(AsHelper.ToInt(MonthsToIllustrate));
            CalendarMonthArray.AddRange(Enumerable.Repeat((int?)0, AsHelper.ToInt(MonthsToIllustrate)));

            var YearDurationYearlyArray = new List<int?>(AsHelper.ToInt(YearsToIllustrate));
            YearDurationYearlyArray.AddRange(Enumerable.Repeat((int?)0, AsHelper.ToInt(YearsToIllustrate)));
            var AttainedAgeYearlyArray = new List<int?>(AsHelper.ToInt(YearsToIllustrate));
            AttainedAgeYearlyArray.AddRange(Enumerable.Repeat((int?)0, AsHelper.ToInt(YearsToIllustrate)));

            // The year duration starts at 1, and its yearly slot index starts at 0.
            int YearDuration = Calc_True;
            int YearDuration_Index = Calc_IntegerData_Zero;

            var TheCalendarMonth = AsHelper.MonthOf(IllustrationStartDate);
            int CalendarMonth = TheCalendarMonth;

            for (int index = Slot_No_1_ForLoop - 1; index < MonthsToIllustrate; index++)
            {
                int LoopIndex = index;

                // A new year duration starts at each January after the first month, not on the
                // anniversary of the start. Example: a start in October gives duration 1 for
                // October to December, and the duration becomes 2 at index 3 (January). A start in
                // January doesn't step at index 0, because of the LoopIndex check.
                if ((CalendarMonth == Calc_True) && (LoopIndex > Calc_IntegerData_Zero))
                {
                    // The old duration becomes the next yearly slot index. Because slot k is first
                    // written at the start month of year k, the writes stay within
                    // YearsToIllustrate slots.
                    YearDuration_Index = YearDuration;
                    YearDuration = YearDuration + 1;
                }

                // Month durations are 1-based: index 0 holds 1 and index 659 holds 660.
                MonthDurationArray[LoopIndex] = LoopIndex + 1;
                // This counts calendar years. With an October start, a one-year run holds 1 for
                // three months and 2 for the nine months from January on.
                YearDurationMonthlyArray[LoopIndex] = YearDuration;
                CalendarMonthArray[LoopIndex] = CalendarMonth;

                // Each yearly slot is written only in the month that matches the start month.
                // Example, October start: index 0 writes slot 0 = 1, and index 12 writes slot 1 =
                // 2. Slot i therefore holds i + 1.
                if (CalendarMonth == TheCalendarMonth)
                {
                    YearDurationYearlyArray[YearDuration_Index] = YearDuration;
                }

                // Wraps December to January. This relies on MonthOf returning a month from 1 to
                // 12.
                CalendarMonth = CalendarMonth == 12 ? 1 : CalendarMonth + 1;
            }
            // The attained age list is resized by AsHelper to a length taken from the yearly
            // duration array. The loop below uses that length.
            AsHelper.Resize(ref AttainedAgeYearlyArray, AsHelper.GetMinLength(YearDurationYearlyArray));
            for (int i = 0; i < AttainedAgeYearlyArray.Count; i++)
            {
                // Attained age is issue age plus the yearly duration. Example: issue age 45 gives
                // 46 in slot 0 and 47 in slot 1.
                AttainedAgeYearlyArray[i] = EffectiveIssueAge + YearDurationYearlyArray[i].Value;
            }

            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "AttainedAgeYearlyArrayKey", AttainedAgeYearlyArray);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "CalendarMonthArrayKey", CalendarMonthArray);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "MonthDurationArrayKey", MonthDurationArray);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "YearDurationMonthlyArrayKey", YearDurationMonthlyArray);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "YearDurationYearlyArrayKey", YearDurationYearlyArray);
            var PolicyFee = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyFee"));

            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PolicyFeeKey", PolicyFee);
            // The table name is the product short name with a suffix: product "X" looks up
            // "X_PremiumTaxRate".
            var PremiumTaxRateCallString = string.Concat(ProductShortName, "_PremiumTaxRate");

            var IssueStateCode = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "IssueStateCode"));
            double PremiumTaxRate;
            // The effective date is used as both dates of the request. The using block disposes
            // the request once the rate has been read.
            using (var request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(PremiumTaxRateCallString, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                // The rate criteria are a fixed Dummy value of 0 and the policy's issue state code
                // under "Province".
                request.RateCriteria.SetCriteriaFromMapping("Dummy", Calc_IntegerData_Zero);
                request.RateCriteria.SetCriteriaFromMapping("Province", IssueStateCode);
                PremiumTaxRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(request);
            }

            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PremiumTaxRateKey", PremiumTaxRate);

            var ApplySurrenderCharges = Convert.ToString(AsHelper.ItemAtIndex(AgeBasedProductCalcRuleDataMap, "ApplySurrenderChargesFromMap"));
            MaturityAge = AsHelper.ToInt(AsHelper.ItemAtIndex(AgeBasedProductCalcRuleDataMap, "MaturityAgeFromMap"));
            // This array has one slot per year of maturity age (100 slots for age 100), not per
            // illustration year. It stays all zeros unless the rate table is loaded below.
            var SurrenderChargesRateArray = new List<double?>(AsHelper.ToInt(MaturityAge));
            SurrenderChargesRateArray.AddRange(Enumerable.Repeat((double?)Calc_DataValue_0, AsHelper.ToInt(MaturityAge)));

            var SurrenderChargesFlag = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "SurrenderChargesFlag"));
            // A zero SurrenderChargesFlag on the policy overrides the product rule, so no rates
            // are loaded.
            if (SurrenderChargesFlag == Calc_IntegerData_Zero)
            {
                ApplySurrenderCharges = Calc_TargetPremiumSolveForSpec_NoString;
            }
            if (ApplySurrenderCharges == Calc_TargetPremiumSolveForSpec_YesString)
            {
                var SurrenderChargesCallString = Convert.ToString("SLF_UL_SURR_CHARGES");
                using (var request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(SurrenderChargesCallString, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                {
                    // Replaces the zero-filled list with the list returned for the fixed table,
                    // requested with 1 and MaturityAge. Its length therefore depends on what the
                    // rate cache returns.
                    SurrenderChargesRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(request, Calc_True, MaturityAge);
                }
            }

            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SurrenderChargesRateArrayKey", SurrenderChargesRateArray);
            var RPUElectionDate = AsHelper.ConvertToDateTime((NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "RPUChangeDate")));
            // A zero-filled monthly list, one slot per illustrated month. It is passed by ref, so
            // Function_CreateTriggerArray can fill it in place or replace it.
            var RPUElectionTriggerArray = new List<int?>(AsHelper.ToInt(MonthsToIllustrate));
            RPUElectionTriggerArray.AddRange(Enumerable.Repeat((int?)Calc_IntegerData_Zero, AsHelper.ToInt(MonthsToIllustrate)));
            // The RPU change date is passed as both dates, with the start date and the month
            // count. What is stored afterwards is the list as the call leaves it.
            var ApplyRPUElectionTriggerCall = Function_CreateTriggerArray.Execute(illusCtx, RPUElectionDate, RPUElectionDate, IllustrationStartDate, Edit_LifeCoverageOption_Element_MostCurrent_SPUL_String, MonthsToIllustrate, Edit_LifeCoverageOption_Element_MostCurrent_SPUL_String, ref RPUElectionTriggerArray);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "RPUElectionTriggerArrayKey", RPUElectionTriggerArray);
            // Adds 1 to the duration between start and election. A duration of 0 gives 1, so an
            // election in the first duration counts as year 1.
            var YearsUntilRPUElection = AsHelper.DurationOf(IllustrationStartDate, RPUElectionDate) + 1;

            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "YearsUntilRPUElectionKey", YearsUntilRPUElection);

            // Set to true before the chain of steps, so each of them sees the policy flagged for
            // illustration.
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustratePolicyKey", Calc_IllustratePolicyTrue);
            // Each step gets the dictionary the step before it returned, so their order sets which
            // keys each one can read.
            IllustrationInputDataCollection = Function_ULIllustrationGetIllusTxnData.Execute(illusCtx, IllustrationInputDataCollection);
            IllustrationInputDataCollection = Function_ULIllustrationGetSegmentsData.Execute(illusCtx, IllustrationInputDataCollection);
            IllustrationInputDataCollection = Function_ULIllustrationCalcCOIOverride.Execute(illusCtx, IllustrationInputDataCollection);
            IllustrationInputDataCollection = Function_ULIllustrationGetNPRData.Execute(illusCtx, IllustrationInputDataCollection);
            IllustrationInputDataCollection = Function_ULIllustrationCalcNSPFactors.Execute(illusCtx, IllustrationInputDataCollection);
            IllustrationInputDataCollection = Function_ULIllustrationCalcIssueNPRRates.Execute(illusCtx, IllustrationInputDataCollection);
            // Read back from the dictionary, not the local, because any step above may have
            // changed it.
            ProductShortName = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ProductShortNameKey"));

            // Only products whose short name is exactly "SLF_SUL" go through the COI type switch
            // step. All others go straight to the ETP steps.
            if (ProductShortName == "SLF_SUL")
                IllustrationInputDataCollection = Function_ULIllustrationCalcCOITypeSwitchData.Execute(illusCtx, IllustrationInputDataCollection);

            // The ETP layer step runs before the ETP rate step, and the dictionary the rate step
            // returns is what Execute returns.
            IllustrationInputDataCollection = Function_ULIllustrationETPLayers.Execute(illusCtx, IllustrationInputDataCollection);
            IllustrationInputDataCollection = Function_ULIllustrationETPRates.Execute(illusCtx, IllustrationInputDataCollection);


            /* ########################## END OF CALC ####################################### */
            return IllustrationInputDataCollection;

        }
    }
}
