/*
 * Builds the net amount at risk for each illustrated year of one policy segment from per-year NPR
 * rates per 1000 and trigger flags. The result starts as YearsToIllustrate zeros and is filled
 * only for three product codes. For code 04, every entry is the segment amount reduced by the NPR
 * and multiplied by the trigger, over the length GetMinLength reports for the two inputs. For
 * codes 08 and 80, a trigger of 1 gives the reduced amount and a trigger of 0 gives the full
 * amount; any other code leaves all zeros.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
/// This function calculates the Net Amount at Risk by year for a particular segment of policy
/// </summary>
public static class Function_WLIllustrationCalcNAAR
{
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    /// <summary>
    /// NAARArray is handed back through the ref parameter and is replaced, not modified in place,
    /// so the caller's earlier list is left as it was.
    /// </summary>
    public static string Execute(IllustrationContext illusCtx, double SegmentAmount, int YearsToIllustrate, string SegmentProductCode, List<double?> NPRRateArray, List<int?> NPRRateTriggerArray, ref List<double?> NAARArray)
    {
        double MAX_DBL_VALUE = 999999999999d;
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
        // These three product codes are the only ones compared below. Code 04 differs from 08 and
        // 80, so at most one of the two branches runs.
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
        string COGPremiumStructuresNoPremLevelIncome = "162";
        string DividendOptionCode15 = "163";
        string COGPremiumStructuresNoPremWithStated = "164";
        string COGPremiumStructuresNoPremIncome = "1618";
        string DividendOptionCode18 = "06";
        string DividendOptionCode19 = "07";
        string DividendOptionCode20 = "08";
        string DividendOptionCode21 = "09";
        int YearIndexFromZero;
        int NPRC_TriggerIndicator;
        double NPR;

        // Zero-filled to YearsToIllustrate, so years not written below, or every year for other
        // product codes, come out as zero.
        NAARArray = new List<double?>((int)(YearsToIllustrate));
        NAARArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0.0), (int)(YearsToIllustrate)));

        if (SegmentProductCode == PFXProductCodeTerm)
        {
            // For this code the length comes from the two input arrays instead of
            // YearsToIllustrate, so the result can be shorter or longer than the illustration.
            AsHelper.Resize<double?>(ref NAARArray, AsHelper.GetMinLength(NPRRateArray, NPRRateTriggerArray));

            for (int NAAR_rateIndex = 0; NAAR_rateIndex < NAARArray.Count; NAAR_rateIndex++)
            {
                // Here the trigger is a multiplier, so a zero trigger gives zero rather than the
                // full amount. Example: amount 100000, NPR 250 and trigger 1 give 100000 × 0.75 =
                // 75000. A null entry in either array throws when .Value is read.
                NAARArray[NAAR_rateIndex] = SegmentAmount * (1d - NPRRateArray[NAAR_rateIndex].Value / 1000) * NPRRateTriggerArray[NAAR_rateIndex].Value;
            }
        }

        if (SegmentProductCode == SGProductCodeTerm || SegmentProductCode == SGOLDEQProductCode)
        {
            // This branch keeps the YearsToIllustrate length and reads each input through the
            // helper at the year index.
            for (YearIndexFromZero = FALSE_BOOLEAN_VALUE; YearIndexFromZero < YearsToIllustrate; YearIndexFromZero++)
            {
                NPRC_TriggerIndicator = AsHelper.ToInt(AsHelper.ItemAtIndex((System.Collections.IList)NPRRateTriggerArray, YearIndexFromZero));

                NPR = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)NPRRateArray, YearIndexFromZero));

                if (NPRC_TriggerIndicator == TRUE_BOOLEAN_VALUE)
                {
                    // Example: amount 50000 with NPR 120 gives 50000 × 0.88 = 44000.
                    NAARArray[YearIndexFromZero] = SegmentAmount * (1d - NPR / 1000);
                }

                // A trigger of 0 leaves the full segment amount at risk. A trigger other than 0 or
                // 1 leaves the zero set at initialization.
                if (NPRC_TriggerIndicator == FALSE_BOOLEAN_VALUE)
                {
                    NAARArray[YearIndexFromZero] = SegmentAmount;
                }
            }
        }

        // Returns the CallbackErrMessage constant on every path; the amounts reach the caller
        // through NAARArray.
        return CallbackErrMessage;
    }
}
}
