/*
 * Derives two figures for one illustration year: the billed premium after the previous year's
 * dividend is applied, and the cash left from this year's dividend after next year's premium. Both
 * are written into per-year arrays in the dividends collection. It reads the dividend array from
 * the dividends collection and the premium array and illustrated year count from the premiums
 * collection. It returns the same dictionary it was given.
 */
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_WLIllustrationCalcDividendsPremiumRedOpt
    {
        /// <summary>
        /// Resolved once from the Ninject kernel at type initialization and shared by all calls.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// YearIndex is zero-based. The dividend array is read at YearIndex - 1 and YearIndex, the
        /// premium array at YearIndex and YearIndex + 1, and both written arrays at YearIndex.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int YearIndex, Dictionary<string, object> DividendsDataCollection, Dictionary<string, object> PremiumsDataCollection)
        {
            double Dbl_Function_INF = AsHelper.ToDouble(999999999999L);
            int Int_Function_One = AsHelper.ToInt(1);
            double Dbl_Function_One = AsHelper.ToDouble(1);
            double Dbl_Function_Zero = AsHelper.ToDouble(0);
            int Int_Function_Zero = AsHelper.ToInt(0);
            int Int_Function_File_InitIndexOffset = AsHelper.ToInt(-1);
            double Dbl_Function_File_InitValue = AsHelper.ToDouble(-1d);
            string Str_Function_Checked = System.Convert.ToString("CHECKED");
            string Str_Function_UnChecked = System.Convert.ToString("UNCHECKED");
            bool Bool_Function_True = AsHelper.ToBool(true);
            bool Bool_Function_False = AsHelper.ToBool(false);
            string Str_Function_FedTaxBracket_One = System.Convert.ToString("01");
            string Str_Function_FedTaxBracket_Zero = System.Convert.ToString("00");
            int Int_Function_OperationIndex_One = AsHelper.ToInt(1);
            int Int_Function_OperationIndex_Zero = AsHelper.ToInt(0);
            string Str_Function_Activity_NA = System.Convert.ToString("NA");
            double Dbl_Function_Pi = AsHelper.ToDouble(3.141592);
            int Int_Function_LoopCountInit = AsHelper.ToInt(2);
            int Int_WLIllustCalcWLLifePremiumPayingPeriod = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            double CalcCashPremiumAmount = Dbl_Function_Zero;
            List<double?> Tuple_WLIllustCalcDividends_TotalDividendAmountArray = new List<double?>(AsHelper.ToInt(0));
            Tuple_WLIllustCalcDividends_TotalDividendAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_WLIllustCalcDividends_TotalDividendAmountArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "TotalDividendAmountArrayKey");
            // Year 0 has no earlier dividend, so the whole premium is billed that year.
            if (YearIndex > Int_Function_Zero)
            {
                CalcCashPremiumAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(Tuple_WLIllustCalcDividends_TotalDividendAmountArray, YearIndex - Int_Function_One));
            }
            List<double?> Tuple_WLIllustCalcDividends_TotalPremiumArray = new List<double?>(AsHelper.ToInt(0));
            Tuple_WLIllustCalcDividends_TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_WLIllustCalcDividends_TotalPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
            double CalcBilledPremiumAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(Tuple_WLIllustCalcDividends_TotalPremiumArray, YearIndex));
            // Billed premium is this year's premium less last year's dividend, floored at 0:
            // premium 1000 and dividend 400 give 600, while a dividend of 1200 gives 0.
            double CalcDivPremiumBilledAmount = AsHelper.MaxOf(CalcBilledPremiumAmount - CalcCashPremiumAmount, Dbl_Function_Zero);
            List<double?> Tuple_WLIllustCalcDividends_PremiumBilledArray = new List<double?>(AsHelper.ToInt(0));
            Tuple_WLIllustCalcDividends_PremiumBilledArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_WLIllustCalcDividends_PremiumBilledArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PremiumBilledArrayKey");
            Tuple_WLIllustCalcDividends_PremiumBilledArray[YearIndex] = CalcDivPremiumBilledAmount;
            AsHelper.CollectionSetValue(DividendsDataCollection, "PremiumBilledArrayKey", Tuple_WLIllustCalcDividends_PremiumBilledArray);
            double CalcMinusCashPremiumAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(Tuple_WLIllustCalcDividends_TotalDividendAmountArray, YearIndex));
            double CalcAddCashPremiumAmount = Dbl_Function_Zero;
            // Next year's premium is subtracted only before the final illustrated year; with 10
            // years, YearIndex 9 uses 0, so the whole dividend is paid as cash.
            if (YearIndex < (Int_WLIllustCalcWLLifePremiumPayingPeriod - Int_Function_One))
            {
                CalcAddCashPremiumAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(Tuple_WLIllustCalcDividends_TotalPremiumArray, YearIndex + Int_Function_One));
            }
            // Cash is this year's dividend less next year's premium, floored at 0: dividend 1200
            // and next premium 1000 give 200.
            double CalcNowCampPremiumAmount = AsHelper.MaxOf(CalcMinusCashPremiumAmount - CalcAddCashPremiumAmount, Dbl_Function_Zero);
            List<double?> Tuple_WLIllustCalcDividends_CashArray = new List<double?>(AsHelper.ToInt(0));
            Tuple_WLIllustCalcDividends_CashArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_WLIllustCalcDividends_CashArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "CashArrayKey");
            Tuple_WLIllustCalcDividends_CashArray[YearIndex] = CalcNowCampPremiumAmount;
            AsHelper.CollectionSetValue(DividendsDataCollection, "CashArrayKey", Tuple_WLIllustCalcDividends_CashArray);
            return DividendsDataCollection;
        }
    }
}
