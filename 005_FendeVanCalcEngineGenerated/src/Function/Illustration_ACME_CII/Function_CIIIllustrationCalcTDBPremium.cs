/*
 * Computes a per-year premium for the TDB segment and stores it in the premiums collection,
 * together with a monthly figure and the COI rates used. The per-year COI rates come from one of
 * two places. When not trial solving, they come from Function_CIIIllustrationCalcTDBCOIRateArray,
 * scaled by the segment rating factor. During a trial solve, they are the rates already held in
 * the collection. Each year's premium multiplies that rate by one hundredth of the summed fee and
 * premium arrays, and by the product of the base and TDB COI trigger values. The same premiums
 * dictionary is returned after three keys are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;    
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
   public static class Function_CIIIllustrationCalcTDBPremium
	{
		/// <summary>
		/// AsHelper is resolved from the Ninject kernel when the class is first used and is shared
		/// by every call. Execute writes its results into PremiumsDataCollection in place and
		/// returns that same instance rather than a new dictionary.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();public static Dictionary<string, object> Execute(IllustrationContext illusCtx,Dictionary<string, object> IllustrationInputDataCollection, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> PremiumsDataCollection)
		{
			// Of these constants, the calculation below reads IsEquals_22, Key_15730 and false_105
			// as zero fill values, false_105 and true_118 for the trial-solve test, and
			// AnnualIntRate_384 for the monthly step.
			double MaxAge_899 = AsHelper.ToDouble(999999999999L);
            int ProductYear_206 = AsHelper.ToInt(1);
            double One_651 = AsHelper.ToDouble(1);
            double IsEquals_22 = AsHelper.ToDouble(0);
            int Key_15730 = AsHelper.ToInt(0);
            int ItemNotFound_910 = AsHelper.ToInt(-1);
            double ZeroOrNegativeEquityMV_123 = AsHelper.ToDouble(-1);
            string Integrated_1062 = Convert.ToString("CHECKED");
            string NotIntegrated_1063 = Convert.ToString("UNCHECKED");
            bool T_46 = AsHelper.ToBool(true);
            bool F_58 = AsHelper.ToBool(false);
            string StateCode_814 = Convert.ToString("01");
            string Empty_410 = Convert.ToString("00");
            int true_118 = AsHelper.ToInt(1);
            int false_105 = AsHelper.ToInt(0);
            string NA_313 = Convert.ToString("NA");
            double Pi_180 = AsHelper.ToDouble(3.141592);
            int Log_412 = AsHelper.ToInt(2);
            string FirstToDie_1121 = Convert.ToString("01");
            string Midpoint_1126 = Convert.ToString("03");
            string FirstDeath_1137 = Convert.ToString("01");
            string MEC_1141 = Convert.ToString("12");
            string None_258 = Convert.ToString("99");
            string Illustrated_1144 = Convert.ToString("01");
            string NotApplicable_1146 = Convert.ToString("02");
            string SplitProceeds_1147 = Convert.ToString("03");
            string LifeOnly_1169 = Convert.ToString("01");
            string LevelTerm_1170 = Convert.ToString("03");
            string ReducingTerm_1171 = Convert.ToString("02");
            string TermWL_1172 = Convert.ToString("04");
            string NotAvailable_1175 = Convert.ToString("00");
            int IssueAgeRopc10_1645 = AsHelper.ToInt(100);
            int IssueAgeRopc20_1646 = AsHelper.ToInt(65);
            int IssueAgeRopc30_1647 = AsHelper.ToInt(60);
            int IssueAgeRopcNA_1648 = AsHelper.ToInt(60);
            int IssueAgeLTcc10_1682 = AsHelper.ToInt(70);
            int IssueAgeLTcc20_1683 = AsHelper.ToInt(70);
            int MaxAgeLTCCE_1713 = AsHelper.ToInt(25);
            int BenefitPeriod_3 = AsHelper.ToInt(17);
            int BenefitPeriod2_19 = AsHelper.ToInt(18);
            int MaxAge_18 = AsHelper.ToInt(16);
            double AnnualIntRate_384 = AsHelper.ToDouble(0.09);
            double NbrOfYears_4772 = AsHelper.ToDouble(12);
            string Narrative_14881 = Convert.ToString("37");
            string SCNPassedOut_14910 = Convert.ToString("01");
            string IllustrationSummary_14878 = Convert.ToString("35");
            string Segment_14880 = Convert.ToString("20");
            string IllusCodeARTT_15255 = Convert.ToString("07");
            string NotApplicable_4875 = Convert.ToString("00");
            string Male_398 = Convert.ToString("01");
            string Female_396 = Convert.ToString("02");
            string NotApplicable_395 = Convert.ToString("00");
            string Male_389 = Convert.ToString("01");
            string Female_391 = Convert.ToString("02");
            string Unknown_1935 = Convert.ToString("01");
            string Smoker_1926 = Convert.ToString("02");
            string Tobacco_1927 = Convert.ToString("03");
            string AggregatedSmoker_1929 = Convert.ToString("04");
            string AggregatedSmoker_1066 = Convert.ToString("04");
            string EstLMBaseAmt_1472 = Convert.ToString("76");
            string TDBBaseAmt_1480 = Convert.ToString("77");
            string MinGuarFacAmt_1507 = Convert.ToString("71");
            string EstLMAdjTDBAmt_1697 = Convert.ToString("69");
            string Periodic_1717 = Convert.ToString("72");
            string Term15Year_2175 = Convert.ToString("01");
            string UL10Year_2176 = Convert.ToString("02");
            string UL15Year_2177 = Convert.ToString("03");
            string Level_2179 = Convert.ToString("01");
            string Decreasing_2180 = Convert.ToString("02");
            double T10_LifePayResidualAmt_1507 = AsHelper.ToDouble(50000);
            double T100_LifePayResidualAmt_1511 = AsHelper.ToDouble(50000);
            double T100_Limited10ResidualAmt_1512 = AsHelper.ToDouble(50000);
            double T100_Limited15ResidualAmt_1513 = AsHelper.ToDouble(100000);
            double T100_Limited15ResidualAmt_1514 = AsHelper.ToDouble(250000);
            double T100_Limited15ResidualAmt_1515 = AsHelper.ToDouble(500000);
            double T75_Limited15ResidualAmt_1520 = AsHelper.ToDouble(50000);
            double T75_Limited15ResidualAmt_1521 = AsHelper.ToDouble(100000);
            int T10_LifePayTotalEndMonth_1557 = AsHelper.ToInt(6);
            int T100_LifePayTotalEndMonth_1559 = AsHelper.ToInt(4);
            string T10_LifePay_14933 = Convert.ToString("SLF_CII_T10_LIFEPAY");
            string T75_LifePay_14934 = Convert.ToString("SLF_CII_T75_LIFEPAY");
            string T100_LifePay_14935 = Convert.ToString("SLF_CII_T100_LIFEPAY");
            string T75_Limited15_14936 = Convert.ToString("SLF_CII_T75_LIMPAY15");
            string T100_Limited10_14937 = Convert.ToString("SLF_CII_T100_LIMPAY10");
            string T100_Limited15_14938 = Convert.ToString("SLF_CII_T100_LIMPAY15");
            double NegativeThree_1378 = AsHelper.ToDouble(-3);
            double NegativeTwo_1377 = AsHelper.ToDouble(-2);
            // The year count sizes the zero-filled default arrays created below.
            int YearsToIllustrate_213 = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
            List<int?> BaseCOITriggerArray_352 = new List<int?>(AsHelper.ToInt(YearsToIllustrate_213)); BaseCOITriggerArray_352.AddRange(Enumerable.Repeat(new int?(Key_15730),AsHelper.ToInt(YearsToIllustrate_213)));
            // The zero-filled list is replaced by the stored array. The stored object must be a
            // List<int?>, or the cast throws InvalidCastException.
            BaseCOITriggerArray_352 = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseCOITriggerArrayKey");
            List<int?> TDBCOITriggerArray_658 = new List<int?>(AsHelper.ToInt(YearsToIllustrate_213)); TDBCOITriggerArray_658.AddRange(Enumerable.Repeat(new int?(Key_15730),AsHelper.ToInt(YearsToIllustrate_213)));
            TDBCOITriggerArray_658 = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, "TDBCOITriggerArrayKey");
            List<int?> COIActIndicator_651 = new List<int?>(AsHelper.ToInt(YearsToIllustrate_213)); COIActIndicator_651.AddRange(Enumerable.Repeat(new int?(Key_15730),AsHelper.ToInt(YearsToIllustrate_213)));
            // COIActIndicator is sized from GetMinLength over the two trigger arrays, and the loop
            // then reads both arrays at every index up to that size.
            AsHelper.Resize(ref COIActIndicator_651,AsHelper.GetMinLength(TDBCOITriggerArray_658,BaseCOITriggerArray_352));
            for (int i_4055 = 0; i_4055 < COIActIndicator_651.Count; i_4055++)
			{
				// The per-year indicator is the product of the two triggers. For example, 1 and 1
				// give 1, while 1 and 0 give 0, which later zeroes that year's TDB premium. A null
				// entry in either array throws on .Value.
				COIActIndicator_651[i_4055] = (System.Nullable<int>)(TDBCOITriggerArray_658[i_4055].Value*BaseCOITriggerArray_352[i_4055].Value);
			}
            
			DateTime? EffectiveDate_19 = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
			double TDBAmount_9 = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseAmountKey"));
			// These zero rates, one per year, remain only if ExecutingTrialSolveKey is neither 0
			// nor 1, because each branch below replaces them.
			List<double?> TDBCOIRateArray_2645 = new List<double?>(AsHelper.ToInt(YearsToIllustrate_213)); TDBCOIRateArray_2645.AddRange(Enumerable.Repeat(new double?(IsEquals_22),AsHelper.ToInt(YearsToIllustrate_213)));
            int ExecutingTrialSolveKey_4188 = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "ExecutingTrialSolveKey"));
			// When not trial solving, the rate function fills TDBCOIRateArray through its ref
			// argument before the rating factor is applied.
			if ((ExecutingTrialSolveKey_4188==false_105))
			{
				string CallFn_4536=Function_CIIIllustrationCalcTDBCOIRateArray.Execute(illusCtx, IllustrationInputDataCollection, SegmentsDataCollection, RolesDataCollection, PremiumsDataCollection, ref TDBCOIRateArray_2645);
				double TDBSegmentEffRatingFactor_3233 = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "TDBSegmentEffRatingFactorKey"));
				AsHelper.Resize(ref TDBCOIRateArray_2645,AsHelper.GetMinLength(TDBCOIRateArray_2645));
				for (int i_4056 = 0; i_4056 < TDBCOIRateArray_2645.Count; i_4056++)
				{
					// Each rate is multiplied by the segment's effective rating factor and
					// truncated with 6 as the digits argument. For example, a rate of 0.5 with a
					// factor of 2 gives 1.0.
					TDBCOIRateArray_2645[i_4056] = (System.Nullable<double>)(AsHelper.TruncateNumber((double)TDBCOIRateArray_2645[i_4056].Value*(double)TDBSegmentEffRatingFactor_3233,6));
				}
				
			}
			// During a trial solve, the rates are taken as stored under TDBCOIRateArrayKey, such
			// as those written at the end of this method on an earlier run. The rate function and
			// rating factor are therefore not applied a second time.
			if ((ExecutingTrialSolveKey_4188==true_118))
			{
				TDBCOIRateArray_2645 = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TDBCOIRateArrayKey");
			}
			List<double?> POLICYFEEARRAY_1839 = new List<double?>(AsHelper.ToInt(0)); POLICYFEEARRAY_1839.AddRange(Enumerable.Repeat(new double?(false_105),AsHelper.ToInt(0)));
            // The five fee and premium arrays must already be present in PremiumsDataCollection as
            // List<double?> values, since the empty defaults are replaced by the stored lists.
            POLICYFEEARRAY_1839 = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeArrayKey");
			List<double?> BasePremiumArray_1863 = new List<double?>(AsHelper.ToInt(0)); BasePremiumArray_1863.AddRange(Enumerable.Repeat(new double?(false_105),AsHelper.ToInt(0)));
            BasePremiumArray_1863 = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "BasePremiumArrayKey");
			List<double?> ROPDPremiumArray_3855 = new List<double?>(AsHelper.ToInt(0)); ROPDPremiumArray_3855.AddRange(Enumerable.Repeat(new double?(false_105),AsHelper.ToInt(0)));
            ROPDPremiumArray_3855 = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPDPremiumArrayKey");
			List<double?> ROPCPremiumArray_3874 = new List<double?>(AsHelper.ToInt(0)); ROPCPremiumArray_3874.AddRange(Enumerable.Repeat(new double?(false_105),AsHelper.ToInt(0)));
            ROPCPremiumArray_3874 = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPCPremiumArrayKey");
			List<double?> LTCCOPremiumArray_1952 = new List<double?>(AsHelper.ToInt(0)); LTCCOPremiumArray_1952.AddRange(Enumerable.Repeat(new double?(false_105),AsHelper.ToInt(0)));
            LTCCOPremiumArray_1952 = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "LTCCOPremiumArrayKey");
			List<double?> ExpPolicyCharge_4378 = new List<double?>(AsHelper.ToInt(0)); ExpPolicyCharge_4378.AddRange(Enumerable.Repeat(new double?(false_105),AsHelper.ToInt(0)));
            // The expense base for each year is one hundredth of the sum of the five arrays at
            // that index, truncated with 3 as the digits argument. For example, a fee of 120 plus
            // a base premium of 880 with zero riders gives 1000, and 1000 times .01 is 10.
            AsHelper.Resize(ref ExpPolicyCharge_4378,AsHelper.GetMinLength(POLICYFEEARRAY_1839,BasePremiumArray_1863,ROPDPremiumArray_3855,ROPCPremiumArray_3874,LTCCOPremiumArray_1952));
            for (int i_4057 = 0; i_4057 < ExpPolicyCharge_4378.Count; i_4057++)
			{
				ExpPolicyCharge_4378[i_4057] = (System.Nullable<double>)(AsHelper.TruncateNumber(((double)POLICYFEEARRAY_1839[i_4057].Value+(double)BasePremiumArray_1863[i_4057].Value+(double)ROPDPremiumArray_3855[i_4057].Value+(double)ROPCPremiumArray_3874[i_4057].Value+(double)LTCCOPremiumArray_1952[i_4057].Value)*(double).01,3));
			}
            
			List<double?> TDBPremiumArray_3927 = new List<double?>(AsHelper.ToInt(YearsToIllustrate_213)); TDBPremiumArray_3927.AddRange(Enumerable.Repeat(new double?(IsEquals_22),AsHelper.ToInt(YearsToIllustrate_213)));
            // The premium array is sized from GetMinLength over the rates, the expense base and
            // the indicator, and all three are read at each index.
            AsHelper.Resize(ref TDBPremiumArray_3927,AsHelper.GetMinLength(TDBCOIRateArray_2645,ExpPolicyCharge_4378,COIActIndicator_651));
            for (int i_4058 = 0; i_4058 < TDBPremiumArray_3927.Count; i_4058++)
			{
				// The premium is rate times expense base times indicator, rounded to 2 places. For
				// example, a rate of 2, a base of 10 and an indicator of 1 give 20, while an
				// indicator of 0 gives 0 whatever the rate.
				TDBPremiumArray_3927[i_4058] = (System.Nullable<double>)(AsHelper.Round((double)TDBCOIRateArray_2645[i_4058].Value*(double)ExpPolicyCharge_4378[i_4058].Value*COIActIndicator_651[i_4058].Value, 2));
			}
            
			List<double?> MonthlyTDBPremiumArray_3909 = new List<double?>(AsHelper.ToInt(0)); MonthlyTDBPremiumArray_3909.AddRange(Enumerable.Repeat(new double?(IsEquals_22),AsHelper.ToInt(0)));
            AsHelper.Resize(ref MonthlyTDBPremiumArray_3909,AsHelper.GetMinLength(TDBPremiumArray_3927));
            for (int i_4059 = 0; i_4059 < MonthlyTDBPremiumArray_3909.Count; i_4059++)
			{
				// The monthly figure multiplies each yearly premium by AnnualIntRate_384 (0.09)
				// and rounds to 2 places. For example, 20 gives 1.8.
				MonthlyTDBPremiumArray_3909[i_4059] = (System.Nullable<double>)(AsHelper.Round((double)TDBPremiumArray_3927[i_4059].Value*AnnualIntRate_384,2));
			}
            // Storing the rates back lets a later trial-solve call read them through the true_118
            // branch. The other two keys hold the yearly and monthly results.
            AsHelper.CollectionSetValue(PremiumsDataCollection,"TDBCOIRateArrayKey", TDBCOIRateArray_2645);
			AsHelper.CollectionSetValue(PremiumsDataCollection,"TDBPremiumArrayKey", TDBPremiumArray_3927);
			AsHelper.CollectionSetValue(PremiumsDataCollection,"MonthlyTDBPremiumArrayKey", MonthlyTDBPremiumArray_3909);
			
			
            // Returns the dictionary it was given, now holding the three updated keys.
            return PremiumsDataCollection;
		}
	}

}
