/*
 * Computes, for each illustrated year, two output figures: a total OWB premium and a monthly
 * figure. It reads premium arrays that earlier steps stored in PremiumsDataCollection and writes
 * the results back into that same dictionary. The base is built twice. First, seven per-year
 * premium totals are summed, divided by 100 and truncated. That base is multiplied by the OWB_D
 * rate to give a first charge. Then the base is rebuilt with that charge included and multiplied
 * by the OWB_DI rate for a second charge. The two charges are added, and that total is scaled by
 * Extra5.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no state except the shared AsHelper. Execute is its only method and works on the
    /// dictionary it is given, so separate calls share nothing but that helper.
    /// </summary>
    public static class Function_WLIllustrationCalcOWBPremium
    {
        #region Globals

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first touched, then shared by
        /// every call. If resolution throws, the failure surfaces as a TypeInitializationException
        /// on first use of the class, not inside Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        #endregion Globals

        /// <summary>
        /// Returns the same dictionary that was passed in, with TotalOWBPremiumArrayKey and
        /// MonthlyTotalOWBPremiumArrayKey set; illusCtx is not read. Every array read below must be
        /// a List&lt;double?&gt; with no null in any position that gets summed. A (double) cast on
        /// a null element throws InvalidOperationException.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> PremiumsDataCollection)
        {

            #region Variables Constants
            const double SmallestTarget = 999999999999L;
            const int One = 1;
            const double UnitOne = 1;
            const double Zero = 0;
            const int Int0 = 0;
            const int MinusOne = -1;
            const double MinusOneUnit = -1;
            string Checked = Convert.ToString("CHECKED");
            string Unchecked = Convert.ToString("UNCHECKED");
            const bool True = true;
            const bool False = false;
            var Format01 = Convert.ToString("01");
            var Format00 = Convert.ToString("00");
            const int T1 = 1;
            const int T0 = 0;
            var NA = Convert.ToString("NA");
            const double NonThreshold = 3.141592;
            const int Rnd2 = 2;
            var Type_01 = Convert.ToString("01");
            var Type_02 = Convert.ToString("02");
            var Pay_01 = Convert.ToString("01");
            var Pay_03 = Convert.ToString("03");
            var Topoff_State_01 = Convert.ToString("01");
            var Topoff_State_12 = Convert.ToString("12");
            var Topoff_State_99 = Convert.ToString("99");
            var Out_ACM_T10 = Convert.ToString("T10");
            var Out_ACM_T10RPB = Convert.ToString("T10RPB");
            var Out_ACM_T15 = Convert.ToString("T15");
            var Out_ACM_T20 = Convert.ToString("T20");
            var Out_ACM_T30 = Convert.ToString("T30");
            var IncMode_Yearly = Convert.ToString("01");
            var IncMode_Half = Convert.ToString("02");
            var IncMode_Month = Convert.ToString("03");
            var PayMode_Yearly = Convert.ToString("01");
            var PayMode_Month = Convert.ToString("03");
            var PayMode_Qly = Convert.ToString("02");
            var PayMode_Half = Convert.ToString("04");
            //---
            var ObjFlag = Convert.ToString("00");
            const int Obj_D = 100;
            const int Obj_DI = 85;
            const int Obj_DIM = 70;
            const int Obj_DPUP = 70;
            const int Obj_ACM_ADB = 20;
            const int Obj_ACM_ADB2 = 55;
            const int Obj_ACM_DEATH_BEN = 10;
            const int Obj_ACM_CTB = 60;
            const int Obj_ACM_CTB2 = 60;
            const int Obj_ACM_TDB = 70;
            const int Obj_ACM_TDB2 = 70;
            const int Obj_ACM_WETB = 25;
            const int Obj_ACM_IRIDERS = 17;
            const int Obj_ACM_WAIVER = 18;
            const int Obj_ACM_OTHER = 16;
            const int Obj_NULL = 0;
            //--
            const double Argument = 1.035;
            const int Segment = 8;
            // Only this constant takes part in the calculation: it turns each year's total into
            // the value stored under MonthlyTotalOWBPremiumArrayKey.
            const double Extra5 = 0.09;
            var RPUOPTION_37 = Convert.ToString("37");
            var RPU_01 = Convert.ToString("01");
            var RPUOPTION_35 = Convert.ToString("35");
            var APLOPTION_20 = Convert.ToString("20");
            var APLOPTION_07 = Convert.ToString("07");
            var APL_NA = Convert.ToString("00");
            var ACM_GUARA = Convert.ToString("01");
            var ACM_NON = Convert.ToString("02");
            var ACMOPT_00 = Convert.ToString("00");
            var ACMOPT_01 = Convert.ToString("01");
            var ACMOPT_02 = Convert.ToString("02");
            var ACMOPT_03 = Convert.ToString("00");
            var ACMOPT_04 = Convert.ToString("04");
            var COI_VALUE_71 = Convert.ToString("71");
            var COI_VALUE_34 = Convert.ToString("34");
            var COI_TYPE_01 = Convert.ToString("01");
            var COI_TYPE_02 = Convert.ToString("02");
            var COI_TYPE_03 = Convert.ToString("03");
            var COI_TYPE_04 = Convert.ToString("04");
            var COI_DI = Convert.ToString("04");
            var DI_COIRATE = Convert.ToString("22");
            var OWB_TOTAL_34 = Convert.ToString("34");
            var OWB_TOTAL_75 = Convert.ToString("75");
            var OWB_TOTAL_76 = Convert.ToString("76");
            var OWB_TOTAL_77 = Convert.ToString("77");
            var OWB_TOTAL_78 = Convert.ToString("78");
            var ILLFORM_08 = Convert.ToString("08");
            var ILLFORM_80 = Convert.ToString("80");
            var ILLFORM_71 = Convert.ToString("71");
            const double Mod_Pay = 100;
            var MODRATE_01 = Convert.ToString("01");
            var MODRATE_02 = Convert.ToString("02");
            var MODRATE_03 = Convert.ToString("03");
            var MOD_QUARTER_1 = Convert.ToString("01");
            var MOD_QUARTER_2 = Convert.ToString("02");
            var MOD_QUARTER_3 = Convert.ToString("03");
            var MOD_QUARTER_4 = Convert.ToString("04");
            var MOD_QUARTER_5 = Convert.ToString("05");
            var SPECMODRATE_52 = Convert.ToString("52");
            var SPECMODRATE_53 = Convert.ToString("53");
            var SPECMODRATE_520 = Convert.ToString("520");
            var SPECMODRATE_530 = Convert.ToString("530");
            var SPECMODRATE_161 = Convert.ToString("161");
            var SPECMODRATE_162 = Convert.ToString("162");
            var SPECMODRATE_163 = Convert.ToString("163");
            var SPECMODRATE_164 = Convert.ToString("164");
            var SPECMODRATE_1618 = Convert.ToString("1618");
            var YREND_06 = Convert.ToString("06");
            var YREND_07 = Convert.ToString("07");
            var YREND_08 = Convert.ToString("08");
            var YREND_09 = Convert.ToString("09");
            #endregion Variables Constants

            #region Parameters

            var PolicyFeeKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeKey"))
            ;
            // Only sizes the zero-filled placeholder lists. The lengths of the computed results
            // come from the stored arrays through Resize and GetMinLength.
            var YearsToIllustrateKey = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"))
            ;

            #endregion Parameters

            #region Lookups

            #endregion Lookups

            #region Main Calculation

            /*List*/
            var csvar_PrimaryTotalTermPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            // This zero-filled list is discarded by the next assignment, so a stored array that is
            // shorter or longer is neither padded nor cut by it.
            csvar_PrimaryTotalTermPremium.AddRange(
                Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            // This is a cast, not a conversion. A stored object of another type throws
            // InvalidCastException. If the lookup yields null, the variable becomes null, and the
            // first loop that indexes it throws.
            csvar_PrimaryTotalTermPremium =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey")
                ;
            /*List*/
            var csvar_PrimaryAdditionalTotalTermPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_PrimaryAdditionalTotalTermPremium.AddRange(
                Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            // The term total combines four arrays: primary and secondary, each with its additional
            // part. All four must be present.
            csvar_PrimaryAdditionalTotalTermPremium =
                (List<double?>)
                    AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey")
                ;
            /*List*/
            var csvar_SecondaryTotalTermPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_SecondaryTotalTermPremium.AddRange(
                Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            csvar_SecondaryTotalTermPremium =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey")
                ;
            /*List*/
            var csvar_SecondaryAdditionalTotalTermPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_SecondaryAdditionalTotalTermPremium.AddRange(
                Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            csvar_SecondaryAdditionalTotalTermPremium =
                (List<double?>)
                    AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey")
                ;
            /*List*/
            var csvar_PrimaryTotalADBPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_PrimaryTotalADBPremium.AddRange(
                Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            csvar_PrimaryTotalADBPremium =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey")
                ;
            /*List*/
            var csvar_SecondaryTotalADBPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_SecondaryTotalADBPremium.AddRange(
                Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            csvar_SecondaryTotalADBPremium =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey")
                ;
            /*List*/
            var csvar_PrimaryTotalCTBPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_PrimaryTotalCTBPremium.AddRange(
                Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            csvar_PrimaryTotalCTBPremium =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey")
                ;
            /*List*/
            var csvar_SecondaryTotalCTBPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_SecondaryTotalCTBPremium.AddRange(
                Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            csvar_SecondaryTotalCTBPremium =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey")
                ;
            /*List*/
            var csvar_PrimaryTotalTDBPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_PrimaryTotalTDBPremium.AddRange(
                Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            csvar_PrimaryTotalTDBPremium =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey")
                ;
            /*List*/
            var csvar_SecondaryTotalTDBPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_SecondaryTotalTDBPremium.AddRange(
                Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            csvar_SecondaryTotalTDBPremium =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey")
                ;
            /*List*/
            var csvar_TotalBasePremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_TotalBasePremium.AddRange(Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            csvar_TotalBasePremium =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumArrayKey")
                ;
            /*List*/
            var csvar_TotalBasePremium2 = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_TotalBasePremium2.AddRange(Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            // The variable named TotalBasePremium2 holds the with-policy-fee array, and this is
            // the base amount that enters both sums below.
            csvar_TotalBasePremium2 =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumWithPolFeeArrayKey")
                ;
            /*List*/
            var csvar_TotalGIBPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_TotalGIBPremium.AddRange(Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            csvar_TotalGIBPremium =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalGIBPremiumArrayKey")
                ;
            /*List*/
            var csvar_TotalBVPBPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_TotalBVPBPremium.AddRange(Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            csvar_TotalBVPBPremium =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBVPBPremiumArrayKey")
                ;
            /*OperationAdd*/
            var csvar_TotalOWBPremium1 = new List<double?>();
            // Adds primary and secondary CTB amounts year by year. The loop runs to the Count that
            // Resize leaves, and it indexes both inputs, so each input needs at least that many
            // items.
            AsHelper.Resize(ref csvar_TotalOWBPremium1, AsHelper.GetMinLength(new IList[] {csvar_PrimaryTotalCTBPremium, csvar_SecondaryTotalCTBPremium}));
            for (var i = 0; i < csvar_TotalOWBPremium1.Count; i++)
            {
                // For example, 12.50 + 7.50 gives 20.00 for that year. Nothing is rounded at this
                // stage, so any precision loss is handled later by the base's rounding.
                csvar_TotalOWBPremium1[i] =
                    (double) csvar_PrimaryTotalCTBPremium[i] + (double) csvar_SecondaryTotalCTBPremium[i];
            }
            /*OperationAdd*/
            var csvar_TotalOWBPremium2 = new List<double?>();
            // Same year-by-year pairing as above, for the ADB amounts.
            AsHelper.Resize(ref csvar_TotalOWBPremium2, AsHelper.GetMinLength(new IList[] {csvar_PrimaryTotalADBPremium, csvar_SecondaryTotalADBPremium}));
            for (var i = 0; i < csvar_TotalOWBPremium2.Count; i++)
            {
                csvar_TotalOWBPremium2[i] =
                    (double) csvar_PrimaryTotalADBPremium[i] + (double) csvar_SecondaryTotalADBPremium[i];
            }
            /*OperationAdd*/
            var csvar_TotalOWBPremium3 = new List<double?>();
            // Same pairing for the TDB amounts. The resulting list is still placed last in the
            // seven-way sum below, and addition order does not change the total.
            AsHelper.Resize(ref csvar_TotalOWBPremium3, AsHelper.GetMinLength(new IList[] {csvar_PrimaryTotalTDBPremium, csvar_SecondaryTotalTDBPremium}));
            for (var i = 0; i < csvar_TotalOWBPremium3.Count; i++)
            {
                csvar_TotalOWBPremium3[i] =
                    (double) csvar_PrimaryTotalTDBPremium[i] + (double) csvar_SecondaryTotalTDBPremium[i];
            }
            /*OperationAdd*/
            var csvar_TotalOWBPremium4 = new List<double?>();
            // All four term arrays limit this length, so one short term array shortens every
            // result that follows.
            AsHelper.Resize(ref csvar_TotalOWBPremium4, AsHelper.GetMinLength(new IList[] {csvar_PrimaryTotalTermPremium, csvar_PrimaryAdditionalTotalTermPremium, csvar_SecondaryTotalTermPremium, csvar_SecondaryAdditionalTotalTermPremium}));
            for (var i = 0; i < csvar_TotalOWBPremium4.Count; i++)
            {
                csvar_TotalOWBPremium4[i] =
                    (double) csvar_PrimaryTotalTermPremium[i] + (double) csvar_PrimaryAdditionalTotalTermPremium[i] +
                    (double) csvar_SecondaryTotalTermPremium[i] + (double) csvar_SecondaryAdditionalTotalTermPremium[i];
            }
            /*OperationAdd*/
            var csvar_OWBPremiumBase = new List<double?>();
            // First pass of the base. The seven per-year totals are summed and scaled down by 100.
            // The result length is limited by the shortest of the seven lists.
            AsHelper.Resize(ref csvar_OWBPremiumBase, AsHelper.GetMinLength(new IList[] {csvar_TotalBasePremium2, csvar_TotalGIBPremium, csvar_TotalBVPBPremium, csvar_TotalOWBPremium1, csvar_TotalOWBPremium2, csvar_TotalOWBPremium4, csvar_TotalOWBPremium3}));
            for (var i = 0; i < csvar_OWBPremiumBase.Count; i++)
            {
                // Worked example: base 1000, GIB 50, BVPB 0, CTB 20, ADB 10, term 100 and TDB 20
                // sum to 1200, and 1200 / 100 gives 12.0. Rounding to ten places turns a binary
                // sum such as 12.0599999999999 into 12.06 before the three-place cut below.
                // Without it, that sum would drop to 12.059.
                csvar_OWBPremiumBase[i] =
                    AsHelper.Round(((double) csvar_TotalBasePremium2[i] + (double) csvar_TotalGIBPremium[i] +
                                    (double) csvar_TotalBVPBPremium[i] + (double) csvar_TotalOWBPremium1[i] +
                                    (double) csvar_TotalOWBPremium2[i] + (double) csvar_TotalOWBPremium4[i] +
                                    (double) csvar_TotalOWBPremium3[i]) *
                                   AsHelper.ToDouble(1 / 100.0), 10);
            }
            AsHelper.Resize(ref csvar_OWBPremiumBase, AsHelper.GetMinLength(new IList[] {csvar_OWBPremiumBase}));

            // Truncates rather than rounds to three decimals, so 12.0567 becomes 12.056, not
            // 12.057.
            for (var i = 0; i < csvar_OWBPremiumBase.Count; i++)
            {
                /*Assign*/
                csvar_OWBPremiumBase[i] = AsHelper.TruncateNumber((double) csvar_OWBPremiumBase[i], 3);
            }

            /*List*/
            var csvar_DI_COIRate = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            // Zero-filled to the illustrated length, then resized against the rate array and the
            // first-pass base before every slot is overwritten.
            csvar_DI_COIRate.AddRange(Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));
            /*List*/
            var csvar_DI_COIRate2 = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_DI_COIRate2.AddRange(Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));
            /*List*/
            var csvar_DeathBenefitPremiun = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_DeathBenefitPremiun.AddRange(Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            // The per-year rate stored under OWB_D_COIRateArrayKey, which multiplies the
            // first-pass base.
            csvar_DeathBenefitPremiun =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "OWB_D_COIRateArrayKey")
                ;
            /*List*/
            var csvar_DeathBenefitPremiun2 = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            csvar_DeathBenefitPremiun2.AddRange(
                Enumerable.Repeat((double?) 0, AsHelper.ToInt(YearsToIllustrateKey)));

            // The per-year rate stored under OWB_DI_COIRateArrayKey. It is used only in the second
            // pass, against the base that already includes the first charge.
            csvar_DeathBenefitPremiun2 =
                (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "OWB_DI_COIRateArrayKey")
                ;
            /*OperationMul*/
            AsHelper.Resize(ref csvar_DI_COIRate, AsHelper.GetMinLength(new IList[] {csvar_DeathBenefitPremiun, csvar_OWBPremiumBase}));
            // Must run before the base is rebuilt below, because the rebuild reads this list.
            // Reordering would add zeros, or a stale charge, into the second base.
            for (var i = 0; i < csvar_DI_COIRate.Count; i++)
            {
                // Continuing the example: rate 0.5 times base 12.000 gives 6.00, rounded to cents.
                csvar_DI_COIRate[i] = AsHelper.Round((double) csvar_DeathBenefitPremiun[i] * (double) csvar_OWBPremiumBase[i], 2);
            }
            /*OperationAdd*/
            AsHelper.Resize(ref csvar_OWBPremiumBase, AsHelper.GetMinLength(new IList[] {csvar_TotalBasePremium2, csvar_TotalGIBPremium, csvar_TotalBVPBPremium, csvar_TotalOWBPremium1, csvar_TotalOWBPremium2, csvar_TotalOWBPremium4, csvar_TotalOWBPremium3, csvar_DI_COIRate}));
            // Second pass. The same seven totals are summed again with DI_COIRate added, and the
            // result overwrites the first-pass base in place, so the first-pass values are no
            // longer available after this loop. DI_COIRate also limits the length here.
            for (var i = 0; i < csvar_OWBPremiumBase.Count; i++)
            {
                // Continuing the example: (1200 + 6.00) / 100 gives 12.06. The charge is added
                // before the division by 100, just like the premiums.
                csvar_OWBPremiumBase[i] =
                    AsHelper.Round(((double) csvar_TotalBasePremium2[i] + (double) csvar_TotalGIBPremium[i] +
                                    (double) csvar_TotalBVPBPremium[i] + (double) csvar_TotalOWBPremium1[i] +
                                    (double) csvar_TotalOWBPremium2[i] + (double) csvar_TotalOWBPremium4[i] +
                                    (double) csvar_TotalOWBPremium3[i] + (double) csvar_DI_COIRate[i]) *
                                   AsHelper.ToDouble(1 / 100.0), 10);
            }
            AsHelper.Resize(ref csvar_OWBPremiumBase, AsHelper.GetMinLength(new IList[] {csvar_OWBPremiumBase}));

            // Applies the same three-decimal truncation as the first pass, this time to the
            // rebuilt base.
            for (var i = 0; i < csvar_OWBPremiumBase.Count; i++)
            {
                /*Assign*/
                csvar_OWBPremiumBase[i] = AsHelper.TruncateNumber((double) csvar_OWBPremiumBase[i], 3);
            }

            /*OperationMul*/
            AsHelper.Resize(ref csvar_DI_COIRate2, AsHelper.GetMinLength(new IList[] {csvar_DeathBenefitPremiun2, csvar_OWBPremiumBase}));
            // Uses the second-pass base, not the first. Changing the order would make DI_COIRate2
            // ignore the first charge.
            for (var i = 0; i < csvar_DI_COIRate2.Count; i++)
            {
                // Continuing the example: rate 0.3 times 12.06 gives 3.618, which rounds to 3.62.
                csvar_DI_COIRate2[i] = AsHelper.Round((double) csvar_DeathBenefitPremiun2[i] * (double) csvar_OWBPremiumBase[i], 2);
            }
            /*OperationAdd*/
            var csvar_TotalOWBPremium = new List<double?>();
            // The length is the shorter of the two charge lists, and each was already limited by
            // its own rate array and the base.
            AsHelper.Resize(ref csvar_TotalOWBPremium, AsHelper.GetMinLength(new IList[] {csvar_DI_COIRate2, csvar_DI_COIRate}));
            for (var i = 0; i < csvar_TotalOWBPremium.Count; i++)
            {
                // Continuing the example: 3.62 + 6.00 gives 9.62. Both inputs are already in
                // cents, so this Round only clears binary residue from the addition.
                csvar_TotalOWBPremium[i] = AsHelper.Round((double) csvar_DI_COIRate2[i] + (double) csvar_DI_COIRate[i], 2);
            }
            /*OperationMul*/
            var csvar_MonthlyTotalOWBPremium = new List<double?>();
            AsHelper.Resize(ref csvar_MonthlyTotalOWBPremium, AsHelper.GetMinLength(new IList[] {csvar_TotalOWBPremium}));
            // Derived from the total, so it has the same number of years as TotalOWBPremium.
            for (var i = 0; i < csvar_MonthlyTotalOWBPremium.Count; i++)
            {
                // Continuing the example: 9.62 × 0.09 gives 0.8658, stored as 0.87.
                csvar_MonthlyTotalOWBPremium[i] = AsHelper.Round((double) csvar_TotalOWBPremium[i] * Extra5, 2);
            }
            /*Assign*/
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalOWBPremiumArrayKey",
                csvar_TotalOWBPremium)
            ;
            /*Assign*/
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalOWBPremiumArrayKey",
                csvar_MonthlyTotalOWBPremium)
            ;

            #endregion Main Calculation

            // Returns the instance the caller passed, not a copy, so anything stored through
            // CollectionSetValue is visible through the caller's own reference too.
            return PremiumsDataCollection;

        }
    }
}
