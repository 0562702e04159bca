/*
 * Runs one universal life illustration scenario month by month and returns the output collection
 * that the called steps fill in. The loop works in policy years. Each year starts with anniversary
 * processing and, unless reduced paid-up status is already set, the premium limits. Up to twelve
 * monthly steps follow: deposits, COI deduction, interest and end-of-month values. The year then
 * closes with bonus, distribution, face, exempt-test, end-of-year and RPU steps.
 * ScenarioDataCollection is the running state: every step receives it and its return value
 * replaces the local reference. ReturnCollection gathers the output, and several steps may
 * reassign it through a ref argument.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;

    public static class Function_ULIllustrationSpecifiedScenario
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// IllustrationYearsLoopDuration caps the number of policy years. The run can end sooner on
        /// lapse, on reaching MonthsToIllustrateKey months, or on the stop month of the year whose
        /// duration equals that cap.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> InputArraysCollection, Dictionary<string, object> SolveForDataCollection, Dictionary<string, object> ScenarioDataCollection, int IllustrationYearsLoopDuration)
        {
            // Local constants used by the checks below: IL1 and IL2 are true and false, ALLTWO is
            // 1, ALLTHREEInt is 0, IT4 is "05", IN3 is "01" and IN4 is "03".
            double ALLONE = AsHelper.ToDouble(999999999999L);
            int ALLTWO = AsHelper.ToInt(1);
            double ALLTWODouble = AsHelper.ToDouble(1);
            double ALLTHREE = AsHelper.ToDouble(0);
            int ALLTHREEInt = AsHelper.ToInt(0);
            int ALLFOURInt = AsHelper.ToInt(-1);
            double ALLFOURDouble = AsHelper.ToDouble(-1);
            string IL = Convert.ToString("CHECKED");
            string IL0 = Convert.ToString("UNCHECKED");
            bool IL1 = AsHelper.ToBool(true);
            bool IL2 = AsHelper.ToBool(false);
            string IL3 = Convert.ToString("01");
            string IL4 = Convert.ToString("00");
            int IL5 = AsHelper.ToInt(1);
            int IL6 = AsHelper.ToInt(0);
            string IL7 = Convert.ToString("NA");
            double IL8 = AsHelper.ToDouble(3.141592);
            int IL9 = AsHelper.ToInt(2);
            string IN = Convert.ToString("01");
            string IN0 = Convert.ToString("02");
            string IN1 = Convert.ToString("01");
            string IN2 = Convert.ToString("02");
            string IN3 = Convert.ToString("01");
            string IN4 = Convert.ToString("03");
            string IN5 = Convert.ToString("01");
            string IN6 = Convert.ToString("12");
            string IN7 = Convert.ToString("T10");
            string IN8 = Convert.ToString("T10RPB");
            string IN9 = Convert.ToString("T15");
            string IO = Convert.ToString("T20");
            string IO0 = Convert.ToString("T30");
            string IO1 = Convert.ToString("01");
            string IO2 = Convert.ToString("02");
            string IO3 = Convert.ToString("03");
            string IO4 = Convert.ToString("01");
            string IO5 = Convert.ToString("03");
            string IO6 = Convert.ToString("02");
            string IO7 = Convert.ToString("04");
            string IO8 = Convert.ToString("37");
            string IO9 = Convert.ToString("01");
            string IP = Convert.ToString("35");
            string IP0 = Convert.ToString("20");
            string IP1 = Convert.ToString("07");
            string IP2 = Convert.ToString("00");
            string IP3 = Convert.ToString("01");
            string IP4 = Convert.ToString("02");
            string IP5 = Convert.ToString("01");
            string IP6 = Convert.ToString("02");
            string IP7 = Convert.ToString("00");
            string IP8 = Convert.ToString("11");
            string IP9 = Convert.ToString("10");
            string IQ = Convert.ToString("79");
            string IQ0 = Convert.ToString("01");
            string IQ1 = Convert.ToString("04");
            string IQ2 = Convert.ToString("71");
            string IQ3 = Convert.ToString("34");
            string IQ4 = Convert.ToString("01");
            string IQ5 = Convert.ToString("02");
            string IQ6 = Convert.ToString("03");
            string IQ7 = Convert.ToString("04");
            string IQ8 = Convert.ToString("01");
            string IQ9 = Convert.ToString("02");
            string IR = Convert.ToString("34");
            string IR0 = Convert.ToString("300");
            string IR1 = Convert.ToString("341");
            string IR2 = Convert.ToString("301");
            string IR3 = Convert.ToString("340");
            string IR4 = Convert.ToString("701");
            string IR5 = Convert.ToString("700");
            string IR6 = Convert.ToString("3401");
            string IR7 = Convert.ToString("3402");
            string IR8 = Convert.ToString("3403");
            string IR9 = Convert.ToString("131");
            string IS = Convert.ToString("137");
            string IS0 = Convert.ToString("520");
            string IS1 = Convert.ToString("530");
            string IS2 = Convert.ToString("700");
            string IS3 = Convert.ToString("701");
            string IS4 = Convert.ToString("01");
            string IS5 = Convert.ToString("02");
            string IS6 = Convert.ToString("01");
            string IS7 = Convert.ToString("02");
            string IS8 = Convert.ToString("03");
            string IS9 = Convert.ToString("01");
            string IT = Convert.ToString("02");
            string IT0 = Convert.ToString("01");
            string IT1 = Convert.ToString("02");
            string IT2 = Convert.ToString("03");
            string IT3 = Convert.ToString("04");
            string IT4 = Convert.ToString("05");
            string IT5 = Convert.ToString("01");
            string IT6 = Convert.ToString("02");
            string IT7 = Convert.ToString("03");
            string IT8 = Convert.ToString("04");
            string IT9 = Convert.ToString("22");
            string IU = Convert.ToString("34");
            string IU0 = Convert.ToString("75");
            string IU1 = Convert.ToString("76");
            string IU2 = Convert.ToString("77");
            string IU3 = Convert.ToString("78");
            string IU4 = Convert.ToString("08");
            string IU5 = Convert.ToString("80");
            string IU6 = Convert.ToString("01");
            string IU7 = Convert.ToString("02");
            int IU8 = AsHelper.ToInt(3);
            int IU9 = AsHelper.ToInt(1);
            int IV = AsHelper.ToInt(2);
            // The output collection is built from the scenario data before any running value is
            // set up. Later steps write into it or replace it.
            Dictionary<string, object> ReturnCollection = Function_ULIllustrationInitOutputArrays.Execute(illusCtx, ScenarioDataCollection);
            // The stop month and the month count are read once here, so any later change to those
            // keys has no effect on the loop limits.
            int ScenarioStopMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "StopMonthKey"));
            int MonthsToIllustrateInt = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthsToIllustrateKey"));
            // Month index 0 is stored under IllustrationMonthKey so that the initialisation steps
            // below see the first month.
            int IllustrationMonthIndex = ALLTHREEInt;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "IllustrationMonthKey", IllustrationMonthIndex);
            List<int?> YearDurationYearlyList = new List<int?>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0))).ToList();
            // The empty list made above is discarded and replaced by the list stored under the
            // key. The direct cast throws InvalidCastException if the stored value is some other
            // type.
            YearDurationYearlyList = (List<int?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearDurationYearlyArrayKey");
            List<int?> CalendarMonthList = new List<int?>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0))).ToList();
            CalendarMonthList = (List<int?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "CalendarMonthArrayKey");
            bool LapseFlag = IL2;
            List<string> DeathBenefitOptionList = new List<string>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0))).ToList();
            DeathBenefitOptionList = (List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");
            // The death benefit option is read at month index 0 only. It stays fixed for the whole
            // run, including the COI check made each year.
            string DeathBenefitOptionCurrent = Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionList, IllustrationMonthIndex));
            string IllustrationStopOption = Convert.ToString(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationStopOptionKey"));
            // Running values are initialised after the output arrays and before the first year.
            // The dictionary returned here replaces the caller's reference for the rest of the
            // method.
            ScenarioDataCollection = Function_ULIllustrationInitRunningValues.Execute(illusCtx, ScenarioDataCollection);
            for (int IY = ALLTHREEInt; IY < IllustrationYearsLoopDuration; IY++)
            {
                int IllustrationYearIndex = IY;
                // Years are indexed from 0, but IllustrationYearKey receives the duration taken
                // from the yearly list, not the loop index.
                int YearDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(YearDurationYearlyList, IllustrationYearIndex));
                AsHelper.CollectionSetValue(ScenarioDataCollection, "IllustrationYearKey", YearDuration);
                // The RPU flag is read before anniversary processing and held for the whole year.
                // A change made by ProcessRPU at the end of a year therefore takes effect only in
                // the next year.
                bool RPUTriggeredFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTriggeredFlagKey"));
                ScenarioDataCollection = Function_ULIllustrationPolicyAnniversary.Execute(illusCtx, ScenarioDataCollection);
                double TestFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                double TestFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                // Premium-limit work is skipped once RPU has been triggered.
                if (RPUTriggeredFlag == IL2)
                {
                    // When the option is "05", the policy COI is recalculated with SetCOIToMax = 1
                    // and SetNARToZero = 0 before the pre-test and deposit limits are run.
                    if (DeathBenefitOptionCurrent == IT4)
                    {
                        int SetCOIToMax = ALLTWO;
                        int SetNARToZero = ALLTHREEInt;
                        ScenarioDataCollection = Function_ULIllustrationCalcPolicyCOI.Execute(illusCtx, ScenarioDataCollection, DeathBenefitOptionCurrent, SetCOIToMax, SetNARToZero);
                    }
                    // Order matters: the pre-test runs first, then the maximum deposit, then the
                    // minimum deposit, each seeing the state left by the previous one.
                    ScenarioDataCollection = Function_ULIllustrationPerformPreTest.Execute(illusCtx, ScenarioDataCollection, ReturnCollection);
                    ScenarioDataCollection = Function_ULIllustrationCalcMaxDeposit.Execute(illusCtx, ScenarioDataCollection, ReturnCollection);
                    ScenarioDataCollection = Function_ULIllustrationCalcMinDeposit.Execute(illusCtx, ScenarioDataCollection);
                }
                // Beginning-of-year face and fund are captured after anniversary and limit
                // processing.
                double BOYFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                double BOYFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                for (int IM = ALLTHREEInt; IM < 12; IM++)
                {
                    int IllustrationMonthOfYear = IM;
                    // The month number is 1-based for the stop-month test. For example, IM = 5
                    // gives month number 6.
                    int IllustrationMonthNumber = IllustrationMonthOfYear + ALLTWO;
                    // IllustrationMonthIndex counts months across years. Month 1 of the second
                    // year has index 12 when the first year ran all twelve months.
                    AsHelper.CollectionSetValue(ScenarioDataCollection, "IllustrationMonthKey", IllustrationMonthIndex);
                    int MonthOfCalendarYear = AsHelper.ToInt(AsHelper.ItemAtIndex(CalendarMonthList, IllustrationMonthIndex));
                    AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthOfCalendarYearKey", MonthOfCalendarYear);
                    ScenarioDataCollection = Function_ULIllustrationSetBOMValues.Execute(illusCtx, ScenarioDataCollection);
                    // Deposits are credited only before RPU and only when the stop option is "03".
                    if (RPUTriggeredFlag == IL2 && IllustrationStopOption == IN4)
                    {
                        ScenarioDataCollection = Function_ULIllustrationCreditDeposits.Execute(illusCtx, SolveForDataCollection, ScenarioDataCollection);
                    }
                    double TestFundValue1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                    // COI is deducted only before RPU, and LapseFlag is refreshed only here inside
                    // the month. Under RPU it keeps its previous value.
                    if (RPUTriggeredFlag == IL2)
                    {
                        ScenarioDataCollection = Function_ULIllustrationDeductCOI.Execute(illusCtx, ScenarioDataCollection);
                        LapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "LapseFlagKey"));
                    }
                    double TestFundValue2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                    // Interest is credited only while the policy has not lapsed. End-of-month
                    // values are calculated every month, including the month of lapse.
                    if (LapseFlag == IL2)
                    {
                        ScenarioDataCollection = Function_ULIllustrationCreditInterest.Execute(illusCtx, ScenarioDataCollection);
                    }
                    double TestFundValue3 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                    ScenarioDataCollection = Function_ULIllustrationCalcEOMValues.Execute(illusCtx, ScenarioDataCollection, ReturnCollection, ref ReturnCollection);
                    // The index advances before the exit checks, so it always equals the number of
                    // months processed. With MonthsToIllustrateKey = 18, the second year stops
                    // after its sixth month, when the index reaches 18.
                    IllustrationMonthIndex = IllustrationMonthIndex + ALLTWO;
                    AsHelper.CollectionSetValue(ScenarioDataCollection, "IllustrationMonthKey", IllustrationMonthIndex);
                    if (IllustrationMonthIndex >= MonthsToIllustrateInt)
                    {
                        break;
                    }
                    if (LapseFlag == IL1)
                    {
                        break;
                    }
                    // Stop-month rule. With IllustrationYearsLoopDuration = 10 and
                    // ScenarioStopMonth = 6, the year whose duration is 10 stops after its sixth
                    // month.
                    if (YearDuration == IllustrationYearsLoopDuration && IllustrationMonthNumber == ScenarioStopMonth)
                    {
                        break;
                    }
                }
                // Stop option "01" marks the policy lapsed at every year end and writes the flag
                // back. This skips the lapse-gated year-end steps and ends the outer loop after
                // the end-of-year values are written.
                if (IllustrationStopOption == IN3)
                {
                    LapseFlag = IL1;
                    AsHelper.CollectionSetValue(ScenarioDataCollection, "LapseFlagKey", LapseFlag);
                }
                // Investment bonus, distributions, face indexing and the exempt test run only
                // while the policy is neither lapsed nor RPU. Because distributions refresh
                // LapseFlag, a lapse they cause skips the two steps after them.
                if (LapseFlag == IL2 && RPUTriggeredFlag == IL2)
                {
                    ScenarioDataCollection = Function_ULIllustrationCreditInvestmentBonus.Execute(illusCtx, ScenarioDataCollection, ReturnCollection, ref ReturnCollection);
                }
                double TestFundValue4 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                if (LapseFlag == IL2 && RPUTriggeredFlag == IL2)
                {
                    ScenarioDataCollection = Function_ULIllustrationProcessDistributions.Execute(illusCtx, SolveForDataCollection, ScenarioDataCollection, ReturnCollection, ref ReturnCollection);
                    LapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "LapseFlagKey"));
                }
                double TestFundValue5 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                if (LapseFlag == IL2 && RPUTriggeredFlag == IL2)
                {
                    ScenarioDataCollection = Function_ULIllustrationIndexFaceAmount.Execute(illusCtx, ScenarioDataCollection, ReturnCollection);
                }
                if (LapseFlag == IL2 && RPUTriggeredFlag == IL2)
                {
                    ScenarioDataCollection = Function_ULIllustrationCalcExemptTest.Execute(illusCtx, ScenarioDataCollection, ReturnCollection);
                }
                double TestFundValue6 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                // Miscellaneous policy values run while the policy is not lapsed, whether or not
                // RPU is set, and may set the lapse flag again.
                if (LapseFlag == IL2)
                {
                    ScenarioDataCollection = Function_ULIllustrationCalcMiscPolicyValues.Execute(illusCtx, ScenarioDataCollection, ReturnCollection, ref ReturnCollection);
                    LapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "LapseFlagKey"));
                }
                // End-of-year values are written every year, lapsed or not, and their result
                // replaces ReturnCollection.
                ReturnCollection = Function_ULIllustrationCalcEOYValues.Execute(illusCtx, ScenarioDataCollection, ReturnCollection);
                double TestFundValue7 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                // RPU processing runs after the end-of-year values. The RPU flag it leaves is read
                // at the start of the next year.
                if (LapseFlag == IL2)
                {
                    ScenarioDataCollection = Function_ULIllustrationProcessRPU.Execute(illusCtx, ScenarioDataCollection, ReturnCollection, ref ReturnCollection);
                }
                double TestFundValue8 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                double TestFaceAmount2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                // Outer exits repeat the month-limit and lapse checks so the year loop stops once
                // the month loop has stopped for those reasons.
                if (IllustrationMonthIndex >= MonthsToIllustrateInt)
                {
                    break;
                }
                if (LapseFlag == IL1)
                {
                    break;
                }
            }
            // Miscellaneous output is added once after the loop, whatever caused it to end.
            ReturnCollection = Function_ULIllustrationOutputMiscData.Execute(illusCtx, ScenarioDataCollection, ReturnCollection);
            return ReturnCollection;
        }
    }
}
