/*
 * Builds the input data for a universal life illustration by filling a shared dictionary with
 * policy fields, request dates, stop options, month-by-month and year-by-year duration arrays, a
 * premium tax rate, surrender charge rates and a reduced-paid-up election trigger. Values come
 * from three places: the policy through IPolicyTool, the request object through reflection-style
 * property reads, and rate tables through IRateCache. Several later values depend on earlier keys,
 * so the order of writes matters. The same dictionary is then passed through a fixed chain of
 * other illustration functions. Each link in that chain returns the collection used by the next
 * one, and the final result is returned to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Static and stateless apart from the shared helper, so every call works only on the
    /// dictionary it is given.
    /// </summary>
    public static class Function_ULIllustrationGetInputData
    {

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and then shared by
        /// all calls. The other services are resolved again at each use.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Fills IllustrationInputDataCollection in place and also returns it, because callee steps
        /// may return a different dictionary that has to replace the caller's reference.
        /// IllustrationRequestObject must expose StartDate, EndDate, StopOption and
        /// StopOptionYears.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,
            Dictionary<string, object> IllustrationInputDataCollection,
            object IllustrationRequestObject)
        {
            int ll_ConstantOne = AsHelper.ToInt((object) 1);
            double ll_ConstantZeroDouble = AsHelper.ToDouble((object) 0);
            int ll_ConstantZeroInt = AsHelper.ToInt((object) 0);
            bool ll_SetIllustStatusBooleanTrue = AsHelper.ToBool((object) true);
            // Flag values are compared as two-character strings, so "1" would not match "01".
            string ll_ApplySurrenderChargedYes = Convert.ToString("01");
            string ll_ApplySurrenderChargedNo = Convert.ToString("00");
            int ll_DebugModeTrue = AsHelper.ToInt((object) 1);
            string ll_SetIllustStatusAgeOption = Convert.ToString("01");
            string ll_SetIllustStatusDurationOption = Convert.ToString("03");
            string ll_Any = Convert.ToString("12");

            string ll_ProductShortName =
                Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));

            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "ProductShortNameKey", (object) ll_ProductShortName);
            // StartDate is read twice, into the effective date and the illustration start date, so
            // both keys hold the same value.
            DateTime? ll_EffDate = AsHelper.ConvertToDateTime((object)AsHelper.GetProperty(IllustrationRequestObject, "StartDate"));
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationEffectiveDateKey", (object)ll_EffDate);
            DateTime? ll_IllusStartDate = AsHelper.ConvertToDateTime((object)AsHelper.GetProperty(IllustrationRequestObject, "StartDate"));
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationStartDateKey", (object)ll_IllusStartDate);
            DateTime? ll_IllusEndDate = AsHelper.ConvertToDateTime((object)AsHelper.GetProperty(IllustrationRequestObject, "EndDate"));
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationEndDateKey", (object)ll_IllusEndDate);
            // Runs after the dates are stored and before EffIssueAgeKey is read. That key is not
            // written in this method, so it has to arrive with the incoming collection or be added
            // by this joint-data step.
            IllustrationInputDataCollection = Function_ULIllustrationCalcJointData.Execute(illusCtx, IllustrationInputDataCollection);
            string ll_StopOption = Convert.ToString((object)AsHelper.GetProperty(IllustrationRequestObject, "StopOption"));
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationStopOptionKey", (object)ll_StopOption);
            int ll_StopAge = AsHelper.ToInt((object)AsHelper.GetProperty(IllustrationRequestObject, "StopOptionYears"));
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationStopAgeYearsKey", (object)ll_StopAge);
            int ll_EffIssueAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "EffIssueAgeKey"));
            // The product calculation rules map is stored in the collection and is also used
            // locally, for the maturity age and the surrender charge flag.
            Dictionary<string, object> ll_MapCalc = Function_ULIllustrationGetProductCalculationRules.Execute(illusCtx, ll_ProductShortName);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey", (object)ll_MapCalc);
            int ll_MaxAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ll_MapCalc, "MaturityAgeFromMap"));
            // Example: a maturity age of 100 with an effective issue age of 35 gives 65 years,
            // which becomes 780 months further down.
            int ll_YearsToIllustrate = ll_MaxAge - ll_EffIssueAge;
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "YearsToIllustrateKey", (object)ll_YearsToIllustrate);
            // Stays 0 when the stop option is neither the age code nor the duration code.
            int ll_YearsLoopDuration = 0;
            // Under the age option, the requested StopOptionYears value is used as the loop length
            // as it stands.
            if (ll_StopOption == ll_SetIllustStatusAgeOption)
            {
                ll_YearsLoopDuration = ll_StopAge;
            }
            if (ll_StopOption == ll_SetIllustStatusDurationOption)
            {
                ll_YearsLoopDuration = ll_YearsToIllustrate;
            }
            // When the policy's DebugMode equals 1, the loop length is capped by KillYear and the
            // stop month comes from KillMonth. Otherwise the stop month is 12.
            int ll_DMode = AsHelper.ToInt((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "DebugMode"));
            int ll_StopMonth = AsHelper.ToInt(12);

            if (ll_DMode == ll_DebugModeTrue)
            {
                int ll_KillYear = AsHelper.ToInt((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "KillYear"));
                ll_YearsLoopDuration = AsHelper.MinOf(ll_YearsLoopDuration, ll_KillYear);
                ll_StopMonth = AsHelper.ToInt((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "KillMonth"));
            }
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationYearsLoopDurationKey", (object)ll_YearsLoopDuration);

            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "StopMonthKey", (object)ll_StopMonth);
            int ll_MonthsToIllustrate = ll_YearsToIllustrate * 12;
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "MonthsToIllustrateKey", (object)ll_MonthsToIllustrate);

            int ll_IllusStartMth = AsHelper.MonthOf(ll_IllusStartDate);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustrationStartCalendarMonthKey",
                (object)ll_IllusStartMth);

            #region Duration Arrays Initialization
            // Each monthly list is pre-filled with zeros so it can be written by index in the loop
            // below, and a year-based list gets one slot per illustrated year.
            List<int?> ll_MonthDurationArray = new List<int?>(AsHelper.ToInt(ll_MonthsToIllustrate));  // holds month duration i.e 1,2,3....
            ll_MonthDurationArray.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(ll_MonthsToIllustrate)));

            List<int?> ll_PolicyDurationByYear = new List<int?>(AsHelper.ToInt(ll_MonthsToIllustrate));     // Holds year duration i.e. 1,1,1,2,2,2,3,3,3......
            ll_PolicyDurationByYear.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(ll_MonthsToIllustrate)));

            List<int?> ll_CalendarMonthArray = new List<int?>(AsHelper.ToInt(ll_MonthsToIllustrate));
            ll_CalendarMonthArray.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(ll_MonthsToIllustrate)));

            List<int?> ll_YearDurationArray = new List<int?>(AsHelper.ToInt(ll_YearsToIllustrate));
            ll_YearDurationArray.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(ll_YearsToIllustrate)));

            List<int?> ll_AttainedAgeArray = new List<int?>(AsHelper.ToInt(ll_YearsToIllustrate));
            ll_AttainedAgeArray.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(ll_YearsToIllustrate)));
            #endregion Duration Arrays Initialization

            int ll_PolicyYear = ll_ConstantOne;
            int ll_PolicyYearIndex = ll_ConstantZeroInt;
            // The calendar month of the start date drives both the January year boundary and the
            // issue-month anniversary test.
            int ll_IssueMonth = AsHelper.MonthOf(ll_IllusStartDate);
            int ll_CalendarMonth = ll_IssueMonth;

            // Walks the months from the start date. The policy year advances whenever the calendar
            // rolls into January after the first month. Example, starting in October: indexes 0 to
            // 2 are months 10 to 12 of year 1; index 3 is January, so the year becomes 2 and the
            // yearly index becomes 1. At index 12 the calendar reaches October again, which writes
            // 2 into the yearly slot 1.
            for (int ll_MonthIndex = 0; ll_MonthIndex < ll_MonthsToIllustrate; ll_MonthIndex++)
            {
                if (ll_CalendarMonth == ll_ConstantOne && ll_MonthIndex > ll_ConstantZeroInt)
                {
                    ll_PolicyYearIndex = ll_PolicyYear;
                    ll_PolicyYear++;
                }
                ll_MonthDurationArray[ll_MonthIndex] = new int?(ll_MonthIndex + 1);
                ll_PolicyDurationByYear[ll_MonthIndex] = new int?(ll_PolicyYear);
                ll_CalendarMonthArray[ll_MonthIndex] = new int?(ll_CalendarMonth);
                // The yearly duration is recorded only in the issue calendar month, so it stays 0
                // if that month never comes round again for a slot.
                if (ll_CalendarMonth == ll_IssueMonth)
                {
                    ll_YearDurationArray[ll_PolicyYearIndex] = new int?(ll_PolicyYear);
                }
                // Wraps December back to January instead of counting past 12.
                ll_CalendarMonth = ll_CalendarMonth == 12 ? 1 : ll_CalendarMonth + 1;
            }
            #region Resize AttainedAgeYearlyArrayLength
            // Makes the attained-age list the same length as the yearly duration list, so the
            // indexed read below stays in range.
            AsHelper.Resize(ref ll_AttainedAgeArray,
                AsHelper.GetMinLength(new IList[] { ll_YearDurationArray }));
            #endregion Resize AttainedAgeYearlyArrayLength
            for (var i = 0; i < ll_AttainedAgeArray.Count; i++)
            {
                // Attained age is the effective issue age plus the yearly duration, for example 35
                // + 1 = 36 for the first slot. Value assumes every slot in the yearly list is
                // non-null, which the zero pre-fill ensures.
                ll_AttainedAgeArray[i] = new int?(ll_EffIssueAge + ll_YearDurationArray[i].Value);
            }
            #region Assign Arrays to IllustrationElementDictionary
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "AttainedAgeYearlyArrayKey", (object)ll_AttainedAgeArray);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "CalendarMonthArrayKey", (object)ll_CalendarMonthArray);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "MonthDurationArrayKey", (object)ll_MonthDurationArray);

            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "YearDurationMonthlyArrayKey", (object)ll_PolicyDurationByYear);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "YearDurationYearlyArrayKey", (object)ll_YearDurationArray);
            #endregion Assign Arrays to IllustrationElementDictionary
            double ll_SinglePolicyFee = AsHelper.ToDouble((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyFee"));
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PolicyFeeKey", (object)ll_SinglePolicyFee);
            // The rate table name is built from the product short name, and the lookup is keyed by
            // the policy's issue state code under the Province criterion.
            string ll_RateStr_PremiumTaxRateKey = ll_ProductShortName + "_PremiumTaxRate";
            string ll_RateKey = Convert.ToString((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "IssueStateCode"));
            double ll_PremiumTaxRateKey;
            // ll_EffDate.Value throws InvalidOperationException if StartDate did not convert to a
            // date. The same date is passed twice, as both ends of the request's date range.
            using (var request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(ll_RateStr_PremiumTaxRateKey, ll_EffDate.Value, ll_EffDate.Value))
            {
                request.RateCriteria.SetCriteriaFromMapping("Dummy", ll_ConstantZeroInt);
                request.RateCriteria.SetCriteriaFromMapping("Province", ll_RateKey);
                ll_PremiumTaxRateKey = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(request);
            }
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PremiumTaxRateKey", (object)ll_PremiumTaxRateKey);

            // The rules map decides whether surrender charges apply. A SurrenderChargesFlag of 0
            // on the policy overrides the map to "00".
            string ll_ApplySurrenderChargedFromMap = Convert.ToString((object)AsHelper.ItemAtIndex(ll_MapCalc, "ApplySurrenderChargesFromMap"));
            ll_MaxAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ll_MapCalc, "MaturityAgeFromMap"));
            // Defaults to one zero rate per year up to the maturity age, and this default is what
            // gets stored when charges do not apply.
            List<double?> ll_SurrenderChargeRateArray = new List<double?>(AsHelper.ToInt(ll_MaxAge));
            ll_SurrenderChargeRateArray.AddRange(Enumerable.Repeat(new double?(ll_ConstantZeroDouble), AsHelper.ToInt(ll_MaxAge)));
            int ll_ApplySurrParam = AsHelper.ToInt((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "SurrenderChargesFlag"));
            if (ll_ApplySurrParam == ll_ConstantZeroInt)
            {
                ll_ApplySurrenderChargedFromMap = ll_ApplySurrenderChargedNo;
            }
            if (ll_ApplySurrenderChargedFromMap == ll_ApplySurrenderChargedYes)
            {
                string ll_TableStr_NSP = Convert.ToString("SELDEVEX_UL_SURR_CHARGES");
                // When charges apply, the zero list is replaced with the table's rates for indexes
                // 1 through the maturity age, read at the effective date.
                using (var request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(ll_TableStr_NSP, ll_EffDate.Value, ll_EffDate.Value))
                {
                    ll_SurrenderChargeRateArray =
                        NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(request, ll_ConstantOne, ll_MaxAge);
                }
            }
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SurrenderChargesRateArrayKey", (object)ll_SurrenderChargeRateArray);
            // The RPU change date is passed as both the start and the end of the trigger window.
            // The trigger list is zero-filled and then updated through the ref parameter.
            DateTime? ll_RPUElectionDate = AsHelper.ConvertToDateTime((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "RPUChangeDate"));
            List<int?> ll_RPUElectionTriggerArray = new List<int?>(AsHelper.ToInt(ll_MonthsToIllustrate));
            ll_RPUElectionTriggerArray.AddRange(Enumerable.Repeat(new int?(ll_ConstantZeroInt), AsHelper.ToInt(ll_MonthsToIllustrate)));
            string ll_TempString = Function_CreateTriggerArray.Execute(illusCtx, ll_RPUElectionDate, ll_RPUElectionDate, ll_IllusStartDate,
                ll_Any, ll_MonthsToIllustrate, ll_Any, ref ll_RPUElectionTriggerArray);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "RPUElectionTriggerArrayKey", (object)ll_RPUElectionTriggerArray);
            // Adds 1 to the duration between the start date and the RPU change date, so an
            // election inside the first year gives 1.
            int ll_YearsUntilRPUElection = AsHelper.DurationOf(ll_IllusStartDate, ll_RPUElectionDate) + 1;
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "YearsUntilRPUElectionKey", (object)ll_YearsUntilRPUElection);
            // Marks the policy for illustration before the remaining steps run.
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustratePolicyKey", (object)ll_SetIllustStatusBooleanTrue);
            // The chain below runs in this order, and each step receives the collection returned
            // by the one before it.
            IllustrationInputDataCollection = Function_ULIllustrationGetIllusTxnData.Execute(illusCtx, IllustrationInputDataCollection);
            IllustrationInputDataCollection = Function_ULIllustrationGetSegmentsData.Execute(illusCtx, IllustrationInputDataCollection);
            IllustrationInputDataCollection = Function_ULIllustrationCalcCOIOverride.Execute(illusCtx, IllustrationInputDataCollection);
            IllustrationInputDataCollection = Function_ULIllustrationGetNPRData.Execute(illusCtx, IllustrationInputDataCollection);
            IllustrationInputDataCollection = Function_ULIllustrationCalcNSPFactors.Execute(illusCtx, IllustrationInputDataCollection);
            IllustrationInputDataCollection = Function_ULIllustrationCalcIssueNPRRates.Execute(illusCtx, IllustrationInputDataCollection);
            // Re-read from the collection so that the COI type switch check uses whatever value
            // the preceding steps left under the key.
            ll_ProductShortName = Convert.ToString((object)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ProductShortNameKey"));
            // The COI type switch data is added only for this one product name. The layer and rate
            // steps that follow run for every product.
            if (ll_ProductShortName == "SELDEVEX_SUL")
            {
                IllustrationInputDataCollection = Function_ULIllustrationCalcCOITypeSwitchData.Execute(illusCtx, IllustrationInputDataCollection);
            }
            IllustrationInputDataCollection = Function_ULIllustrationETPLayers.Execute(illusCtx, IllustrationInputDataCollection);
            IllustrationInputDataCollection = Function_ULIllustrationETPRates.Execute(illusCtx, IllustrationInputDataCollection);
            return IllustrationInputDataCollection;
        }
    }
}
