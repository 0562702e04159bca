/*
 * Works out TDB premium arrays for a primary and a secondary side from premium arrays already
 * stored in a shared dictionary, then writes the results back into that dictionary.
 * Base-with-policy-fee, term, ADB, CTB, GIB and BVPB arrays are read by key and summed element by
 * element into one total per index. Each total is scaled by 0.01 into a factor, that factor is
 * multiplied by each side's COI rate and rounded to two places, and monthly figures are taken as
 * 0.09 of each premium. The caller gets back the same dictionary instance with four added entries,
 * and each stage reads lists built by the stage before it.
 */
using FendeVan.Engine.Library;
using System;
using System.Linq;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Collections.Generic;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Stateless apart from the shared helper, so one PremiumsDataCollection can be passed through
    /// this step and the caller's own instance is what gets updated and returned.
    /// </summary>
    public static class Function_WLIllustrationCalcTDBPremium
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the type is initialised and shared by every
        /// call; if resolution throws, the runtime reports it as a TypeInitializationException on
        /// first use of this class, not at the call site.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Function with name 'WLIllustrationCalcTDBPremium', adds the TDB premiums
        ///  to the premiums data collection and returns it.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,Dictionary<string,object> PremiumsDataCollection)
        {
            double DECIMAL_VALUE_ONE = AsHelper.ToDouble(999999999999D);
            int ZERO_VALUE = AsHelper.ToInt(1);
            double DECIMAL_ZERO_VALUE = AsHelper.ToDouble(1);
            double DECIMAL_VALUE_ZERO = AsHelper.ToDouble(0);
            int INT_VALUE_ZERO = AsHelper.ToInt(0);
            int PREMIUM_PERIOD_START_YEAR = AsHelper.ToInt(-1);
            double PERIOD_START_YEAR = AsHelper.ToDouble(-1);
            string CHECKED = System.Convert.ToString("CHECKED");
            string UNCHECKED = System.Convert.ToString("UNCHECKED");
            bool BOOLEAN_TRUE_VALUE = AsHelper.ToBool(true);
            bool BOOLEAN_FALSE_VALUE = AsHelper.ToBool(false);
            string STRING_PRODUCT_CODE_1 = System.Convert.ToString("01");
            string STRING_PRODUCT_CODE_2 = System.Convert.ToString("00");
            int INT_PRODUCT_CODE_1 = AsHelper.ToInt(1);
            int INT_PRODUCT_CODE_2 = AsHelper.ToInt(0);
            string SIMPLIFIED_ISSUE = System.Convert.ToString("NA");
            double LARGER_DECIMAL_VALUE_ONE = AsHelper.ToDouble(3.141592);
            int SET_SEARCH_INDEX = AsHelper.ToInt(2);
            string STRING_DATABASE_CODE_PAR_MULTI = System.Convert.ToString("01");
            string STRING_DATABASE_CODE_COVSIMPL = System.Convert.ToString("02");
            string STRING_COVERAGE_PHASE_PRIMARY = System.Convert.ToString("01");
            string STRING_COVERAGE_PHASE_ADDITIONAL = System.Convert.ToString("03");
            string STRING_COVERAGE_INDICATOR_EMB = System.Convert.ToString("01");
            string STRING_COVERAGE_STATUS_APPROVED = System.Convert.ToString("12");
            string STRING_COVERAGE_STATUS_PENDING = System.Convert.ToString("99");
            string STRING_RATE_CLASS_TERM10 = System.Convert.ToString("T10");
            string STRING_RATE_CLASS_TERM10_AND_RPB = System.Convert.ToString("T10RPB");
            string STRING_RATE_CLASS_TERM15 = System.Convert.ToString("T15");
            string STRING_RATE_CLASS_TERM20 = System.Convert.ToString("T20");
            string STRING_RATE_CLASS_TERM30 = System.Convert.ToString("T30");
            string STRING_INS_OPT_OPTION_STRONG = System.Convert.ToString("01");
            string STRING_INS_OPT_OPTION_EXTRA_STRONG = System.Convert.ToString("02");
            string STRING_COVERAGE_TYPE_ADDITIONAL_BENEFIT = System.Convert.ToString("03");
            string STRING_PREMIUM_MODE_ANNUAL = System.Convert.ToString("01");
            string STRING_PREMIUM_MODE_MONTHLY = System.Convert.ToString("03");
            string STRING_PREMIUM_MODE_QUARTERLY = System.Convert.ToString("02");
            string STRING_PREMIUM_MODE_SEMIANNUAL = System.Convert.ToString("04");
            string STRING_INS_OPT_CODE_NONE_SELECTED = System.Convert.ToString("00");
            int INT_3_DECIMAL = AsHelper.ToInt(100);
            int INT_CTB_PAYOUTTERM = AsHelper.ToInt(85);
            int INT_MATURITYAGE_FOR_CTB = AsHelper.ToInt(70);
            int INT_MATURITYAGE_FOR_CTBT = AsHelper.ToInt(70);
            int INT_CTMAXAGE_FOR_AGE_LESS_10 = AsHelper.ToInt(20);
            int INT_PREMIUMPAYMODE = AsHelper.ToInt(55);
            int INT_YEAR_DIFF = AsHelper.ToInt(10);
            int INT_ATTAINED_AGE = AsHelper.ToInt(60);
            int INT_ENDTERM = AsHelper.ToInt(60);
            int INT_TUD_MATURITYAGE_MIN = AsHelper.ToInt(70);
            int INT_TUD_PAYOUTTERM_MAX = AsHelper.ToInt(70);
            int INT_RT_PREMIUMPAYMODE = AsHelper.ToInt(25);
            int INT_RPB_MATURITYAGE = AsHelper.ToInt(17);
            int INT_YEAR_AGE_18 = AsHelper.ToInt(18);
            int INT_PAYOUTACCOUNTAGE2 = AsHelper.ToInt(16);
            int INT_ZERO = AsHelper.ToInt(0);
            double PREMIUM_RATE_98PERCENT = AsHelper.ToDouble(1.035);
            int INT_8 = AsHelper.ToInt(8);
            // The one local in this block that feeds the arithmetic below: each primary and
            // secondary TDB premium is multiplied by 0.09 to get its monthly figure.
            double DECIMAL_VALUE_94_LOAD = AsHelper.ToDouble(0.09);
            string STRING_BUSINESS_EXCHANGE_TYPE_37 = System.Convert.ToString("37");
            string STRING_PRODUCT_CODE_01_01 = System.Convert.ToString("01");
            string STRING_PRODUCT_CODE_3535 = System.Convert.ToString("35");
            string STRING_PRODUCT_CODE_20 = System.Convert.ToString("20");
            string STRING_PRODUCT_CODE_07 = System.Convert.ToString("07");
            string STRING_PRODUCT_CODE_00 = System.Convert.ToString("00");
            string STRING_PRODUCT_CODE_01_02 = System.Convert.ToString("01");
            string STRING_PRODUCT_CODE_02_01 = System.Convert.ToString("02");
            string STRING_PRODUCT_CODE_00_00 = System.Convert.ToString("00");
            string STRING_PRODUCT_CODE_01_01_01 = System.Convert.ToString("01");
            string STRING_PRODUCT_CODE_02_02 = System.Convert.ToString("02");
            string STRING_PRODUCT_CODE_00_02 = System.Convert.ToString("00");
            string STRING_PRODUCT_CODE_04 = System.Convert.ToString("04");
            string STRING_PRODUCT_CODE_71 = System.Convert.ToString("71");
            string STRING_PRODUCT_CODE_34 = System.Convert.ToString("34");
            string STRING_PRODUCT_CODE_01_03 = System.Convert.ToString("01");
            string STRING_PRODUCT_CODE_01_runderscore_02 = System.Convert.ToString("02");
            string STRING_PRODUCT_CODE_03 = System.Convert.ToString("03");
            string STRING_PRODUCT_CODE_01_04_04 = System.Convert.ToString("04");
            string STRING_PRODUCT_CODE_01_04_04_04 = System.Convert.ToString("04");
            string STRING_PRODUCT_CODE_22 = System.Convert.ToString("22");
            string STRING_PRODUCT_CODE_34_01 = System.Convert.ToString("34");
            string STRING_PRODUCT_CODE_75 = System.Convert.ToString("75");
            string STRING_PRODUCT_CODE_76 = System.Convert.ToString("76");
            string STRING_PRODUCT_CODE_77 = System.Convert.ToString("77");
            string STRING_PRODUCT_CODE_78 = System.Convert.ToString("78");
            string STRING_PRODUCT_CODE_08 = System.Convert.ToString("08");
            string STRING_PRODUCT_CODE_80 = System.Convert.ToString("80");
            string STRING_PRODUCT_CODE_72_01 = System.Convert.ToString("71");
            double MULTIPLY_PERCENT_100 = AsHelper.ToDouble(100d);
            string STRING_INSURED_01 = System.Convert.ToString("01");
            string STRING_INSURED_02 = System.Convert.ToString("02");
            string STRING_INSURED_03 = System.Convert.ToString("03");
            string STRING_SCHEDULE_VALUE_1C06 = System.Convert.ToString("01");
            string STRING_SCHEDULE_VALUE_1C07 = System.Convert.ToString("02");
            string STRING_SCHEDULE_VALUE_1C08 = System.Convert.ToString("03");
            string STRING_SCHEDULE_VALUE_1C16 = System.Convert.ToString("04");
            string SCHEDULE_CODE_ADCO = System.Convert.ToString("05");
            string SCHEDULE_CODE_A = System.Convert.ToString("52");
            string SCHEDULE_CODE_B = System.Convert.ToString("53");
            string SCHEDULE_CODE_C = System.Convert.ToString("520");
            string SCHEDULE_CODE_D = System.Convert.ToString("530");
            string SCHEDULE_CODE_E = System.Convert.ToString("161");
            string SCHEDULE_CODE_F = System.Convert.ToString("162");
            string SCHEDULE_CODE_G = System.Convert.ToString("163");
            string SCHEDULE_CODE_H = System.Convert.ToString("164");
            string SCHEDULE_CODE_I = System.Convert.ToString("1618");
            string SCHEDULE_ADADISTWUSA_06 = System.Convert.ToString("06");
            string SCHEDULE_ADADISTWUSA_07 = System.Convert.ToString("07");
            string SCHEDULE_ADELARP_08 = System.Convert.ToString("08");
            string SCHEDULE_ADELARP_09 = System.Convert.ToString("09");
            // Each input list starts empty, with capacity 0 and nothing added by Repeat, and is
            // then replaced by the list read from PremiumsDataCollection. That means the lists
            // used below are the caller's objects, not copies made here.
            List<double? >ListOfDouble_TotalBasePremiumWithPolFee = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_TotalBasePremiumWithPolFee.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
            List<double? >ListOfDouble_PrimaryTotalTermPremium = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_PrimaryTotalTermPremium.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
            List<double? >ListOfDouble_PrimaryAdditionalTotalTermPremium = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_PrimaryAdditionalTotalTermPremium.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
            List<double? >ListOfDouble_SecondaryTotalTermPremium = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_SecondaryTotalTermPremium.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
            List<double? >ListOfDouble_SecondaryAdditionalTotalTermPremium = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_SecondaryAdditionalTotalTermPremium.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
            List<double? >ListOfDouble_PrimaryTotalADBPremiumBlkCalc = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_PrimaryTotalADBPremiumBlkCalc.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
            List<double? >ListOfDouble_SecondaryTotalADBPremiumBlkCalc = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_SecondaryTotalADBPremiumBlkCalc.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
            List<double? >ListOfDouble_PrimaryTotalCTBPremiumBlkCalc = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_PrimaryTotalCTBPremiumBlkCalc.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
            List<double? >ListOfDouble_SecondaryTotalCTBPremiumBlkCalc = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_SecondaryTotalCTBPremiumBlkCalc.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
            List<double? >ListOfDouble_TotalGIBPremiumBlkCalc = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_TotalGIBPremiumBlkCalc.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
            List<double? >ListOfDouble_TotalBVPBPremiumBlkCalc = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_TotalBVPBPremiumBlkCalc.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
            // Output and intermediate lists start empty and get their length from the Resize call
            // just before the loop that fills them.
            List<double? >ListOfDouble_Phase3PeriodicPremium = new List<double? >();
            List<double? >ListOfDouble_Phase3TotalADBPremiumBlkCalc = new List<double? >();
            List<double? >ListOfDouble_Phase3TotalCTBPremiumBlkCalc = new List<double? >();
            List<double? >ListOfDouble_TotalRiderPremium = new List<double? >();
            List<double? >ListOfDouble_TotalPremiumToCalcTDBPremium = new List<double? >();
            List<double? >ListOfDouble_TDBFactor = new List<double? >();
            List<double? >ListOfDouble_PrimaryTDBPremium = new List<double? >();
            List<double? >ListOfDouble_MonthlyPrimaryTDBPremium = new List<double? >();
            List<double? >ListOfDouble_SecondaryTDBPremium = new List<double? >();
            List<double? >ListOfDouble_MonthlySecondaryTDBPremium = new List<double? >();
// The cast assumes each stored value is a List<double?>. Any other stored type makes the cast
// throw InvalidCastException before any TDB output is written.
ListOfDouble_TotalBasePremiumWithPolFee = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumWithPolFeeArrayKey");

ListOfDouble_PrimaryTotalTermPremium = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey");

ListOfDouble_PrimaryAdditionalTotalTermPremium = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey");

ListOfDouble_SecondaryTotalTermPremium = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey");

ListOfDouble_SecondaryAdditionalTotalTermPremium = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey");

ListOfDouble_PrimaryTotalADBPremiumBlkCalc = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey");

ListOfDouble_SecondaryTotalADBPremiumBlkCalc = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey");

ListOfDouble_PrimaryTotalCTBPremiumBlkCalc = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");

ListOfDouble_SecondaryTotalCTBPremiumBlkCalc = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");

ListOfDouble_TotalGIBPremiumBlkCalc = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalGIBPremiumArrayKey");

ListOfDouble_TotalBVPBPremiumBlkCalc = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBVPBPremiumArrayKey");

// Phase-3 periodic premium is the element-wise sum of the four term arrays, primary and additional
// for both sides. The loop indexes all four inputs at the same position, so the length given by
// Resize must not exceed the shortest of them.
AsHelper.Resize<double?>(ref ListOfDouble_Phase3PeriodicPremium, AsHelper.GetMinLength(ListOfDouble_PrimaryTotalTermPremium, ListOfDouble_PrimaryAdditionalTotalTermPremium, ListOfDouble_SecondaryTotalTermPremium, ListOfDouble_SecondaryAdditionalTotalTermPremium));
for (int counter = 0;counter < ListOfDouble_Phase3PeriodicPremium.Count;counter++)
{
// Each (double) cast unwraps a double? and throws InvalidOperationException if that element is
// null, so every input element in range must hold a value. Example: 100 + 20 + 80 + 10 gives 210.
ListOfDouble_Phase3PeriodicPremium[counter] = (double)ListOfDouble_PrimaryTotalTermPremium[counter]+(double)ListOfDouble_PrimaryAdditionalTotalTermPremium[counter]+(double)ListOfDouble_SecondaryTotalTermPremium[counter]+(double)ListOfDouble_SecondaryAdditionalTotalTermPremium[counter];
}
;
// Despite its name, this list holds primary ADB plus primary CTB at each index.
AsHelper.Resize<double?>(ref ListOfDouble_Phase3TotalADBPremiumBlkCalc, AsHelper.GetMinLength(ListOfDouble_PrimaryTotalADBPremiumBlkCalc, ListOfDouble_PrimaryTotalCTBPremiumBlkCalc));
for (int counter = 0;counter < ListOfDouble_Phase3TotalADBPremiumBlkCalc.Count;counter++)
{
ListOfDouble_Phase3TotalADBPremiumBlkCalc[counter] = (double)ListOfDouble_PrimaryTotalADBPremiumBlkCalc[counter]+(double)ListOfDouble_PrimaryTotalCTBPremiumBlkCalc[counter];
}
;
// Likewise, this list holds secondary ADB plus secondary CTB at each index. Together with the
// previous list it covers both riders for both sides.
AsHelper.Resize<double?>(ref ListOfDouble_Phase3TotalCTBPremiumBlkCalc, AsHelper.GetMinLength(ListOfDouble_SecondaryTotalADBPremiumBlkCalc, ListOfDouble_SecondaryTotalCTBPremiumBlkCalc));
for (int counter = 0;counter < ListOfDouble_Phase3TotalCTBPremiumBlkCalc.Count;counter++)
{
ListOfDouble_Phase3TotalCTBPremiumBlkCalc[counter] = (double)ListOfDouble_SecondaryTotalADBPremiumBlkCalc[counter]+(double)ListOfDouble_SecondaryTotalCTBPremiumBlkCalc[counter];
}
;
// The rider total adds the two combined ADB/CTB lists built above to the GIB and BVPB arrays, so
// those two loops must run before this one.
AsHelper.Resize<double?>(ref ListOfDouble_TotalRiderPremium, AsHelper.GetMinLength(ListOfDouble_Phase3TotalADBPremiumBlkCalc, ListOfDouble_Phase3TotalCTBPremiumBlkCalc, ListOfDouble_TotalGIBPremiumBlkCalc, ListOfDouble_TotalBVPBPremiumBlkCalc));
for (int counter = 0;counter < ListOfDouble_TotalRiderPremium.Count;counter++)
{
ListOfDouble_TotalRiderPremium[counter] = (double)ListOfDouble_Phase3TotalADBPremiumBlkCalc[counter]+(double)ListOfDouble_Phase3TotalCTBPremiumBlkCalc[counter]+(double)ListOfDouble_TotalGIBPremiumBlkCalc[counter]+(double)ListOfDouble_TotalBVPBPremiumBlkCalc[counter];
}
;
// The premium the TDB is charged on is base premium with policy fee, plus the phase-3 term sum,
// plus the rider total. Example: 1000 + 210 + 24.56 gives 1234.56.
AsHelper.Resize<double?>(ref ListOfDouble_TotalPremiumToCalcTDBPremium, AsHelper.GetMinLength(ListOfDouble_TotalBasePremiumWithPolFee, ListOfDouble_Phase3PeriodicPremium, ListOfDouble_TotalRiderPremium));
for (int counter = 0;counter < ListOfDouble_TotalPremiumToCalcTDBPremium.Count;counter++)
{
ListOfDouble_TotalPremiumToCalcTDBPremium[counter] = (double)ListOfDouble_TotalBasePremiumWithPolFee[counter]+(double)ListOfDouble_Phase3PeriodicPremium[counter]+(double)ListOfDouble_TotalRiderPremium[counter];
}
;
// One factor per total premium, with the same length as TotalPremiumToCalcTDBPremium.
AsHelper.Resize<double?>(ref ListOfDouble_TDBFactor, AsHelper.GetMinLength(ListOfDouble_TotalPremiumToCalcTDBPremium));
for (int counter = 0;counter < ListOfDouble_TDBFactor.Count;counter++)
{
// The total is scaled by 0.01 and then passed to TruncateNumber with 3 digits, not rounded.
// Example: 1234.56 becomes 12.3456 before that three-digit step.
ListOfDouble_TDBFactor[counter] = AsHelper.TruncateNumber((double)ListOfDouble_TotalPremiumToCalcTDBPremium[counter]*0.01,3);
}
;
// The COI rate lists follow the same pattern as the inputs above: an empty placeholder that is
// replaced by the stored list under the TDB COI rate key for each side.
List<double? >ListOfDouble_PrimaryCoiRate = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_PrimaryCoiRate.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
// This must be a List<double?> aligned index for index with the factor list, because the primary
// premium multiplies the two at the same position.
ListOfDouble_PrimaryCoiRate = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTDBCOIRateArrayKey");

List<double? >ListOfDouble_SecondaryCoiRate = new List<double? >(AsHelper.ToInt(0));
ListOfDouble_SecondaryCoiRate.AddRange(Enumerable.Repeat<double? >(0,AsHelper.ToInt(0)));
;
// The secondary side uses its own COI rate array but the same shared TDB factor, so both sides are
// charged on the combined total premium.
ListOfDouble_SecondaryCoiRate = (List<double? >)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTDBCOIRateArrayKey");

// Primary TDB premium is COI rate times factor, rounded to two places. Example: rate 2 and factor
// 12.345 give 24.69.
AsHelper.Resize<double?>(ref ListOfDouble_PrimaryTDBPremium, AsHelper.GetMinLength(ListOfDouble_PrimaryCoiRate, ListOfDouble_TDBFactor));
for (int counter = 0;counter < ListOfDouble_PrimaryTDBPremium.Count;counter++)
{
ListOfDouble_PrimaryTDBPremium[counter] = AsHelper.Round((double)ListOfDouble_PrimaryCoiRate[counter]*(double)ListOfDouble_TDBFactor[counter],2);
}
;
// The monthly figure is derived from the already rounded annual-style premium, so the rounding
// happens twice. Example: 24.69 × 0.09 = 2.2221, which rounds to 2.22.
AsHelper.Resize<double?>(ref ListOfDouble_MonthlyPrimaryTDBPremium, AsHelper.GetMinLength(ListOfDouble_PrimaryTDBPremium));
for (int counter = 0;counter < ListOfDouble_MonthlyPrimaryTDBPremium.Count;counter++)
{
ListOfDouble_MonthlyPrimaryTDBPremium[counter] = AsHelper.Round((double)ListOfDouble_PrimaryTDBPremium[counter]*(double)DECIMAL_VALUE_94_LOAD,2);
}
;
// Same formula as the primary side, built from the secondary COI rate list. Its length can differ
// from the primary result when the two rate arrays differ in length.
AsHelper.Resize<double?>(ref ListOfDouble_SecondaryTDBPremium, AsHelper.GetMinLength(ListOfDouble_SecondaryCoiRate, ListOfDouble_TDBFactor));
for (int counter = 0;counter < ListOfDouble_SecondaryTDBPremium.Count;counter++)
{
ListOfDouble_SecondaryTDBPremium[counter] = AsHelper.Round((double)ListOfDouble_SecondaryCoiRate[counter]*(double)ListOfDouble_TDBFactor[counter],2);
}
;
// Depends on SecondaryTDBPremium being complete, so it must stay after the loop above. It uses the
// same 0.09 multiplier and two-place rounding as the primary monthly figure.
AsHelper.Resize<double?>(ref ListOfDouble_MonthlySecondaryTDBPremium, AsHelper.GetMinLength(ListOfDouble_SecondaryTDBPremium));
for (int counter = 0;counter < ListOfDouble_MonthlySecondaryTDBPremium.Count;counter++)
{
ListOfDouble_MonthlySecondaryTDBPremium[counter] = AsHelper.Round((double)ListOfDouble_SecondaryTDBPremium[counter]*(double)DECIMAL_VALUE_94_LOAD,2);
}
;
//Event Sourced Output Start
 AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey",ListOfDouble_PrimaryTDBPremium);

			 // The results are stored in the same dictionary that was read from, so later steps
			 // that share PremiumsDataCollection can read these four keys. The lists are stored as
			 // built here, without being copied in this method.
			 AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey",ListOfDouble_SecondaryTDBPremium);

			 // The monthly primary values are stored under their own key, next to the non-monthly
			 // ones rather than in place of them.
			 AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryTotalTDBPremiumArrayKey",ListOfDouble_MonthlyPrimaryTDBPremium);

			 // After this write the method returns the caller's own dictionary reference, now
			 // holding all four TDB arrays.
			 AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryTotalTDBPremiumArrayKey",ListOfDouble_MonthlySecondaryTDBPremium);

//Event Sourced Output End
			 return PremiumsDataCollection;
        }
    }
}
