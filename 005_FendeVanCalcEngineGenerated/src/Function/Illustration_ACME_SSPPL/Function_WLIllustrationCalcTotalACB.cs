/*
 * Computes a running balance for each year, stored under ACB keys, from per-year premium lists
 * held in a shared string-keyed dictionary, and writes two lists of it back into that dictionary.
 * Execute reads the year count, the premium frequency and seven per-year lists. When the frequency
 * is "12", it rebuilds the policy fee list from monthly fees times twelve. One loop then carries a
 * running total across years, rounded to two decimals and never floored, and records it in the
 * preliminary list and its zero-floored value in the ACB list. Both lists are stored back under
 * the keys they came from, and the dictionary that was passed in is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    
    /// <summary>
    /// Holds no state besides the shared helper; every value Execute needs comes from the
    /// dictionary argument and goes back to it.
    /// </summary>
    public static class Function_WLIllustrationCalcTotalACB
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the type is first initialized, then shared by
        /// every call; if resolution throws, the error surfaces as a TypeInitializationException on
        /// first use of the class.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Reads YearsToIllustrateKey, PremiumFrequencyKey and the list keys below from
        /// PremiumsDataCollection and writes results into it; the return value is that same
        /// dictionary object, not a new one.
        /// </summary>
        public static Dictionary<string, object> Execute(
            IllustrationContext illusCtx,
            Dictionary<string, object> PremiumsDataCollection
        )
        {
            #region Local Variables
            Double Literal999999999999Precision2DecPoints = 0;
            Int32 Literal1 = 0;
            Double Literal1Precision2DecPoints = 0;
            Double Literal0Precision2DecPoints = 0;
            Int32 Literal0 = 0;
            Int32 LiteralMinus1 = 0;
            Double LiteralMinus1Precision2DecPoints = 0;
            string LiteralCHECKED = string.Empty;
            string LiteralUNCHECKED = string.Empty;
            Boolean LiteralTrue = false;
            Boolean LiteralFalse = false;
            string Literal01 = string.Empty;
            string Literal00 = string.Empty;
            Int32 Literal1Int = 0;
            Int32 Literal0Int = 0;
            string LiteralNA = string.Empty;
            Double Literal_PIPrecision20DecPoints = 0;
            Int32 Literal2 = 0;
            string Literal_01 = string.Empty;
            string Literal_02 = string.Empty;
            string Literal01B = string.Empty;
            string Literal_03 = string.Empty;
            string Literal01C = string.Empty;
            string Literal12 = string.Empty;
            string Literal99 = string.Empty;
            string LiteralT10 = string.Empty;
            string LiteralT10RPB = string.Empty;
            string LiteralT15 = string.Empty;
            string LiteralT20 = string.Empty;
            string LiteralT30 = string.Empty;
            string Literal01E = string.Empty;
            string Literal02 = string.Empty;
            string Literal_032 = string.Empty;
            string Literal01F = string.Empty;
            string Literal032 = string.Empty;
            string Literal022 = string.Empty;
            string Literal042 = string.Empty;
            string Literal00B = string.Empty;
            Int32 Literal100 = 0;
            Int32 Literal85 = 0;
            Int32 Literal70 = 0;
            Int32 Literal_70 = 0;
            Int32 Literal_20 = 0;
            Int32 Literal_55 = 0;
            Int32 Literal10 = 0;
            Int32 Literal60 = 0;
            Int32 Literal_60 = 0;
            Int32 Literal_70B = 0;
            Int32 Literal_70C = 0;
            Int32 Literal_25 = 0;
            Int32 Literal17 = 0;
            Int32 Literal18 = 0;
            Int32 Literal16 = 0;
            Int32 Literal9 = 0;
            Double Literal_1_0035Precision3DecPoints = 0;
            Int32 Literal8 = 0;
            Double Literal_0_09Precision2DecPoints = 0;
            string Literal37 = string.Empty;
            string Literal01G = string.Empty;
            string Literal35 = string.Empty;
            string Literal20 = string.Empty;
            string Literal07 = string.Empty;
            string Literal00C = string.Empty;
            string Literal01H = string.Empty;
            string Literal02B = string.Empty;
            string Literal00D = string.Empty;
            string Literal01I = string.Empty;
            string Literal02C = string.Empty;
            string Literal00E = string.Empty;
            string Literal04 = string.Empty;
            string Literal71 = string.Empty;
            string Literal34 = string.Empty;
            string Literal01J = string.Empty;
            string Literal02D = string.Empty;
            string Literal03C = string.Empty;
            string Literal04B = string.Empty;
            string Literal_04 = string.Empty;
            string Literal22 = string.Empty;
            string Literal34B = string.Empty;
            string Literal75 = string.Empty;
            string Literal76 = string.Empty;
            string Literal77 = string.Empty;
            string Literal78 = string.Empty;
            string Literal08 = string.Empty;
            string Literal80 = string.Empty;
            string Literal71B = string.Empty;
            Double Literal_100Precision20DecPoints = 0;
            string LiteralSLFSSPPLBASELIMPAY10 = string.Empty;
            string LiteralSLFSSPPLBASELIMPAY15 = string.Empty;
            string LiteralSLFSSPPLBASELIMPAY20 = string.Empty;
            string LiteralSLFSSPPLBASEYRT100 = string.Empty;
            string TokenAnchor = string.Empty;
            Double Literal_100Precision2DecPoints = 0;
            string Literal01K = string.Empty;
            string Literal02E = string.Empty;
            string Literal03D = string.Empty;
            string Literal01L = string.Empty;
            string Literal02F = string.Empty;
            string Literal1618 = string.Empty;
            Int32 YearsToIllustrate = 0;
            string PFrequency = string.Empty;
            // Index for the monthly-fee conversion loop, declared with the other locals instead of
            // inside the for statement.
            int i_8 = 0;
            #endregion Local Variables
            // Literals
            Literal999999999999Precision2DecPoints = AsHelper.ToDouble(999999999999);
            Literal1 = AsHelper.ToInt(1);
            Literal1Precision2DecPoints = AsHelper.ToDouble(1);
            Literal0Precision2DecPoints = AsHelper.ToDouble(0);
            Literal0 = AsHelper.ToInt(0);
            LiteralMinus1 = AsHelper.ToInt(-1);
            LiteralMinus1Precision2DecPoints = AsHelper.ToDouble(-1);
            LiteralCHECKED = Convert.ToString("CHECKED");
            LiteralUNCHECKED = Convert.ToString("UNCHECKED");
            LiteralTrue = AsHelper.ToBool(true);
            LiteralFalse = AsHelper.ToBool(false);
            Literal01 = Convert.ToString("01");
            Literal00 = Convert.ToString("00");
            Literal1Int = AsHelper.ToInt(1);
            // Literal0Int is the starting index of the compute loop, so years are walked from
            // index 0.
            Literal0Int = AsHelper.ToInt(0);
            LiteralNA = Convert.ToString("NA");
            Literal_PIPrecision20DecPoints = AsHelper.ToDouble(3.141592);
            Literal2 = AsHelper.ToInt(2);
            Literal_01 = Convert.ToString("01");
            Literal_02 = Convert.ToString("02");
            Literal01B = Convert.ToString("01");
            Literal_03 = Convert.ToString("03");
            Literal01C = Convert.ToString("01");
            Literal12 = Convert.ToString("12");
            Literal99 = Convert.ToString("99");
            LiteralT10 = Convert.ToString("T10");
            LiteralT10RPB = Convert.ToString("T10RPB");
            LiteralT15 = Convert.ToString("T15");
            LiteralT20 = Convert.ToString("T20");
            LiteralT30 = Convert.ToString("T30");
            Literal01E = Convert.ToString("01");
            Literal02 = Convert.ToString("02");
            Literal_032 = Convert.ToString("03");
            Literal01F = Convert.ToString("01");
            Literal032 = Convert.ToString("03");
            Literal022 = Convert.ToString("02");
            Literal042 = Convert.ToString("04");
            Literal00B = Convert.ToString("00");
            Literal100 = AsHelper.ToInt(100);
            Literal85 = AsHelper.ToInt(85);
            Literal70 = AsHelper.ToInt(70);
            Literal_70 = AsHelper.ToInt(70);
            Literal_20 = AsHelper.ToInt(20);
            Literal_55 = AsHelper.ToInt(55);
            Literal10 = AsHelper.ToInt(10);
            Literal60 = AsHelper.ToInt(60);
            Literal_60 = AsHelper.ToInt(60);
            Literal_70B = AsHelper.ToInt(70);
            Literal_70C = AsHelper.ToInt(70);
            Literal_25 = AsHelper.ToInt(25);
            Literal17 = AsHelper.ToInt(17);
            Literal18 = AsHelper.ToInt(18);
            Literal16 = AsHelper.ToInt(16);
            Literal9 = AsHelper.ToInt(9);
            Literal_1_0035Precision3DecPoints = AsHelper.ToDouble(1.035);
            Literal8 = AsHelper.ToInt(8);
            Literal_0_09Precision2DecPoints = AsHelper.ToDouble(0.09);
            Literal37 = Convert.ToString("37");
            Literal01G = Convert.ToString("01");
            Literal35 = Convert.ToString("35");
            Literal20 = Convert.ToString("20");
            Literal07 = Convert.ToString("07");
            Literal00C = Convert.ToString("00");
            Literal01H = Convert.ToString("01");
            Literal02B = Convert.ToString("02");
            Literal00D = Convert.ToString("00");
            Literal01I = Convert.ToString("01");
            Literal02C = Convert.ToString("02");
            Literal00E = Convert.ToString("00");
            Literal04 = Convert.ToString("04");
            Literal71 = Convert.ToString("71");
            Literal34 = Convert.ToString("34");
            Literal01J = Convert.ToString("01");
            Literal02D = Convert.ToString("02");
            Literal03C = Convert.ToString("03");
            Literal04B = Convert.ToString("04");
            Literal_04 = Convert.ToString("04");
            Literal22 = Convert.ToString("22");
            Literal34B = Convert.ToString("34");
            Literal75 = Convert.ToString("75");
            Literal76 = Convert.ToString("76");
            Literal77 = Convert.ToString("77");
            Literal78 = Convert.ToString("78");
            Literal08 = Convert.ToString("08");
            Literal80 = Convert.ToString("80");
            Literal71B = Convert.ToString("71");
            Literal_100Precision20DecPoints = AsHelper.ToDouble(100);
            LiteralSLFSSPPLBASELIMPAY10 = Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
            LiteralSLFSSPPLBASELIMPAY15 = Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
            LiteralSLFSSPPLBASELIMPAY20 = Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
            LiteralSLFSSPPLBASEYRT100 = Convert.ToString("SLF_SSPPL_BASE_YRT100");
            TokenAnchor = Convert.ToString("ANCHOR");
            Literal_100Precision2DecPoints = AsHelper.ToDouble(100);
            Literal01K = Convert.ToString("01");
            Literal02E = Convert.ToString("02");
            Literal03D = Convert.ToString("03");
            Literal01L = Convert.ToString("01");
            Literal02F = Convert.ToString("02");
            Literal1618 = Convert.ToString("1618");
            // Read Input
            YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            // Convert.ToString turns a null entry into an empty string, which fails the "12" test
            // and keeps the list read under PolicyFeeArrayKey.
            PFrequency = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));
            // Each list is first built as YearsToIllustrate zeros and then replaced by the list
            // stored under its key, so later steps read the stored values; the cast throws
            // InvalidCastException if the stored value is a non-null object of another type.
            List<double?> PolicyFeeArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
            PolicyFeeArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
            PolicyFeeArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeArrayKey");
            List<double?> PrimaryTotalCTBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
            PrimaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
            PrimaryTotalCTBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");
            List<double?> SecondaryTotalCTBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
            SecondaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
            SecondaryTotalCTBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");
            List<double?> FullYearInsuranceCostArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
            FullYearInsuranceCostArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
            FullYearInsuranceCostArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearInsuranceCostArrayKey");
            // The two ACB lists are written by index in the loop below, so the stored lists need
            // at least YearsToIllustrate entries or the List indexer throws
            // ArgumentOutOfRangeException.
            List<double?> ACBPreliminaryArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
            ACBPreliminaryArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
            ACBPreliminaryArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ACBPreliminaryArrayKey");
            List<double?> ACBArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
            ACBArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
            ACBArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ACBArrayKey");
            List<double?> TotalNCPIAmountArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
            TotalNCPIAmountArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
            TotalNCPIAmountArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalNCPIAmountArrayKey");
            // Ordinal string equality against Literal12, which holds "12": exactly "12" switches
            // to monthly fees, while any other text, such as " 12" or "12.0", keeps the fee list
            // read above.
            if (PFrequency == Literal12)
            {
                List<double?> MonthlyPolicyFeeArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
                MonthlyPolicyFeeArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
                // Read only on the monthly path; its values overwrite the fee list read under
                // PolicyFeeArrayKey.
                MonthlyPolicyFeeArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPolicyFeeArrayKey");
                // PolicyFeeArray is resized through AsHelper by reference, to the length
                // GetMinLength reports for the monthly list, and the loop follows the resized
                // count, so the compute loop reads fees derived from the monthly values.
                AsHelper.Resize(ref PolicyFeeArray, AsHelper.GetMinLength(MonthlyPolicyFeeArray));
                for (i_8 = 0; i_8 < PolicyFeeArray.Count; i_8++)
                {
                    // Monthly fee times 12 gives the yearly fee, e.g. 10.50 a month becomes
                    // 126.00; a null monthly entry makes .Value throw InvalidOperationException.
                    PolicyFeeArray[i_8] = MonthlyPolicyFeeArray[i_8].Value * 12;
                }
            }
            // Compute
            double PreviousACBValue = Literal0Precision2DecPoints;
            double CurrentACBValue = Literal0Precision2DecPoints;
            double FullYearInsuranceCost = Literal0Precision2DecPoints;
            double CurrentPolicyFee = Literal0Precision2DecPoints;
            double CurrentPrimaryTotalCTBPremium = Literal0Precision2DecPoints;
            double CurrentSecondaryTotalCTBPremium = Literal0Precision2DecPoints;
            double CurrentNCPI = Literal0Precision2DecPoints;
            int i_28_B = Literal0Int;
            // One pass per illustrated year; PolicyYear is the zero-based index into every
            // per-year list.
            for (; i_28_B < YearsToIllustrate; i_28_B++)
            {
                int PolicyYear = i_28_B;
                CurrentPolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(PolicyFeeArray, PolicyYear));
                CurrentPrimaryTotalCTBPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(PrimaryTotalCTBPremiumArray, PolicyYear));
                CurrentSecondaryTotalCTBPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(SecondaryTotalCTBPremiumArray, PolicyYear));
                FullYearInsuranceCost = AsHelper.ToDouble(AsHelper.ItemAtIndex(FullYearInsuranceCostArray, PolicyYear));
                CurrentNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalNCPIAmountArray, PolicyYear));
                // New balance = previous balance + full-year insurance cost + policy fee - NCPI
                // amount + primary and secondary CTB premiums, rounded to two decimals every year
                // so the carried value keeps no more than two decimals; the unfloored value is the
                // one carried, so a negative balance lowers later years.
                PreviousACBValue = AsHelper.ToDouble(AsHelper.Round(PreviousACBValue + FullYearInsuranceCost + CurrentPolicyFee - CurrentNCPI + CurrentPrimaryTotalCTBPremium + CurrentSecondaryTotalCTBPremium, 2));
                // The reported ACB is the running total floored at zero. Example: year 0 with cost
                // 100, fee 50, NCPI 400 and no premiums gives -250, so preliminary is -250 and ACB
                // is 0; year 1 with cost 120 and fee 50 gives -80, ACB 0; year 2 with cost 100 and
                // fee 50 gives 70, so ACB is 70, not 150, because the negative total was carried.
                CurrentACBValue = AsHelper.MaxOf(Literal0Precision2DecPoints, PreviousACBValue);
                // Both output lists use the same index as the inputs, so entry i in each belongs
                // to year index i.
                ACBPreliminaryArray[PolicyYear] = PreviousACBValue;
                ACBArray[PolicyYear] = CurrentACBValue;
            }
            // The lists go back under the keys they were read from, overwriting those entries;
            // Function_WLIllustrationCalcTotalCDA reads ACBArrayKey, so this write has to come
            // first for it to see these balances.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ACBPreliminaryArrayKey", ACBPreliminaryArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ACBArrayKey", ACBArray);
            // Write Output
            return PremiumsDataCollection;
        }
    }
}
