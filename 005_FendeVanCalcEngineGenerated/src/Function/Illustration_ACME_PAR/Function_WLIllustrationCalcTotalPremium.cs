/*
 * Combines per-year premium component lists from the premiums dictionary into totals and writes
 * the results back into that same dictionary. Each total is built element by element: the output
 * list is resized to a length taken from its input lists, then filled by adding the inputs at the
 * same index. Later totals consume earlier ones: the rider and term totals feed the benefit total,
 * and the benefit total feeds the overall total. The annual pass runs first, then a matching pass
 * over the monthly inputs. The full-year insurance cost is computed from annual figures, then
 * replaced with twelve times the monthly figures when the premium frequency is monthly. Only seven
 * result lists are written back; the intermediate rider and term totals stay local to the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Ninject;
using FendeVan.Engine.Library;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no per-call state apart from the shared helper below, so Execute can be called
    /// repeatedly. Each call reads from and writes to only the dictionary it is given.
    /// </summary>
    public static class Function_WLIllustrationCalcTotalPremium
        {
            /// <summary>
            /// Resolved once from the Ninject kernel when the class is first used, then shared by
            /// every call. If the kernel cannot supply an IAsHelper, the failure comes from the
            /// static initializer as a TypeInitializationException on first use of the class, not
            /// from inside Execute.
            /// </summary>
            readonly static IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

            /// <summary>
            /// Reads every input list and both scalar settings from PremiumsDataCollection, passes
            /// the result lists to CollectionSetValue on it, and returns that same dictionary
            /// instance. A caller that keeps its own reference to the dictionary is therefore
            /// working with the same object that is returned.
            /// </summary>
            public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> PremiumsDataCollection)
            {
            
			double constant_2147483647 = 999999999999;
			int constant_1 = 1;
			double constant_1f = 1;
			double constant_0f = 0;
			int constant_0 = 0;
			int constant_minus1 = -1;
			double constant_minus_1f = -1;
			string constant_checked = "CHECKED";
			string constant_unchecked = "UNCHECKED";
			bool constant_true = true;
			bool constant_false = false;
			string constant_01 = "01";
			string constant_00 = "00";
			int constant_1l = 1;
			int constant_0l = 0;
			string constant_na = "NA";
			double constant_m_3_141592 = 3.141592;
			int constant_2 = 2;
			string constant_10_07_000 = "01";
			string constant_10_07_015 = "02";
			string constant_10_Loan_Table_2 = "01";
			string constant_10_Loan_Table_3 = "03";
			string constant_10_Int_Mode_Quar_1 = "01";
			// This is the only frequency code tested below. When PremiumFrequency equals this
			// value, FullYearInsuranceCostArray is rebuilt from the monthly component lists
			// instead of the annual ones.
			string constant_10_Int_Mode_Monthly_1 = "12";
			string constant_10_Int_Mode_Semi_Monthly_1 = "99";
			string constant_T10 = "T10";
			string constant_T10RPB = "T10RPB";
			string constant_T15 = "T15";
			string constant_T20 = "T20";
			string constant_T30 = "T30";
			string constant_10_Generic_Rule_ISCalculationType_UsingTaxRules = "01";
			string constant_10_Generic_Rule_ISCalculationType_WithoutTaxRules = "02";
			string constant_10_Generic_Rule_IndexedTermDetermination_Backdate = "03";
			string constant_10_ProductType_Universal_1 = "01";
			string constant_10_ProductType_Larger_Policy_Can_1 = "03";
			string constant_10_generic_rule_Fund_RestrictionApplied_Rule_BasedOn_2 = "02";
			string constant_10_Underwriting_Preference_1 = "04";
			string constant_10_Generic_Rule_Fund_InvestmentStrategy_VariableRate = "00";
			int constant_100 = 100;
			int constant_85 = 85;
			int constant_70 = 70;
			int constant_70l = 70;
			int constant_20 = 20;
			int constant_55 = 55;
			int constant_10 = 10;
			int constant_60 = 60;
			int constant_60l = 60;
			int constant_70_2 = 70;
			int constant_70l_2 = 70;
			int constant_25 = 25;
			int constant_17 = 17;
			int constant_18 = 18;
			int constant_16 = 16;
			int constant_0_2 = 0;
			double constant_1_035 = 1.035;
			int constant_8 = 8;
			// Multiplier applied to each annual total premium to produce MonthlyTotalPremiumArray;
			// for example, a total of 1,000.00 becomes 90.00.
			double constant_0_09 = 0.09;
			string constant_37 = "37";
			string constant_01_col = "01";
			string constant_35 = "35";
			string constant_20_col = "20";
			string constant_7 = "07";
			string constant_00_col = "00";
			string constant_AgePolicyDebtMonths_01 = "01";
			string constant_AgePolicyDebtMonths_02 = "02";
			string constant_AgePolicyDebtMonths_00 = "00";
			string constant_FundReconcile_Gross = "01";
			string constant_FundReconcile_Net_Of_Trigger = "02";
			string constant_FundReconcile_Net = "00";
			string constant_NetCostPolicyBalance_GrossTotal = "04";
			string constant_71 = "71";
			string constant_34 = "34";
			string constant_New_Mortality_new_1_RC = "01";
			string constant_New_Mortality_new_2_RC_10 = "02";
			string constant_Retro_Mortality_1_RC_13 = "03";
			string constant_Old_Mortality_1_Col = "04";
			string constant_Old_Mortality_2_Col = "04";
			string constant_22 = "22";
			string constant_34_col = "34";
			string constant_75 = "75";
			string constant_76 = "76";
			string constant_77 = "77";
			string constant_78 = "78";
			string constant_08 = "08";
			string constant_80 = "80";
			string constant_E = "71";
			double constant_100f = 100;
			string constant_one = "01";
			string constant_two = "02";
			string constant_three = "03";
			string constant_1_reward = "01";
			string constant_2_reward = "02";
			string constant_3_reward = "03";
			string constant_4_reward = "04";
			string constant_5_reward = "05";
			string constant_52 = "52";
			string constant_53 = "53";
			string constant_520 = "520";
			string constant_530 = "530";
			string constant_161 = "161";
			string constant_162 = "162";
			string constant_163 = "163";
			string constant_164 = "164";
			string constant_1618 = "1618";
			string constant_06 = "06";
			string constant_07 = "07";
			string constant_08_2 = "08";
			string constant_09 = "09";
			// Converted through the helper rather than cast, so the stored value need not already
			// be an int. It sizes only the zero-filled lists built beside each input, not the
			// loops that compute results.
			int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
			// Convert.ToString turns a null object into a string instead of throwing, so a null
			// frequency fails the monthly comparison and leaves the annual-based insurance cost in
			// place.
			string PremiumFrequency = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));
			List<double?> _PrimaryTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_PrimaryTotalTermPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			// Whatever ItemAtIndex returns for this key must be a List<double?> or null, otherwise
			// this cast throws InvalidCastException; the same holds for every input list read this
			// way. The list's own length, not YearsToIllustrate, decides how many years of totals
			// the loops produce.
			List<double?> PrimaryTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey");
			List<double?> _PrimaryAdditionalTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_PrimaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> PrimaryAdditionalTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey");
			List<double?> _SecondaryTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_SecondaryTotalTermPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> SecondaryTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey");
			List<double?> _SecondaryAdditionalTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_SecondaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> SecondaryAdditionalTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey");
			List<double?> _PrimaryTotalADBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_PrimaryTotalADBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> PrimaryTotalADBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey");
			List<double?> _SecondaryTotalADBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_SecondaryTotalADBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> SecondaryTotalADBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey");
			List<double?> _PrimaryTotalCTBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_PrimaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> PrimaryTotalCTBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");
			List<double?> _SecondaryTotalCTBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_SecondaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> SecondaryTotalCTBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");
			List<double?> _PrimaryTotalTDBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_PrimaryTotalTDBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> PrimaryTotalTDBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey");
			List<double?> _SecondaryTotalTDBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_SecondaryTotalTDBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> SecondaryTotalTDBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey");
			List<double?> _TotalBasePremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_TotalBasePremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			// TotalBasePremiumArray enters only the full-year insurance cost. The overall total
			// instead uses TotalBasePremiumWithPolFeeArray, read next.
			List<double?> TotalBasePremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumArrayKey");
			List<double?> _TotalBasePremiumWithPolFeeArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_TotalBasePremiumWithPolFeeArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> TotalBasePremiumWithPolFeeArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumWithPolFeeArrayKey");
			List<double?> _TotalGIBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_TotalGIBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> TotalGIBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalGIBPremiumArrayKey");
			List<double?> _TotalBVPBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_TotalBVPBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> TotalBVPBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBVPBPremiumArrayKey");
			List<double?> _TotalOWBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_TotalOWBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> TotalOWBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalOWBPremiumArrayKey");
			List<double?> _TotalROPDPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_TotalROPDPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			// ROPD is the one annual component that feeds both benefit totals and the full-year
			// insurance cost.
			List<double?> TotalROPDPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalROPDPremiumArrayKey");
            // Initialize output variables to default values
			List<double?> TotalCTBPremiumArray = new List<double?>();
			List<double?> TotalADBPremiumArray = new List<double?>();
			List<double?> TotalTDBPremiumArray = new List<double?>();
			List<double?> TotalTermPremiumArray = new List<double?>();
			List<double?> TotalBenefitPremiumArray = new List<double?>();
			List<double?> TotalBenefitWithoutTermPremiumArray = new List<double?>();
			List<double?> TotalPremiumArray = new List<double?>();

            // Each total follows the same two steps: Resize gives the empty list as many slots as
            // GetMinLength returns, then the loop overwrites every slot. The index writes depend
            // on Resize creating those slots, because a new List<double?> has Count 0, and
            // assigning past Count throws ArgumentOutOfRangeException. Each loop also reads every
            // listed input at each index below Count, so that count can be no larger than the
            // shortest input's length.
            AsHelper.Resize(ref TotalCTBPremiumArray, AsHelper.GetMinLength(PrimaryTotalCTBPremiumArray, SecondaryTotalCTBPremiumArray));
            for (int iloopTotalCTBPremiumArray = 0; iloopTotalCTBPremiumArray < TotalCTBPremiumArray.Count; iloopTotalCTBPremiumArray++)
            {
                // This is nullable addition, so a null on either side makes that year's sum null
                // rather than the other value. For example, 120.50 + 30.00 gives 150.50, but
                // 120.50 + null gives null.
                TotalCTBPremiumArray[iloopTotalCTBPremiumArray] = (PrimaryTotalCTBPremiumArray[iloopTotalCTBPremiumArray]) + (SecondaryTotalCTBPremiumArray[iloopTotalCTBPremiumArray]);
            }
            // ADB follows the same pattern of primary plus secondary per year. The result is used
            // here only as an input to the two benefit totals.
            AsHelper.Resize(ref TotalADBPremiumArray, AsHelper.GetMinLength(PrimaryTotalADBPremiumArray, SecondaryTotalADBPremiumArray));
            for (int iloopTotalADBPremiumArray = 0; iloopTotalADBPremiumArray < TotalADBPremiumArray.Count; iloopTotalADBPremiumArray++)
            {
                TotalADBPremiumArray[iloopTotalADBPremiumArray] = (PrimaryTotalADBPremiumArray[iloopTotalADBPremiumArray]) + (SecondaryTotalADBPremiumArray[iloopTotalADBPremiumArray]);
            }
            // TDB is built the same way, and it too only feeds the two benefit totals.
            AsHelper.Resize(ref TotalTDBPremiumArray, AsHelper.GetMinLength(PrimaryTotalTDBPremiumArray, SecondaryTotalTDBPremiumArray));
            for (int iloopTotalTDBPremiumArray = 0; iloopTotalTDBPremiumArray < TotalTDBPremiumArray.Count; iloopTotalTDBPremiumArray++)
            {
                TotalTDBPremiumArray[iloopTotalTDBPremiumArray] = (PrimaryTotalTDBPremiumArray[iloopTotalTDBPremiumArray]) + (SecondaryTotalTDBPremiumArray[iloopTotalTDBPremiumArray]);
            }
            // The term total has four sources: primary and secondary, each with a base and an
            // additional term list. All four take part in the length and are added per year.
            AsHelper.Resize(ref TotalTermPremiumArray, AsHelper.GetMinLength(PrimaryTotalTermPremiumArray, PrimaryAdditionalTotalTermPremiumArray, SecondaryTotalTermPremiumArray, SecondaryAdditionalTotalTermPremiumArray));
            for (int iloopTotalTermPremiumArray = 0; iloopTotalTermPremiumArray < TotalTermPremiumArray.Count; iloopTotalTermPremiumArray++)
            {
                // For a year with primary 200, primary additional 50, secondary 80 and secondary
                // additional 0, the term total is 330. A null in any of the four makes that year
                // null.
                TotalTermPremiumArray[iloopTotalTermPremiumArray] = (PrimaryTotalTermPremiumArray[iloopTotalTermPremiumArray]) + (PrimaryAdditionalTotalTermPremiumArray[iloopTotalTermPremiumArray]) + (SecondaryTotalTermPremiumArray[iloopTotalTermPremiumArray]) + (SecondaryAdditionalTotalTermPremiumArray[iloopTotalTermPremiumArray]);
            }

            // This must run after the CTB, ADB, TDB and term totals above, because four of its
            // eight inputs are those freshly computed lists. Moving it earlier would make it read
            // them while they are still empty.
            AsHelper.Resize(ref TotalBenefitPremiumArray, AsHelper.GetMinLength(TotalGIBPremiumArray, TotalBVPBPremiumArray, TotalCTBPremiumArray, TotalADBPremiumArray, TotalTermPremiumArray, TotalTDBPremiumArray, TotalOWBPremiumArray, TotalROPDPremiumArray));
            for (int iloopTotalBenefitPremiumArray = 0; iloopTotalBenefitPremiumArray < TotalBenefitPremiumArray.Count; iloopTotalBenefitPremiumArray++)
            {
                // Adds eight benefit components per year: GIB, BVPB, CTB, ADB, term, TDB, OWB and
                // ROPD.
                TotalBenefitPremiumArray[iloopTotalBenefitPremiumArray] = (TotalGIBPremiumArray[iloopTotalBenefitPremiumArray]) + (TotalBVPBPremiumArray[iloopTotalBenefitPremiumArray]) + (TotalCTBPremiumArray[iloopTotalBenefitPremiumArray]) + (TotalADBPremiumArray[iloopTotalBenefitPremiumArray]) + (TotalTermPremiumArray[iloopTotalBenefitPremiumArray]) + (TotalTDBPremiumArray[iloopTotalBenefitPremiumArray]) + (TotalOWBPremiumArray[iloopTotalBenefitPremiumArray]) + (TotalROPDPremiumArray[iloopTotalBenefitPremiumArray]);
            }
            // Term is left out of both the length inputs and the sum; every other component
            // matches the benefit total above.
            AsHelper.Resize(ref TotalBenefitWithoutTermPremiumArray, AsHelper.GetMinLength(TotalGIBPremiumArray, TotalBVPBPremiumArray, TotalCTBPremiumArray, TotalADBPremiumArray, TotalTDBPremiumArray, TotalOWBPremiumArray, TotalROPDPremiumArray));
            for (int iloopTotalBenefitWithoutTermPremiumArray = 0; iloopTotalBenefitWithoutTermPremiumArray < TotalBenefitWithoutTermPremiumArray.Count; iloopTotalBenefitWithoutTermPremiumArray++)
            {
                TotalBenefitWithoutTermPremiumArray[iloopTotalBenefitWithoutTermPremiumArray] = (TotalGIBPremiumArray[iloopTotalBenefitWithoutTermPremiumArray]) + (TotalBVPBPremiumArray[iloopTotalBenefitWithoutTermPremiumArray]) + (TotalCTBPremiumArray[iloopTotalBenefitWithoutTermPremiumArray]) + (TotalADBPremiumArray[iloopTotalBenefitWithoutTermPremiumArray]) + (TotalTDBPremiumArray[iloopTotalBenefitWithoutTermPremiumArray]) + (TotalOWBPremiumArray[iloopTotalBenefitWithoutTermPremiumArray]) + (TotalROPDPremiumArray[iloopTotalBenefitWithoutTermPremiumArray]);
            }
            // The overall total adds the benefit total to TotalBasePremiumWithPolFeeArray, not
            // TotalBasePremiumArray. It therefore depends on TotalBenefitPremiumArray already
            // being complete.
            AsHelper.Resize(ref TotalPremiumArray, AsHelper.GetMinLength(TotalBenefitPremiumArray, TotalBasePremiumWithPolFeeArray));
            for (int iloopTotalPremiumArray = 0; iloopTotalPremiumArray < TotalPremiumArray.Count; iloopTotalPremiumArray++)
            {
                // For example, benefit 330.00 and base-with-fee 1,200.00 give 1,530.00 for that
                // year; a null on either side gives null.
                TotalPremiumArray[iloopTotalPremiumArray] = (TotalBenefitPremiumArray[iloopTotalPremiumArray]) + (TotalBasePremiumWithPolFeeArray[iloopTotalPremiumArray]);
            }

			List<double?> _MonthlyPrimaryTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlyPrimaryTotalTermPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			// The monthly inputs repeat the annual set key for key under a Monthly prefix and are
			// read and cast the same way. Only these monthly lists, not the annual ones, feed the
			// monthly rider, term and benefit totals that follow.
			List<double?> MonthlyPrimaryTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPrimaryTotalTermPremiumArrayKey");
			List<double?> _MonthlyPrimaryAdditionalTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlyPrimaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlyPrimaryAdditionalTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPrimaryAdditionalTotalTermPremiumArrayKey");
			List<double?> _MonthlySecondaryTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlySecondaryTotalTermPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlySecondaryTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlySecondaryTotalTermPremiumArrayKey");
			List<double?> _MonthlySecondaryAdditionalTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlySecondaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlySecondaryAdditionalTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlySecondaryAdditionalTotalTermPremiumArrayKey");
			List<double?> _MonthlyPrimaryTotalADBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlyPrimaryTotalADBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlyPrimaryTotalADBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPrimaryTotalADBPremiumArrayKey");
			List<double?> _MonthlySecondaryTotalADBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlySecondaryTotalADBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlySecondaryTotalADBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlySecondaryTotalADBPremiumArrayKey");
			List<double?> _MonthlyPrimaryTotalCTBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlyPrimaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlyPrimaryTotalCTBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPrimaryTotalCTBPremiumArrayKey");
			List<double?> _MonthlySecondaryTotalCTBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlySecondaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlySecondaryTotalCTBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlySecondaryTotalCTBPremiumArrayKey");
			List<double?> _MonthlyPrimaryTotalTDBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlyPrimaryTotalTDBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlyPrimaryTotalTDBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPrimaryTotalTDBPremiumArrayKey");
			List<double?> _MonthlySecondaryTotalTDBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlySecondaryTotalTDBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlySecondaryTotalTDBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlySecondaryTotalTDBPremiumArrayKey");
			List<double?> _MonthlyTotalBasePremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlyTotalBasePremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			// MonthlyTotalBasePremiumArray enters only the monthly-frequency insurance cost below.
			List<double?> MonthlyTotalBasePremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalBasePremiumArrayKey");
			List<double?> _MonthlyTotalBasePremiumWithPolFeeArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlyTotalBasePremiumWithPolFeeArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlyTotalBasePremiumWithPolFeeArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalBasePremiumWithPolFeeArrayKey");
			List<double?> _MonthlyTotalGIBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlyTotalGIBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlyTotalGIBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalGIBPremiumArrayKey");
			List<double?> _MonthlyTotalBVPBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlyTotalBVPBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlyTotalBVPBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalBVPBPremiumArrayKey");
			List<double?> _MonthlyTotalOWBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlyTotalOWBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlyTotalOWBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalOWBPremiumArrayKey");
			List<double?> _MonthlyTotalROPDPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			_MonthlyTotalROPDPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> MonthlyTotalROPDPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalROPDPremiumArrayKey");
            // Initialize output variables to default values
			List<double?> MonthlyTotalCTBPremiumArray = new List<double?>();
			List<double?> MonthlyTotalADBPremiumArray = new List<double?>();
			List<double?> MonthlyTotalTDBPremiumArray = new List<double?>();
			List<double?> MonthlyTotalTermPremiumArray = new List<double?>();
			List<double?> MonthlyTotalBenefitPremiumArray = new List<double?>();
			List<double?> MonthlyTotalBenefitWithoutTermPremiumArray = new List<double?>();
			List<double?> MonthlyTotalPremiumArray = new List<double?>();
			// Starts empty like the other outputs, but unlike them it may be filled twice: first
			// from annual figures, then from monthly ones.
			List<double?> FullYearInsuranceCostArray = new List<double?>();

            // Computed before the monthly pass and the frequency check, from the annual base
            // premium (the list without the fee), the annual term total and the annual ROPD list.
            // For any frequency other than the monthly code, this is the value stored.
            AsHelper.Resize(ref FullYearInsuranceCostArray, AsHelper.GetMinLength(TotalBasePremiumArray, TotalTermPremiumArray, TotalROPDPremiumArray));
            for (int iloopFullYearInsuranceCostArray = 0; iloopFullYearInsuranceCostArray < FullYearInsuranceCostArray.Count; iloopFullYearInsuranceCostArray++)
            {
                // Unlike the monthly variant, this sum is not rounded. With base 1,000.00, term
                // 330.00 and ROPD 45.00, the year's cost is 1,375.00.
                FullYearInsuranceCostArray[iloopFullYearInsuranceCostArray] = (TotalBasePremiumArray[iloopFullYearInsuranceCostArray]) + (TotalTermPremiumArray[iloopFullYearInsuranceCostArray]) + (TotalROPDPremiumArray[iloopFullYearInsuranceCostArray]);
            }

            // The monthly CTB, ADB and TDB totals mirror the annual ones: primary plus secondary
            // per year, with a null on either side giving null.
            AsHelper.Resize(ref MonthlyTotalCTBPremiumArray, AsHelper.GetMinLength(MonthlyPrimaryTotalCTBPremiumArray, MonthlySecondaryTotalCTBPremiumArray));
            for (int iloopMonthlyTotalCTBPremiumArray = 0; iloopMonthlyTotalCTBPremiumArray < MonthlyTotalCTBPremiumArray.Count; iloopMonthlyTotalCTBPremiumArray++)
            {
                MonthlyTotalCTBPremiumArray[iloopMonthlyTotalCTBPremiumArray] = (MonthlyPrimaryTotalCTBPremiumArray[iloopMonthlyTotalCTBPremiumArray]) + (MonthlySecondaryTotalCTBPremiumArray[iloopMonthlyTotalCTBPremiumArray]);
            }
            // The monthly ADB total only feeds the monthly benefit totals.
            AsHelper.Resize(ref MonthlyTotalADBPremiumArray, AsHelper.GetMinLength(MonthlyPrimaryTotalADBPremiumArray, MonthlySecondaryTotalADBPremiumArray));
            for (int iloopMonthlyTotalADBPremiumArray = 0; iloopMonthlyTotalADBPremiumArray < MonthlyTotalADBPremiumArray.Count; iloopMonthlyTotalADBPremiumArray++)
            {
                MonthlyTotalADBPremiumArray[iloopMonthlyTotalADBPremiumArray] = (MonthlyPrimaryTotalADBPremiumArray[iloopMonthlyTotalADBPremiumArray]) + (MonthlySecondaryTotalADBPremiumArray[iloopMonthlyTotalADBPremiumArray]);
            }
            // The monthly TDB total likewise only feeds the monthly benefit totals.
            AsHelper.Resize(ref MonthlyTotalTDBPremiumArray, AsHelper.GetMinLength(MonthlyPrimaryTotalTDBPremiumArray, MonthlySecondaryTotalTDBPremiumArray));
            for (int iloopMonthlyTotalTDBPremiumArray = 0; iloopMonthlyTotalTDBPremiumArray < MonthlyTotalTDBPremiumArray.Count; iloopMonthlyTotalTDBPremiumArray++)
            {
                MonthlyTotalTDBPremiumArray[iloopMonthlyTotalTDBPremiumArray] = (MonthlyPrimaryTotalTDBPremiumArray[iloopMonthlyTotalTDBPremiumArray]) + (MonthlySecondaryTotalTDBPremiumArray[iloopMonthlyTotalTDBPremiumArray]);
            }
            // As with the annual term total, all four monthly term sources set the length and are
            // added per year.
            AsHelper.Resize(ref MonthlyTotalTermPremiumArray, AsHelper.GetMinLength(MonthlyPrimaryTotalTermPremiumArray, MonthlyPrimaryAdditionalTotalTermPremiumArray, MonthlySecondaryTotalTermPremiumArray, MonthlySecondaryAdditionalTotalTermPremiumArray));
            for (int iloopMonthlyTotalTermPremiumArray = 0; iloopMonthlyTotalTermPremiumArray < MonthlyTotalTermPremiumArray.Count; iloopMonthlyTotalTermPremiumArray++)
            {
                MonthlyTotalTermPremiumArray[iloopMonthlyTotalTermPremiumArray] = (MonthlyPrimaryTotalTermPremiumArray[iloopMonthlyTotalTermPremiumArray]) + (MonthlyPrimaryAdditionalTotalTermPremiumArray[iloopMonthlyTotalTermPremiumArray]) + (MonthlySecondaryTotalTermPremiumArray[iloopMonthlyTotalTermPremiumArray]) + (MonthlySecondaryAdditionalTotalTermPremiumArray[iloopMonthlyTotalTermPremiumArray]);
            }

            // The four monthly totals above must be finished first, for the same reason as the
            // annual benefit total.
            AsHelper.Resize(ref MonthlyTotalBenefitPremiumArray, AsHelper.GetMinLength(MonthlyTotalGIBPremiumArray, MonthlyTotalBVPBPremiumArray, MonthlyTotalCTBPremiumArray, MonthlyTotalADBPremiumArray, MonthlyTotalTermPremiumArray, MonthlyTotalTDBPremiumArray, MonthlyTotalOWBPremiumArray, MonthlyTotalROPDPremiumArray));
            for (int iloopMonthlyTotalBenefitPremiumArray = 0; iloopMonthlyTotalBenefitPremiumArray < MonthlyTotalBenefitPremiumArray.Count; iloopMonthlyTotalBenefitPremiumArray++)
            {
                MonthlyTotalBenefitPremiumArray[iloopMonthlyTotalBenefitPremiumArray] = (MonthlyTotalGIBPremiumArray[iloopMonthlyTotalBenefitPremiumArray]) + (MonthlyTotalBVPBPremiumArray[iloopMonthlyTotalBenefitPremiumArray]) + (MonthlyTotalCTBPremiumArray[iloopMonthlyTotalBenefitPremiumArray]) + (MonthlyTotalADBPremiumArray[iloopMonthlyTotalBenefitPremiumArray]) + (MonthlyTotalTermPremiumArray[iloopMonthlyTotalBenefitPremiumArray]) + (MonthlyTotalTDBPremiumArray[iloopMonthlyTotalBenefitPremiumArray]) + (MonthlyTotalOWBPremiumArray[iloopMonthlyTotalBenefitPremiumArray]) + (MonthlyTotalROPDPremiumArray[iloopMonthlyTotalBenefitPremiumArray]);
            }
            // This is the monthly counterpart of the benefit total without term; the monthly term
            // total is left out of both the length and the sum.
            AsHelper.Resize(ref MonthlyTotalBenefitWithoutTermPremiumArray, AsHelper.GetMinLength(MonthlyTotalGIBPremiumArray, MonthlyTotalBVPBPremiumArray, MonthlyTotalCTBPremiumArray, MonthlyTotalADBPremiumArray, MonthlyTotalTDBPremiumArray, MonthlyTotalOWBPremiumArray, MonthlyTotalROPDPremiumArray));
            for (int iloopMonthlyTotalBenefitWithoutTermPremiumArray = 0; iloopMonthlyTotalBenefitWithoutTermPremiumArray < MonthlyTotalBenefitWithoutTermPremiumArray.Count; iloopMonthlyTotalBenefitWithoutTermPremiumArray++)
            {
                MonthlyTotalBenefitWithoutTermPremiumArray[iloopMonthlyTotalBenefitWithoutTermPremiumArray] = (MonthlyTotalGIBPremiumArray[iloopMonthlyTotalBenefitWithoutTermPremiumArray]) + (MonthlyTotalBVPBPremiumArray[iloopMonthlyTotalBenefitWithoutTermPremiumArray]) + (MonthlyTotalCTBPremiumArray[iloopMonthlyTotalBenefitWithoutTermPremiumArray]) + (MonthlyTotalADBPremiumArray[iloopMonthlyTotalBenefitWithoutTermPremiumArray]) + (MonthlyTotalTDBPremiumArray[iloopMonthlyTotalBenefitWithoutTermPremiumArray]) + (MonthlyTotalOWBPremiumArray[iloopMonthlyTotalBenefitWithoutTermPremiumArray]) + (MonthlyTotalROPDPremiumArray[iloopMonthlyTotalBenefitWithoutTermPremiumArray]);
            }
            // Sized and computed from the annual TotalPremiumArray, not from the monthly component
            // lists. It must therefore come after the annual overall total, and it ignores the
            // monthly benefit totals computed just above.
            AsHelper.Resize(ref MonthlyTotalPremiumArray, AsHelper.GetMinLength(TotalPremiumArray));
            for (int iloopMonthlyTotalPremiumArray = 0; iloopMonthlyTotalPremiumArray < MonthlyTotalPremiumArray.Count; iloopMonthlyTotalPremiumArray++)
            {
                // The explicit cast to double throws InvalidOperationException if a year's annual
                // total is null, whereas the sums above pass nulls through. The product is rounded
                // to two places: 1,234.56 × 0.09 = 111.1104, stored as 111.11.
                MonthlyTotalPremiumArray[iloopMonthlyTotalPremiumArray] = AsHelper.Round((double)(TotalPremiumArray[iloopMonthlyTotalPremiumArray]) * (constant_0_09), 2);
            }



            // This is an ordinal, case-sensitive string comparison against the monthly code; any
            // other value keeps the annual-based cost.
            if ((PremiumFrequency == (constant_10_Int_Mode_Monthly_1)))
            {
                // Resizing the already filled list to the monthly inputs' length replaces the
                // annual-based values, because the loop then rewrites every slot up to the new
                // count.
                AsHelper.Resize(ref FullYearInsuranceCostArray, AsHelper.GetMinLength(MonthlyTotalBasePremiumArray, MonthlyTotalTermPremiumArray, MonthlyTotalROPDPremiumArray));
                for (int iloopFullYearInsuranceCostArray = 0; iloopFullYearInsuranceCostArray < FullYearInsuranceCostArray.Count; iloopFullYearInsuranceCostArray++)
                {
                    // Annualizes by multiplying the sum of the three monthly components by 12 and
                    // rounding to two places. For example, monthly base 75.00, term 20.00 and ROPD
                    // 5.25 sum to 100.25, giving 1,203.00. Each operand is cast to double, so a
                    // null component throws InvalidOperationException here instead of producing a
                    // null year.
                    FullYearInsuranceCostArray[iloopFullYearInsuranceCostArray] = AsHelper.Round(((double)(MonthlyTotalBasePremiumArray[iloopFullYearInsuranceCostArray]) + (double)(MonthlyTotalTermPremiumArray[iloopFullYearInsuranceCostArray]) + (double)(MonthlyTotalROPDPremiumArray[iloopFullYearInsuranceCostArray])) * 12, 2);
                }
            }




			// Only these seven lists are stored back. The annual and monthly rider and term totals
			// computed above serve as intermediate inputs and are not handed to the dictionary.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBenefitPremiumArrayKey", TotalBenefitPremiumArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBenefitWithoutTermPremiumArrayKey", TotalBenefitWithoutTermPremiumArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalPremiumArrayKey", TotalPremiumArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBenefitPremiumArrayKey", MonthlyTotalBenefitPremiumArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBenefitWithoutTermPremiumArrayKey", MonthlyTotalBenefitWithoutTermPremiumArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey", MonthlyTotalPremiumArray);
			// Stored after the frequency check, so the dictionary receives whichever version of
			// the insurance cost applied: annual-based or monthly-based.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearInsuranceCostArrayKey", FullYearInsuranceCostArray);
			// Returns the same dictionary object that was passed in, after each result list has
			// been handed to CollectionSetValue under its key.
			return PremiumsDataCollection;
        
            }
    
        }
}
