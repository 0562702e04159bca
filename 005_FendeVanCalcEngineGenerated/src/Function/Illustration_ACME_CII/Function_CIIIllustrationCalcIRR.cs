/*
 * Computes, for each illustrated year, the internal rate of return that turns the premiums paid so
 * far into that year's ROPC amount, and stores the yearly results in the premiums collection under
 * "IRRROPCArrayKey". Premiums are annualized first: when the frequency code is "12" they are
 * monthly amounts times twelve. A running total of premiums then decides whether the search looks
 * for a positive rate on a present-value basis or for a rate between -1 and 0 on a future-value
 * basis. Each year's rate is found by bisection on a 0.0001 grid and rounded to five decimals, and
 * a year whose amount is not positive keeps 0. The input dictionary is changed in place and
 * returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    public static class Function_CIIIllustrationCalcIRR
    {
        /// <summary>
        /// The helper is resolved once from the Ninject kernel when the class is first used and is
        /// shared by every call. All conversions, list lookups, rounding and powers below go
        /// through it.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// Reads "YearsToIllustrateKey", "PremiumFrequencyKey", "ROPCPremiumArrayKey" and
        /// "ROPCAmountArrayKey" from PremiumsDataCollection, and also "MonthlyROPCPremiumArrayKey"
        /// when the frequency is "12". The premium and amount lists are indexed by year from 0 to
        /// YearsToIllustrate - 1.
        /// </summary>
        public static Dictionary<String, Object> Execute(IllustrationContext illusCtx, Dictionary<String, Object> PremiumsDataCollection)
        {
            String DATE_BASED = Convert.ToString("01");
            String COUNT_BASED = Convert.ToString("03");
            String BASE_ORIGINAL_TERM = Convert.ToString("01");
            String DECEMBER = Convert.ToString("12");
            String TERMINAL = Convert.ToString("99");
            String PREMIUM_TYPE_PLANNED = Convert.ToString("01");
            String PREMIUM_TYPE_MODAL = Convert.ToString("02");
            String PREMIUM_TYPE_MAC = Convert.ToString("03");
            String PremiumLogicMode_MidStreamFormula = Convert.ToString("01");
            String PremiumLogicMode_ScheduledOverrideAmount = Convert.ToString("03");
            String PremiumLogicMode_ScheduledOverridePercentage = Convert.ToString("02");
            String PremiumLogicMode_NAFIcomputationBefore2015 = Convert.ToString("04");
            String PREMIUM_TARGET_BINDER = Convert.ToString("00");
            Int32 PERCENT = AsHelper.ToInt(100);
            Int32 SubTypeDescription_MaleAge65 = AsHelper.ToInt(65);
            Int32 SubTypeDescription_FemaleAge60 = AsHelper.ToInt(60);
            Int32 SubTypeDescription_MaleAge60 = AsHelper.ToInt(60);
            Int32 SubTypeDescription_FemaleAge70 = AsHelper.ToInt(70);
            Int32 SubTypeDescription_MaleAge70 = AsHelper.ToInt(70);
            Int32 SubTypeDescription_LastSurvivorAge25 = AsHelper.ToInt(25);
            Int32 SubTypeDescription_Female17 = AsHelper.ToInt(17);
            Int32 SubTypeDescription_Male18 = AsHelper.ToInt(18);
            Int32 SubTypeDescription_Child16 = AsHelper.ToInt(16);
            Double COLA_RATE = AsHelper.ToDouble(0.09);
            Double TWELVE_MONTHS = AsHelper.ToDouble(12.0);
            String MAT_AMT = Convert.ToString("37");
            String MAT = Convert.ToString("01");
            String DTH_AMT = Convert.ToString("35");
            String TERMDTH_DC = Convert.ToString("20");
            String LTC_COI = Convert.ToString("07");
            String BASE_SHORT_NAME_BSE = Convert.ToString("00");
            String BASE_SHORT_NAME_BSWL = Convert.ToString("01");
            String BASE_SHORT_NAME_BSBU = Convert.ToString("02");
            String RATETYPE_EXCEPTION_BASE_TYPE = Convert.ToString("00");
            String RATETYPE_EXCEPTION_RATETYPE = Convert.ToString("01");
            String RATETYPE_EXCEPTION_GENDER = Convert.ToString("02");
            String RATETYPE_EXCEPTION_TOBACCO = Convert.ToString("01");
            String RATETYPE_EXCEPTION_ISSUE_AGE = Convert.ToString("02");
            String RATETYPE_EXCEPTION_BASE_SUBTYPE = Convert.ToString("03");
            String RATETYPE_EXCEPTION_COLA = Convert.ToString("04");
            String RATETYPE_EXCEPTION_BACKDATED_DAYS = Convert.ToString("04");
            String CII_T75_SUM21_LIFEPAY = Convert.ToString("76");
            String CII_T75_SUM21_THRU65LIFEPAY = Convert.ToString("77");
            String CII_T100_SURVIVORSHIP = Convert.ToString("71");
            String CII_T100_LIFEPAY_YR11 = Convert.ToString("69");
            String CII_T100_2ND_LIFEPAY_YR11 = Convert.ToString("72");
            String PolicyCurrentCOLARateKey = Convert.ToString("01");
            String SA_BENEFIT_OPTION_CODE_LEVEL = Convert.ToString("02");
            String SA_BENEFIT_OPTION_CODE_INCREASING = Convert.ToString("03");
            String FORCE_INCLUDE_CVAT_CODE_STOP_PREMIUMS = Convert.ToString("01");
            String FORCE_INCLUDE_CVAT_CODE_INCLUDE_CVAT = Convert.ToString("02");
            Double INDEX_SUM21 = AsHelper.ToDouble(50000);
            Double INDEX_THRU65SUM21 = AsHelper.ToDouble(50000);
            Double INDEX_LIFEPAY = AsHelper.ToDouble(50000);
            Double INDEX_LIFEPY = AsHelper.ToDouble(100000);
            Double INDEX_SUP = AsHelper.ToDouble(250000);
            Double INDEX_SURVIVORSHIP = AsHelper.ToDouble(500000);
            Double INDEX_SUM21RP75 = AsHelper.ToDouble(50000);
            Double INDEX_RPSURVIVORSHIP = AsHelper.ToDouble(100000);
            Int32 COVERAGE_PHASE_IDENTIFIER_INFORCE = AsHelper.ToInt(6);
            Int32 COVERAGE_PHASE_IDENTIFIER_YEARFIVEINCR = AsHelper.ToInt(4);
            String CII_T10_LIFEPAY_YLY = Convert.ToString("SLF_CII_T10_LIFEPAY");
            String CII_T75_LIFEPAY = Convert.ToString("SLF_CII_T75_LIFEPAY");
            String CII_T100_LIFEPAY = Convert.ToString("SLF_CII_T100_LIFEPAY");
            String CII_T75_LIMPAY15 = Convert.ToString("SLF_CII_T75_LIMPAY15");
            String CII_T100_LIMPAY10 = Convert.ToString("SLF_CII_T100_LIMPAY10");
            String CII_T100_LIMPAY15 = Convert.ToString("SLF_CII_T100_LIMPAY15");
            Double GA63_INITIAL_IRR_VALUE = AsHelper.ToDouble(-3.0);
            Double GA63_FINAL_IRR_VALUE = AsHelper.ToDouble(-2.0);
            Double GA63_IRRMAXVALIDATION = AsHelper.ToDouble(999999999999L);
            Int32 ONE = AsHelper.ToInt(1);
            Double TERMINALCAPCOST = AsHelper.ToDouble(1);
            // INTEREST_TEN is 0.0. It seeds the running premium total, the IRR array and the
            // search bookkeeping below.
            Double INTEREST_TEN = AsHelper.ToDouble(0);
            Int32 COLATeamSTATUS_GoingUp = AsHelper.ToInt(0);
            Int32 COLATeamSTATUS_GoingDown = AsHelper.ToInt(-1);
            Double TEAM_BASE = AsHelper.ToDouble(-1.0);
            String DRIVERLIST_CHECKED = Convert.ToString("CHECKED");
            String DRIVERLIST_UNCHECKED = Convert.ToString("UNCHECKED");
            Boolean RESULT_CHECKED = AsHelper.ToBool(true);
            Boolean RESULT_UNCHECKED = AsHelper.ToBool(false);
            String COLANO = Convert.ToString("01");
            String COLAYES = Convert.ToString("00");
            Int32 COLARBDEFAULTVALUE = AsHelper.ToInt(1);
            // ZEROTEAM (0) and COLARBDEFAULTVALUE (1) are the two values the Team flag takes. Team
            // 0 selects the present-value search over positive rates, and Team 1 selects the
            // future-value search over rates from -1 to 0.
            Int32 ZEROTEAM = AsHelper.ToInt(0);
            String NA = Convert.ToString("NA");
            Double PIE = AsHelper.ToDouble(3.141592);
            Int32 NUM_TWO = AsHelper.ToInt(2);
            Int32 IllustrationYearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            // This zero-filled placeholder is replaced, and read, only when the frequency is "12".
            List<Double?> MonthlyPremiums = new List<double?>(AsHelper.ToInt(IllustrationYearsToIllustrate));
            MonthlyPremiums.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(IllustrationYearsToIllustrate)));
            String PremiumMode = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));
            List<Double?> Premiums = new List<double?>(AsHelper.ToInt(IllustrationYearsToIllustrate));
            Premiums.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(IllustrationYearsToIllustrate)));
            // The zero-filled list is discarded. Premiums becomes the list stored under
            // "ROPCPremiumArrayKey", so its length is whatever the caller stored.
            Premiums = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPCPremiumArrayKey");
            // The deep copy lets the annualizing step change these values without touching the
            // caller's stored premium list. For frequencies other than "12" the copied values are
            // used unchanged as annual premiums.
            List<Double?> MonthlyPremiumsForMonth = AsHelper.DeepClone(Premiums);
            // For frequency "12" the annual figures are rebuilt from the monthly list, and the
            // copy is resized to the length GetMinLength gives for it. For example, a monthly
            // premium of 8.335 becomes Round(100.02, 2) = 100.02.
            if (PremiumMode == DECEMBER)
            {
                MonthlyPremiums = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyROPCPremiumArrayKey");
                AsHelper.Resize(ref MonthlyPremiumsForMonth, AsHelper.GetMinLength(MonthlyPremiums));
                for (var i = 0; i < MonthlyPremiumsForMonth.Count; i++)
                {
                    MonthlyPremiumsForMonth[i] = AsHelper.Round((Double)MonthlyPremiums[i] * 12, 2);
                }
            }
            List<Double?> Amount = new List<double?>(AsHelper.ToInt(IllustrationYearsToIllustrate));
            Amount.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(IllustrationYearsToIllustrate)));
            // As with Premiums, the zero-filled list is replaced by the caller's list stored under
            // "ROPCAmountArrayKey".
            Amount = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPCAmountArrayKey");
            // Duration is fixed at 1, so PeriodOfprems below equals the year number Y.
            Int32 Duration = AsHelper.ToInt(1);
            List<Double?> IRROfROPCPremiumArray = new List<double?>(AsHelper.ToInt(IllustrationYearsToIllustrate));
            // The array starts at 0 for every year, so a year that is not searched reports an IRR
            // of 0.
            IRROfROPCPremiumArray.AddRange(Enumerable.Repeat<Double?>(INTEREST_TEN, AsHelper.ToInt(IllustrationYearsToIllustrate)));
            // CashValue is the undiscounted running total of annualized premiums, carried from one
            // year to the next.
            Double CashValue = INTEREST_TEN;
            Double delta = AsHelper.ToDouble(0.0001);
            for (int i = 0; i < IllustrationYearsToIllustrate; i++)
            {
                Int32 Y_BASE = i;
                Int32 Y = Y_BASE + ONE;
                Double TargetAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)Amount, Y_BASE));
                Double Premium = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)MonthlyPremiumsForMonth, Y_BASE));
                CashValue += Premium;
                Double Value = CashValue;
                Double LowRate = AsHelper.ToDouble(0);
                Int32 Team = ZEROTEAM;
                Double HighRate = AsHelper.ToDouble(0);
                // When the premiums paid so far do not exceed the target, the return is zero or
                // positive. The search then runs from 0 up to (PERCENT * 1000) / Y, which is
                // integer division: Y = 3 gives 33333.
                if (Value <= TargetAmount)
                {
                    HighRate = (PERCENT * 1000) / Y;
                }
                // When the premiums exceed the target, the return is negative. Team is set to 1
                // and HighRate to -1, so the bracket is -1 to 0, with LowRate holding the upper
                // end.
                if (Value > TargetAmount)
                {
                    Team = COLARBDEFAULTVALUE;
                    HighRate = TEAM_BASE;
                }
                Double DiscountedTarget = AsHelper.ToDouble(0);
                Int32 PeriodOfprems = Y * Duration;
                Double IRR = AsHelper.ToDouble(0);
                // Only a positive target is searched; otherwise IRR stays 0 for this year.
                if (TargetAmount > 0)
                {
                    Double TestRate = INTEREST_TEN;
                    // CurrentTestRateArray, Return, LowReturn and HighReturn start empty for each
                    // year. They record every tested rate, every result and every bracket move of
                    // this year's search.
                    List<Double?> CurrentTestRateArray = new List<double?>(AsHelper.ToInt(0));
                    CurrentTestRateArray.AddRange(Enumerable.Repeat<Double?>(INTEREST_TEN, AsHelper.ToInt(0)));
                    List<Double?> Return = new List<double?>(AsHelper.ToInt(0));
                    Return.AddRange(Enumerable.Repeat<Double?>(INTEREST_TEN, AsHelper.ToInt(0)));
                    List<Double?> LowReturn = new List<double?>(AsHelper.ToInt(0));
                    LowReturn.AddRange(Enumerable.Repeat<Double?>(INTEREST_TEN, AsHelper.ToInt(0)));
                    List<Double?> HighReturn = new List<double?>(AsHelper.ToInt(0));
                    HighReturn.AddRange(Enumerable.Repeat<Double?>(INTEREST_TEN, AsHelper.ToInt(0)));
                    Double LowResult = INTEREST_TEN;
                    Double HighResult = INTEREST_TEN;
                    Double Result = 0;
                    // The bisection runs at most 10000 passes. Each test rate is the bracket
                    // midpoint snapped to the nearest multiple of delta (0.0001).
                    for (int Y_ITR = 0; Y_ITR < 10000; Y_ITR++)
                    {
                        Int32 ITERATION_LOOPCOUNTER = Y_ITR;
                        TestRate = 0.5 * (HighRate + LowRate);
                        TestRate = AsHelper.ToDouble(AsHelper.Round(TestRate / delta, 0));
                        TestRate = TestRate * delta;
                        // In the positive-return case, Result is the target discounted Y years
                        // minus the premiums discounted to time 0, with premium k discounted k
                        // years. At rate 0 Result equals target minus total premiums, and it falls
                        // as the rate rises, so it reaches zero at the IRR. Example: Y = 1,
                        // premium 100 and target 110 give 110/(1+r) - 100, which is zero at r =
                        // 0.1.
                        if (Value <= TargetAmount)
                        {
                            DiscountedTarget = TargetAmount / AsHelper.Pow(ONE + TestRate, PeriodOfprems);
                            Double Y3premium = AsHelper.ToDouble(0);
                            for (int y1Counter = 0; y1Counter < PeriodOfprems; y1Counter++)
                            {
                                Int32 Y1 = y1Counter;
                                Double Y2premium = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)MonthlyPremiumsForMonth, Y1));
                                Y3premium = Y3premium + (Y2premium / AsHelper.Pow(ONE + TestRate, Y1));
                            }
                            Result = DiscountedTarget - Y3premium;
                        }
                        // In the negative-return case, Result is the target minus the premiums
                        // grown to the end of year Y, with premium k compounding Y - k years.
                        // Example: Y = 1, premium 100, target 90; at r = -0.5 Result is 90 - 50 =
                        // 40.
                        if (Value > TargetAmount)
                        {
                            Double Y4premium = TargetAmount;
                            Double Y5premium = AsHelper.ToDouble(0);
                            for (int j = 0; j < PeriodOfprems; j++)
                            {
                                Int32 Y1 = j;
                                Double Y2premium = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)MonthlyPremiumsForMonth, Y1));
                                Y5premium = Y5premium + (Y2premium * AsHelper.Pow(ONE + TestRate, (PeriodOfprems - Y1)));
                            }
                            Result = Y4premium - Y5premium;
                        }
                        // In the negative case, a negative Result means the rate is too high, so
                        // the end that started at 0 (LowRate) moves down to the test rate. A
                        // positive Result moves the end that started at -1 instead. In the
                        // example, -0.5 and then -0.25 (Result 15) both replace HighRate, and the
                        // bracket closes on -0.1.
                        if (Team == COLARBDEFAULTVALUE)
                        {
                            if (Result < 0.0)
                            {
                                LowRate = TestRate;
                                LowResult = AsHelper.AbsOf(Result);
                                LowReturn.Add(TestRate);
                            }
                            if (Result > 0.0)
                            {
                                HighRate = TestRate;
                                HighResult = AsHelper.AbsOf(Result);
                                HighReturn.Add(TestRate);
                            }
                        }
                        // In the positive case, a positive Result means the rate is too low, so
                        // LowRate moves up, while a negative Result pulls HighRate down. An exact
                        // zero moves neither end.
                        if (Team == ZEROTEAM)
                        {
                            if (Result > 0.0)
                            {
                                LowRate = TestRate;
                                LowResult = AsHelper.AbsOf(Result);
                                LowReturn.Add(TestRate);
                            }
                            if (Result < 0.0)
                            {
                                HighRate = TestRate;
                                HighResult = AsHelper.AbsOf(Result);
                                HighReturn.Add(TestRate);
                            }
                        }
                        CurrentTestRateArray.Add(TestRate);
                        Return.Add(Result);
                        // The bracket width is snapped to the delta grid as well. The loop
                        // therefore stops once the two ends are one grid step apart, or when a
                        // test gives a Result of exactly 0.
                        Double ActualDelta = AsHelper.AbsOf(HighRate - LowRate);
                        ActualDelta = AsHelper.ToDouble(AsHelper.Round(ActualDelta / delta, 0));
                        ActualDelta = ActualDelta * delta;
                        if (ActualDelta == delta || Result == 0.0)
                        {
                            // On exit, the end whose last recorded absolute Result is smaller is
                            // taken, and LowRate wins a tie.
                            if (LowResult <= HighResult)
                            {
                                TestRate = LowRate;
                            }
                            if (HighResult < LowResult)
                            {
                                TestRate = HighRate;
                            }
                            break;
                        }
                    }
                    // Test rates lie on the 0.0001 grid, so rounding to five decimals only trims
                    // floating-point residue, e.g. 0.1000000001 becomes 0.1.
                    IRR = AsHelper.ToDouble(AsHelper.Round(TestRate, 5));
                }
                IRROfROPCPremiumArray[Y_BASE] = IRR;
                // The whole array is stored under "IRRROPCArrayKey" after every year, including
                // later years that are still 0. The last pass writes the complete set.
                AsHelper.CollectionSetValue(PremiumsDataCollection, "IRRROPCArrayKey", IRROfROPCPremiumArray);
            }
            // Returns the same dictionary instance that was passed in, now holding the IRR array.
            return PremiumsDataCollection;
        }
    }
}
