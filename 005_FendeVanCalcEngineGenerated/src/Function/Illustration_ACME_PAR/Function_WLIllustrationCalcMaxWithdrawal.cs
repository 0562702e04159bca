/*
 * Works out, for one policy year, the most that may be withdrawn from dividend values and the
 * withdrawal actually granted, and stores both in per-year lists held in the dividends dictionary.
 * Per-year values are read at YearIndex, except the NSP rate and the next premium, which come from
 * YearIndex + 1. The calculation runs only when one of three premium-structure codes qualifies
 * under its own condition and a positive withdrawal is requested; otherwise both stored amounts
 * are zero. A reject flag written back into DividendsDataCollection stays there, so later calls
 * that share that dictionary see it too.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
/// This function calculates the maximum withdrawal for a particular year.
/// </summary>
public static class Function_WLIllustrationCalcMaxWithdrawal
{
    /// <summary>
    /// Helper resolved once from the Ninject kernel when the class is first used and shared by
    /// every call; every dictionary and list read, conversion and rounding below goes through it.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    /// <summary>
    /// YearIndex is zero-based. The result is the same DividendsDataCollection instance that was
    /// passed in, with its max-withdrawal and policy-withdrawal lists updated and possibly its
    /// reject flag set.
    /// </summary>
    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int YearIndex, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> DividendsDataCollection, Dictionary<string, object> PremiumsDataCollection)
    {
        string OptionCodeA1 = "01";
        string OptionCodeA2 = "02";
        string OptionCodeA3 = "01";
        string OptionCodeA4 = "03";
        string OptionCodeA5 = "01";
        string OptionCodeA6 = "12";
        string OptionCodeA7 = "99";
        string ProductCodeT10 = "T10";
        string ProductCodeT10RPB = "T10RPB";
        string ProductCodeT15 = "T15";
        string ProductCodeT20 = "T20";
        string ProductCodeT30 = "T30";
        string OptionCodeB1 = "01";
        string OptionCodeB2 = "02";
        string OptionCodeB3 = "03";
        string OptionCodeC1 = "01";
        string OptionCodeC2 = "03";
        string OptionCodeC3 = "02";
        string OptionCodeC4 = "04";
        string OptionCodeC5 = "00";
        int AgeLimit01 = 100;
        int AgeLimit02 = 85;
        int AgeLimit03 = 70;
        int AgeLimit04 = 70;
        int AgeLimit05 = 20;
        int AgeLimit06 = 55;
        int AgeLimit07 = 10;
        int AgeLimit08 = 60;
        int AgeLimit09 = 60;
        int AgeLimit10 = 70;
        int AgeLimit11 = 70;
        int AgeLimit12 = 25;
        int AgeLimit13 = 17;
        int AgeLimit14 = 18;
        int AgeLimit15 = 16;
        int AgeLimit16 = 0;
        double InterestFactor = 1.035;
        int FactorPeriod = 8;
        double RateFactor = 0.09;
        string SegmentCode01 = "37";
        string SegmentCode02 = "01";
        string SegmentCode03 = "35";
        string SegmentCode04 = "20";
        string SegmentCode05 = "07";
        string SegmentCode06 = "00";
        string SegmentCode07 = "01";
        string SegmentCode08 = "02";
        string SegmentCode09 = "00";
        string SegmentCode10 = "01";
        string SegmentCode11 = "02";
        string SegmentCode12 = "00";
        string SegmentCode13 = "04";
        string SegmentCode14 = "71";
        string SegmentCode15 = "34";
        string SegmentCode16 = "01";
        string SegmentCode17 = "02";
        string SegmentCode18 = "03";
        string SegmentCode19 = "04";
        string PFXProductCodeTerm = "04";
        string SegmentCode21 = "22";
        string SegmentCode22 = "34";
        string SegmentCode23 = "75";
        string SegmentCode24 = "76";
        string SegmentCode25 = "77";
        string SegmentCode26 = "78";
        string SGProductCodeTerm = "08";
        string SGOLDEQProductCode = "80";
        string SegmentCode29 = "71";
        double PercentageBase = 100d;
        string DividendOptionCode01 = "01";
        string DividendOptionCode02 = "02";
        string DividendOptionCode03 = "03";
        string DividendOptionCode04 = "01";
        string DividendOptionCode05 = "02";
        string DividendOptionCode06 = "03";
        string DividendOptionCode07 = "04";
        string DividendOptionCode08 = "05";
        string DividendOptionCode09 = "52";
        string DividendOptionCode10 = "53";
        string DividendOptionCode11 = "520";
        string DividendOptionCode12 = "530";
        string DividendOptionCode13 = "161";
        // These three premium-structure codes are the only values the year's dividend option is
        // compared with, so they alone can switch on the withdrawal calculation.
        string COGPremiumStructuresNoPremLevelIncome = "162";
        string DividendOptionCode15 = "163";
        string COGPremiumStructuresNoPremWithStated = "164";
        string COGPremiumStructuresNoPremIncome = "1618";
        string DividendOptionCode18 = "06";
        string DividendOptionCode19 = "07";
        string DividendOptionCode20 = "08";
        string DividendOptionCode21 = "09";
        double MAX_DBL_VALUE = 999999999999d;
        // Besides serving as a flag value, TRUE_BOOLEAN_VALUE is the 1 added to YearIndex to turn
        // it into a one-based year before it is compared with the premium offset and the
        // illustration length.
        int TRUE_BOOLEAN_VALUE = 1;
        double TRUE_DBL_VALUE = 1d;
        double FALSE_DBL_VALUE = 0d;
        int FALSE_BOOLEAN_VALUE = 0;
        int NEGATIVE_BOOLEAN_VALUE = -1;
        double NEGATIVE_DBL_VALUE = -1d;
        string CheckboxTrueStringValue = "CHECKED";
        string CheckboxFalseStringValue = "UNCHECKED";
        bool TrueBoolValue = true;
        bool FalseBoolValue = false;
        string DEC_PlaceHolder = "01";
        string DEC_Placeholder_2 = "00";
        int PremiumIndexForRead = 1;
        int PremiumIndexForWrite = 0;
        string CallbackErrMessage = "NA";
        double PI_VALUE = 3.141592;
        int DEC_Places = 2;

        // The empty list is only a placeholder. The variable is then pointed at whatever the
        // helper returns for DividendOptionArrayKey, and the cast fails at run time if that object
        // is some other type.
        List<string> DividendOptionArray = new List<string>((int)(0));
        DividendOptionArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), (int)(0)));
        DividendOptionArray = (List<string>)(AsHelper.ItemAtIndex(DividendsInputDataCollection, "DividendOptionArrayKey"));

        string DividendOptionValue = System.Convert.ToString(AsHelper.ItemAtIndex((System.Collections.IList)DividendOptionArray, YearIndex));

        List<double?> TotalPremiumArrayRef = new List<double?>((int)(0));
        TotalPremiumArrayRef.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0.0), (int)(0)));
        TotalPremiumArrayRef = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey"));

        // This year's total premium. The two zero-premium tests below check for a value of exactly
        // zero.
        double LevelAnnualPremiumReference = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)TotalPremiumArrayRef, YearIndex));

        int YearOfPremiumOffsetValue = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection, "YearOfPremiumOffsetKey"));

        // Starts false, because 0 never equals 1; each of the three checks below can only set it
        // to true.
        bool Lesser = FALSE_BOOLEAN_VALUE == TRUE_BOOLEAN_VALUE ? TrueBoolValue : FalseBoolValue;
        // Code 162 qualifies when this year's premium is zero or the one-based year has reached
        // the offset year. Example: YearIndex 4 with offset 5 gives 5 < 5 false, negated to true,
        // so it qualifies even with a premium; with offset 6 it needs a zero premium.
        if (DividendOptionValue == COGPremiumStructuresNoPremLevelIncome && (LevelAnnualPremiumReference == FALSE_DBL_VALUE || !(YearIndex + TRUE_BOOLEAN_VALUE < YearOfPremiumOffsetValue)))
        {
            Lesser = TrueBoolValue;
        }

        // Code 1618 qualifies only in a year with zero premium.
        if (DividendOptionValue == COGPremiumStructuresNoPremIncome && LevelAnnualPremiumReference == FALSE_DBL_VALUE)
        {
            Lesser = TrueBoolValue;
        }

        // Code 164 qualifies in every year.
        if (DividendOptionValue == COGPremiumStructuresNoPremWithStated)
        {
            Lesser = TrueBoolValue;
        }

        List<double?> BasisRequestedWithdrawalsArray = new List<double?>((int)(0));
        BasisRequestedWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0.0), (int)(0)));
        BasisRequestedWithdrawalsArray = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "BasisRequestedWithdrawalsArrayKey"));

        // Requested withdrawal for this year. A zero or negative request skips the calculation,
        // and both stored amounts stay zero.
        double BasisRequestedWithdrawalReferenceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)BasisRequestedWithdrawalsArray, YearIndex));

        // Both results default to zero, and that zero is what gets written for years that do not
        // enter the block below.
        double MaximumWithdrawal = FALSE_DBL_VALUE;
        double MaximumHistoricalDividendWithdrawal = FALSE_DBL_VALUE;
        if (Lesser == TrueBoolValue && BasisRequestedWithdrawalReferenceAmount > FALSE_DBL_VALUE)
        {
            List<double?> BaseDividendAmountReferenceArray = new List<double?>((int)(0));
            BaseDividendAmountReferenceArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0.0), (int)(0)));
            BaseDividendAmountReferenceArray = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "BaseDividendAmountArrayKey"));

            double BaseDividendAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)BaseDividendAmountReferenceArray, YearIndex));

            List<double?> PUADividendAmountReferenceArray = new List<double?>((int)(0));
            PUADividendAmountReferenceArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0.0), (int)(0)));
            PUADividendAmountReferenceArray = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "PUADividendAmountArrayKey"));

            double PUADividendAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)PUADividendAmountReferenceArray, YearIndex));

            List<double?> BOYTotalPUAReferenceArray = new List<double?>((int)(0));
            BOYTotalPUAReferenceArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0.0), (int)(0)));
            BOYTotalPUAReferenceArray = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "BOYTotalPUAArrayKey"));

            double BOYTotalPUA = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)BOYTotalPUAReferenceArray, YearIndex));

            List<double?> RatedPUA_NSPRateReferenceArray = new List<double?>((int)(0));
            RatedPUA_NSPRateReferenceArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0.0), (int)(0)));
            RatedPUA_NSPRateReferenceArray = (List<double?>)(AsHelper.ItemAtIndex(DividendsInputDataCollection, "RatedPUA_NSPRateArrayKey"));

            // Unlike the other per-year reads, the NSP rate is taken one entry ahead, at YearIndex
            // + 1.
            double RatedPUA_NSPRate = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)RatedPUA_NSPRateReferenceArray, YearIndex + 1));

            // The rate is scaled per 1000 and capped at 1. Example: a rate of 450 gives 0.45,
            // while 1200 would give 1.2 and is capped to 1.
            double TotalPaidUpFaceFineFactor = AsHelper.MinOf(TRUE_DBL_VALUE, 0.001 * RatedPUA_NSPRate);

            // Beginning-of-year PUA times that factor, rounded to whole units; for example, 10000
            // × 0.45 = 4500.
            double TotalPaidUpFace = AsHelper.ToDouble(AsHelper.Round(BOYTotalPUA * TotalPaidUpFaceFineFactor, (int)(0)));

            List<double?> DividendOfDepositReferenceArray = new List<double?>((int)(0));
            DividendOfDepositReferenceArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(FALSE_DBL_VALUE), (int)(0)));
            DividendOfDepositReferenceArray = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "DividendOfDepositArrayKey"));

            // Year zero has no earlier entry, so the deposit term stays zero. Later years use the
            // balance stored for the previous year.
            double BOYDividendOfDeposit = FALSE_DBL_VALUE;
            if (YearIndex > FALSE_BOOLEAN_VALUE)
            {
                BOYDividendOfDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)DividendOfDepositReferenceArray, YearIndex - 1));
            }

            List<double?> DODInterestRateReferenceArray = new List<double?>((int)(0));
            DODInterestRateReferenceArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0.0), (int)(0)));
            DODInterestRateReferenceArray = (List<double?>)(AsHelper.ItemAtIndex(DividendsInputDataCollection, "DODInterestRateArrayKey"));

            double DODInterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)DODInterestRateReferenceArray, YearIndex));

            // Next year's premium is subtracted only when the one-based year has reached the
            // premium offset year and a next year still lies within the illustration.
            double LastYearPremium = FALSE_DBL_VALUE;
            if (!(YearIndex + TRUE_BOOLEAN_VALUE < YearOfPremiumOffsetValue))
            {
                int YearsToIllustrateReference = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));

                // Example: with 10 years to illustrate, YearIndex 9 gives 10 < 10 false, so the
                // final year subtracts nothing.
                if (YearIndex + TRUE_BOOLEAN_VALUE < YearsToIllustrateReference)
                {
                    LastYearPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)TotalPremiumArrayRef, YearIndex + 1));
                }
            }

            // Example: base 300 + PUA dividend 50 + paid-up face 4500 + deposit 1000 × 1.04 =
            // 1040, less next premium 2000, gives 3890. The result goes negative when the premium
            // exceeds the other terms.
            MaximumHistoricalDividendWithdrawal = BaseDividendAmount + PUADividendAmount + TotalPaidUpFace + BOYDividendOfDeposit * (1d + DODInterestRate) - LastYearPremium;

            bool AllowWithdrawalRejectionValue = AsHelper.ToBool(AsHelper.ItemAtIndex(DividendsDataCollection, "AllowWithdrawalRejectionKey"));

            // This flag may have been set by an earlier call for another year that shares this
            // dictionary.
            bool RejectFutureWithdrawalsValue = AsHelper.ToBool(AsHelper.ItemAtIndex(DividendsDataCollection, "RejectFutureWithdrawalsKey"));

            // The request is granted in full unless rejection is allowed and either the request
            // exceeds the computed maximum or rejection is already on. Example: a request of 5000
            // against a maximum of 3890 grants 0.
            MaximumWithdrawal = BasisRequestedWithdrawalReferenceAmount;
            if (AllowWithdrawalRejectionValue == TrueBoolValue && (BasisRequestedWithdrawalReferenceAmount > MaximumHistoricalDividendWithdrawal || RejectFutureWithdrawalsValue == TrueBoolValue))
            {
                // Setting the flag in the shared dictionary makes each later call that reaches
                // this test grant zero, even when its request fits under that year's maximum.
                AsHelper.CollectionSetValue(DividendsDataCollection, "RejectFutureWithdrawalsKey", TrueBoolValue);
                MaximumWithdrawal = FALSE_DBL_VALUE;
            }
        }

        List<double?> MaximumWithdrawalsArray = new List<double?>((int)(0));
        MaximumWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0.0), (int)(0)));
        MaximumWithdrawalsArray = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "MaxWithdrawalsArrayKey"));
        // The max list receives the computed maximum, not the granted amount, and receives zero in
        // years that do not qualify. The list indexer throws if YearIndex is not below the list's
        // Count.
        MaximumWithdrawalsArray[YearIndex] = MaximumHistoricalDividendWithdrawal;

        AsHelper.CollectionSetValue(DividendsDataCollection, "MaxWithdrawalsArrayKey", MaximumWithdrawalsArray);

        List<double?> PolicyWithdrawalsArray = new List<double?>((int)(0));
        PolicyWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0.0), (int)(0)));
        PolicyWithdrawalsArray = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "PolicyWithdrawalsArrayKey"));
        // The granted amount, either the request or zero after rejection, is stored for this year.
        PolicyWithdrawalsArray[YearIndex] = MaximumWithdrawal;

        AsHelper.CollectionSetValue(DividendsDataCollection, "PolicyWithdrawalsArrayKey", PolicyWithdrawalsArray);

        return DividendsDataCollection;
    }
}
}
