/*
 * Computes year-by-year commission amounts for an illustration by multiplying commission rate
 * arrays from the rate cache by premium arrays read from PremiumsDataCollection. Execute reads its
 * settings and trigger flags from the three input dictionaries and always fetches a base rate
 * array. It fetches the ROPC rate array and the CR rate array only when their segment triggers
 * equal 1; otherwise those rates stay at zero. It then builds a chain of element-wise lists, each
 * rounded to two decimals, and sums the base, ROPD, ROPC, LTCCO, TDB and OWB parts into a total. A
 * positive override rate scales year one, amounts are rounded to whole units, and the base, total,
 * benefit and pre-override total arrays are written into PremiumsDataCollection, which is also the
 * return value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
	/// <summary>
	/// Stateless apart from the shared helper below, so each Execute call works only on the
	/// dictionaries passed in.
	/// </summary>
	public static class Function_CIIIllustrationCalcCommission
	{
		/// <summary>
		/// Resolved from the Ninject kernel once, when the type is initialized, and shared by every
		/// call to Execute.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Mutates PremiumsDataCollection in place by adding four result arrays, and returns that
		/// same dictionary rather than a new one. The illusCtx parameter is not read by the body.
		/// </summary>
		public static Dictionary<string, dynamic> Execute(IllustrationContext illusCtx, Dictionary<string, dynamic> IllustrationInputDataCollection, Dictionary<string, dynamic> PremiumsDataCollection, Dictionary<string, dynamic> SegmentsDataCollection)
		{
			string SegmentStatusApprovedKey = Convert.ToString("01");
			string SegmentStatusDeclinedKey = Convert.ToString("03");
			string SegmentStatusOfferedNotAcceptedKey = Convert.ToString("01");
			string SegmentStatusNoOfferKey = Convert.ToString("12");
			string SegmentStatusPendedKey = Convert.ToString("99");
			string SegmentStatusInforceKey = Convert.ToString("01");
			string SegmentStatusWithdrawnKey = Convert.ToString("02");
			string PolicyStatusApprovedKey = Convert.ToString("03");
			string PolicyStatusDeclinedKey = Convert.ToString("01");
			string PolicyStatusOfferedNotAcceptedKey = Convert.ToString("03");
			string PolicyStatusNoOfferKey = Convert.ToString("02");
			string PolicyStatusPendedKey = Convert.ToString("04");
			string PolicyStatusInforceKey = Convert.ToString("00");
			int Zero_Key = AsHelper.ToInt(100);
			int One_Key = AsHelper.ToInt(65);
			int NegOne_Key = AsHelper.ToInt(60);
			int Two_Key = AsHelper.ToInt(60);
			int Three_Key = AsHelper.ToInt(70);
			int Four_Key = AsHelper.ToInt(70);
			int Five_Key = AsHelper.ToInt(25);
			int Six_Key = AsHelper.ToInt(17);
			int Seven_Key = AsHelper.ToInt(18);
			int Eight_Key = AsHelper.ToInt(16);
			double Point_One_Key = AsHelper.ToDouble(0.09);
			double Twelve_Key = AsHelper.ToDouble(12d);
			string SELDEVEX_SEGMENT_PRODUCT_CODE_Key = Convert.ToString("37");
			string SELDEVEX_SEGMENT_PRODUCT_CATEGORY_Key = Convert.ToString("01");
			string SELDEVEX_COMMISSION_STATE_CODE_KEY = Convert.ToString("35");
			string SELDEVEX_PRODUCT_CODE_CII_KEY = Convert.ToString("20");
			string SELDEVEX_PRODUCT_CODE_CII_LIMITED_KEY = Convert.ToString("07");
			string SELDEVEX_PRODUCT_CODE_CII_LEVEL_EXPLODE_KEY = Convert.ToString("00");
			string SELDEVEX_PRODUCT_CODE_CII_LEVEL_COLLAPSE_KEY = Convert.ToString("01");
			string SELDEVEX_PRODUCT_OPTION_1_KEY = Convert.ToString("02");
			string SELDEVEX_PRODUCT_OPTION_2_KEY = Convert.ToString("00");
			string SELDEVEX_PRODUCT_OPTION_3_KEY = Convert.ToString("01");
			string SELDEVEX_PRODUCT_OPTION_4_KEY = Convert.ToString("02");
			string SELDEVEX_PRODUCT_OPTION_5_KEY = Convert.ToString("01");
			string SELDEVEX_PRODUCT_OPTION_6_KEY = Convert.ToString("02");
			string SELDEVEX_PRODUCT_OPTION_7_KEY = Convert.ToString("03");
			string SELDEVEX_PRODUCT_OPTION_8_KEY = Convert.ToString("04");
			string SELDEVEX_RIDER_BASIC_KEY = Convert.ToString("04");
			string SELDEVEX_RIDER_CII_MAX_KEY = Convert.ToString("76");
			string SELDEVEX_RIDER_BASIC_CI_KEY = Convert.ToString("77");
			string SELDEVEX_RIDER_ROPD_KEY = Convert.ToString("71");
			string SELDEVEX_RIDER_ROPC_KEY = Convert.ToString("69");
			string SELDEVEX_RIDER_CII_STANDALONE_KEY = Convert.ToString("72");
			string SELDEVEX_RIDER_CII_ADVANCED_KEY = Convert.ToString("01");
			string SELDEVEX_RIDER_CII_STANDALONE_LIMITED_KEY = Convert.ToString("02");
			string SELDEVEX_RIDER_CII_ADVANCED_LIMITED_KEY = Convert.ToString("03");
			string SELDEVEX_RIDER_CII_MAX_LIMITED_KEY = Convert.ToString("01");
			string SELDEVEX_RIDER_OPTION_KEY = Convert.ToString("02");
			double SELDEVEX_COMMISSON_LIMIT_1_KEY = AsHelper.ToDouble(50000);
			double SELDEVEX_COMMISSON_LIMIT_2_KEY = AsHelper.ToDouble(50000);
			double SELDEVEX_COMMISSON_LIMIT_3_KEY = AsHelper.ToDouble(50000);
			double SELDEVEX_COMMISSON_LIMIT_4_KEY = AsHelper.ToDouble(100000);
			double SELDEVEX_COMMISSON_LIMIT_5_KEY = AsHelper.ToDouble(250000);
			double SELDEVEX_COMMISSON_LIMIT_6_KEY = AsHelper.ToDouble(500000);
			double SELDEVEX_ROPC_COMMISSON_LIMIT_1_KEY = AsHelper.ToDouble(50000);
			double SELDEVEX_ROPC_COMMISSON_LIMIT_2_KEY = AsHelper.ToDouble(100000);
			int SELDEVEX_YEARS_PREMIUM_PAID_5_YEARS_KEY = AsHelper.ToInt(6);
			int SELDEVEX_YEARS_PREMIUM_PAID_4_YEARS_KEY = AsHelper.ToInt(4);
			string SELDEVEX_PREMIUM_PAID_LIFETIME_PRODUCT_GRID_KEY = Convert.ToString("SELDEVEX_CII_T10_LIFEPAY");
			string SELDEVEX_PREMIUM_PAID_75_LIFETIME_PRODUCT_GRID_KEY = Convert.ToString("SELDEVEX_CII_T75_LIFEPAY");
			string SELDEVEX_PREMIUM_PAID_100_LIFETIME_PRODUCT_GRID_KEY = Convert.ToString("SELDEVEX_CII_T100_LIFEPAY");
			string SELDEVEX_PREMIUM_PAID_75_15_YEARS_PRODUCT_GRID_KEY = Convert.ToString("SELDEVEX_CII_T75_LIMPAY15");
			string SELDEVEX_PREMIUM_PAID_100_10_YEARS_PRODUCT_GRID_KEY = Convert.ToString("SELDEVEX_CII_T100_LIMPAY10");
			string SELDEVEX_PREMIUM_PAID_100_15_YEARS_PRODUCT_GRID_KEY = Convert.ToString("SELDEVEX_CII_T100_LIMPAY15");
			double Negative_Three_Key = AsHelper.ToDouble(-3);
			double Negative_Two_Key = AsHelper.ToDouble(-2);
			double MAXVALUE_Key = AsHelper.ToDouble(999999999999L);
			int FirstValue_Key = AsHelper.ToInt(1);
			double Positive_One_Key = AsHelper.ToDouble(1);
			double Positive_Zero_Key = AsHelper.ToDouble(0);
			int Zero_Index_Key = AsHelper.ToInt(0);
			int One_Index_Key = AsHelper.ToInt(-1);
			double VectorDefaultValue_Key = AsHelper.ToDouble(-1d);
			string CHECKED_Key = Convert.ToString("CHECKED");
			string UNCHECKED_Key = Convert.ToString("UNCHECKED");
			bool True_Key = AsHelper.ToBool(true);
			bool False_Key = AsHelper.ToBool(false);
			string RLN_TDB_OWB_Key = Convert.ToString("01");
			string RLN_OWB_Key = Convert.ToString("00");
			int OwnerIndex_Key = AsHelper.ToInt(1);
			int Arguement_Key = AsHelper.ToInt(0);
			string MissingParameter_Key = Convert.ToString("NA");
			double Placeholder_Double_Key = AsHelper.ToDouble(3.141592);
			int DefaultNumberDecimalPlaces_Key = AsHelper.ToInt(2);
			// Sets the length of every per-year working list below. A negative value makes the
			// List constructors throw ArgumentOutOfRangeException.
			int YearsToIllustrateKey = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
			// Every rate request below reads .Value on this nullable date, so a null date makes
			// that call throw InvalidOperationException.
			DateTime? IllustrationEffectiveDateKey = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
			// Used as a fractional uplift in the override step further down. For example, 0.1
			// turns a first-year amount of 500 into 550.
			double Empty_Double_Key = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "CommissionOverrideRateKey"));
			// Each trigger is compared with FirstValue_Key (1) further down. Only the ROPC, TDB
			// and OWB triggers decide whether a rate lookup happens.
			int SegTrigger_ROP_D_Key = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPDTriggerKey"));
			int SegTrigger_ROP_C_Key = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPCTriggerKey"));
			int SegTrigger_LTCCOTrigger_Key = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "LTCCOTriggerKey"));
			int SegTrigger_TDB_Key = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "TDBTriggerKey"));
			int SegTrigger_OWB_Key = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "OWBTriggerKey"));
			// In each of these triples, the empty list is replaced at once by the cast lookup. The
			// premium arrays are therefore the caller's own lists, and a stored value that is not
			// a List<double?> makes the explicit cast throw InvalidCastException.
			List<double?> InPrem_FullYearBaseUnratedPremiumArray_Key = new List<double?>(AsHelper.ToInt(0));
			InPrem_FullYearBaseUnratedPremiumArray_Key.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(0)));
			InPrem_FullYearBaseUnratedPremiumArray_Key = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearBaseUnratedPremiumArrayKey");
			List<double?> InPrem_FullYearBaseRatedPremiumArray_Key = new List<double?>(AsHelper.ToInt(0));
			InPrem_FullYearBaseRatedPremiumArray_Key.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(0)));
			InPrem_FullYearBaseRatedPremiumArray_Key = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearBaseRatedPremiumArrayKey");
			List<double?> InPrem_FullYearBasePremiumArray_Key = new List<double?>(AsHelper.ToInt(0));
			InPrem_FullYearBasePremiumArray_Key.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(0)));
			InPrem_FullYearBasePremiumArray_Key = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearBasePremiumArrayKey");
			List<double?> InPrem_FullYearPolicyFeeArray_Key = new List<double?>(AsHelper.ToInt(0));
			InPrem_FullYearPolicyFeeArray_Key.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(0)));
			InPrem_FullYearPolicyFeeArray_Key = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearPolicyFeeArrayKey");
			List<double?> InPrem_FullYearROPDPremiumArray_Key = new List<double?>(AsHelper.ToInt(0));
			InPrem_FullYearROPDPremiumArray_Key.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(0)));
			InPrem_FullYearROPDPremiumArray_Key = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearROPDPremiumArrayKey");
			List<double?> InPrem_FullYearROPCPremiumArray_Key = new List<double?>(AsHelper.ToInt(0));
			InPrem_FullYearROPCPremiumArray_Key.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(0)));
			InPrem_FullYearROPCPremiumArray_Key = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearROPCPremiumArrayKey");
			List<double?> InPrem_FullYearLTCCOPremiumArray_Key = new List<double?>(AsHelper.ToInt(0));
			InPrem_FullYearLTCCOPremiumArray_Key.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(0)));
			InPrem_FullYearLTCCOPremiumArray_Key = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearLTCCOPremiumArrayKey");
			List<double?> InPrem_FullYearTDBPremiumArray_Key = new List<double?>(AsHelper.ToInt(0));
			InPrem_FullYearTDBPremiumArray_Key.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(0)));
			InPrem_FullYearTDBPremiumArray_Key = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearTDBPremiumArrayKey");
			List<double?> InPrem_FullYearOWBPremiumArray_Key = new List<double?>(AsHelper.ToInt(0));
			InPrem_FullYearOWBPremiumArray_Key.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(0)));
			InPrem_FullYearOWBPremiumArray_Key = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearOWBPremiumArrayKey");
			List<double?> InPrem_FullYearTotalPremiumArray_Key = new List<double?>(AsHelper.ToInt(0));
			InPrem_FullYearTotalPremiumArray_Key.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(0)));
			InPrem_FullYearTotalPremiumArray_Key = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearTotalPremiumArrayKey");
			// These results start as YearsToIllustrateKey zeros and are resized further down
			// before being filled. CombResult1 through CombResult4 and CombResult13 start empty
			// instead.
			List<double?> CombResult5 = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
			CombResult5.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(YearsToIllustrateKey)));
			List<double?> CombResult6 = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
			CombResult6.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(YearsToIllustrateKey)));
			List<double?> CombResult7 = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
			CombResult7.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(YearsToIllustrateKey)));
			List<double?> CombResult8 = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
			CombResult8.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(YearsToIllustrateKey)));
			List<double?> CombResult9 = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
			CombResult9.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(YearsToIllustrateKey)));
			List<double?> CombResult10 = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
			CombResult10.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(YearsToIllustrateKey)));
			List<double?> CombResult11 = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
			CombResult11.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(YearsToIllustrateKey)));
			List<double?> CombResult15 = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
			CombResult15.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(YearsToIllustrateKey)));
			List<double?> CombResult12 = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
			CombResult12.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(YearsToIllustrateKey)));
			// Both values are passed to every rate request as the BaseType and COIType criteria,
			// so all three rate arrays are read for the same base and COI type.
			string BaseType = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseTypeKey"));
			string BaseCOIType = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseCOITypeKey"));
			// Every lookup in this method targets this one rate table and differs only in the
			// SegmentProductCode criterion.
			string @base = Convert.ToString("SELDEVEX_CII_COMM");
			List<double?> baserate = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
			baserate.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(YearsToIllustrateKey)));
			// The effective date is passed as both date arguments of the request, and the using
			// block disposes the request once the array has been read.
			using (var rq = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(@base, IllustrationEffectiveDateKey.Value, IllustrationEffectiveDateKey.Value))
			{
				rq.RateCriteria.SetCriteriaFromMapping("BaseType", BaseType);
				rq.RateCriteria.SetCriteriaFromMapping("COIType", BaseCOIType);
				rq.RateCriteria.SetCriteriaFromMapping("SegmentProductCode", SELDEVEX_RIDER_BASIC_KEY);
				// Requests indexes 0 through YearsToIllustrateKey - 1, which gives one rate per
				// illustrated year. The rate cache's list replaces the zero-filled placeholder.
				baserate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rq, Zero_Index_Key, YearsToIllustrateKey - 1);
			}
			// Stays a list of zeros unless the ROPC trigger is 1, so in that case CombResult7
			// comes out as all zeros.
			List<double?> ROPCrate = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
			ROPCrate.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(YearsToIllustrateKey)));
			if (SegTrigger_ROP_C_Key == FirstValue_Key)
			{
				using (var rq = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(@base, IllustrationEffectiveDateKey.Value, IllustrationEffectiveDateKey.Value))
				{
					rq.RateCriteria.SetCriteriaFromMapping("BaseType", BaseType);
					rq.RateCriteria.SetCriteriaFromMapping("COIType", BaseCOIType);
					// Same table and criteria as the base lookup, except that the product code
					// selects the ROPC rates.
					rq.RateCriteria.SetCriteriaFromMapping("SegmentProductCode", SELDEVEX_RIDER_ROPC_KEY);
					ROPCrate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rq, Zero_Index_Key, YearsToIllustrateKey - 1);
				}
			}
			// Shared by the TDB and OWB products. If neither trigger is 1 it stays zero, so
			// CombResult9 and CombResult10 are zero.
			List<double?> CRrate = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
			CRrate.AddRange(Enumerable.Repeat((double?)Positive_Zero_Key, AsHelper.ToInt(YearsToIllustrateKey)));
			// Either trigger alone is enough to load this rate array for both products.
			if (SegTrigger_TDB_Key == FirstValue_Key || SegTrigger_OWB_Key == FirstValue_Key)
			{
				using (var rq = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(@base, IllustrationEffectiveDateKey.Value, IllustrationEffectiveDateKey.Value))
				{
					rq.RateCriteria.SetCriteriaFromMapping("BaseType", BaseType);
					rq.RateCriteria.SetCriteriaFromMapping("COIType", BaseCOIType);
					rq.RateCriteria.SetCriteriaFromMapping("SegmentProductCode", SELDEVEX_RIDER_CII_MAX_KEY);
					CRrate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rq, Zero_Index_Key, YearsToIllustrateKey - 1);
				}
			}
			List<double?> CombResult1 = new List<double?>();
			//InPrem_FullYearBaseUnratedPremiumArray_Key
			//InPrem_FullYearPolicyFeeArray_Key
			//ADD
			AsHelper.Resize(ref CombResult1, AsHelper.GetMinLength(new IList[]{InPrem_FullYearBaseUnratedPremiumArray_Key, InPrem_FullYearPolicyFeeArray_Key}));
			// Each loop below runs to the resized result's Count and indexes every input list with
			// the same i. Every input element must be non-null, because .Value on a null double?
			// throws InvalidOperationException.
			for (int i = 0; i < CombResult1.Count; i ++)
			{
				// Unrated base premium plus policy fee. For example, 1000 + 50 gives 1050.
				CombResult1[i] = AsHelper.Round((double)InPrem_FullYearBaseUnratedPremiumArray_Key[i].Value + (double)InPrem_FullYearPolicyFeeArray_Key[i].Value, 2);
			}
			List<double?> CombResult2 = new List<double?>();
			//baserate
			//CombResult1
			AsHelper.Resize(ref CombResult2, AsHelper.GetMinLength(new IList[]{baserate, CombResult1}));
			// Applies the base rate to the unrated premium plus fee. With a rate of 0.5, 1050
			// gives 525.
			for (int i = 0; i < CombResult2.Count; i ++)
			{
				CombResult2[i] = AsHelper.Round((double)baserate[i].Value * (double)CombResult1[i].Value, 2);
			}
			List<double?> CombResult3 = new List<double?>();
			//InPrem_FullYearBaseRatedPremiumArray_Key
			AsHelper.Resize(ref CombResult3, AsHelper.GetMinLength(new IList[]{InPrem_FullYearBaseRatedPremiumArray_Key}));
			// A copy of the rated base premium rounded to two decimals, kept as a separate list so
			// it can be paired with baserate below.
			for (int i = 0; i < CombResult3.Count; i ++)
			{
				CombResult3[i] = AsHelper.Round((double)InPrem_FullYearBaseRatedPremiumArray_Key[i].Value, 2);
			}
			List<double?> CombResult4 = new List<double?>();
			//baserate
			//CombResult3
			AsHelper.Resize(ref CombResult4, AsHelper.GetMinLength(new IList[]{baserate, CombResult3}));
			// Applies the same base rate to the rated premium. This is the second part of the base
			// commission.
			for (int i = 0; i < CombResult4.Count; i ++)
			{
				CombResult4[i] = AsHelper.Round((double)baserate[i].Value * (double)CombResult3[i].Value, 2);
			}
			//CombResult2
			//CombResult4
			//ADD
			AsHelper.Resize(ref CombResult5, AsHelper.GetMinLength(new IList[]{CombResult2, CombResult4}));
			// The base commission for each year: the unrated-plus-fee part plus the rated part.
			// For example, 525 + 100 gives 625.
			for (int i = 0; i < CombResult5.Count; i ++)
			{
				CombResult5[i] = AsHelper.Round((double)CombResult2[i].Value + (double)CombResult4[i].Value, 2);
			}
			//baserate
			//InPrem_FullYearROPDPremiumArray_Key
			AsHelper.Resize(ref CombResult6, AsHelper.GetMinLength(new IList[]{baserate, InPrem_FullYearROPDPremiumArray_Key}));
			// ROPD and LTCCO premiums (the next two products) use the base rate, not a rate of
			// their own.
			for (int i = 0; i < CombResult6.Count; i ++)
			{
				CombResult6[i] = AsHelper.Round((double)baserate[i].Value * (double)InPrem_FullYearROPDPremiumArray_Key[i].Value, 2);
			}
			//ROPCrate
			//InPrem_FullYearROPCPremiumArray_Key
			AsHelper.Resize(ref CombResult7, AsHelper.GetMinLength(new IList[]{ROPCrate, InPrem_FullYearROPCPremiumArray_Key}));
			// The ROPC premium uses the ROPC rate, which is zero when no ROPC lookup was made.
			for (int i = 0; i < CombResult7.Count; i ++)
			{
				CombResult7[i] = AsHelper.Round((double)ROPCrate[i].Value * (double)InPrem_FullYearROPCPremiumArray_Key[i].Value, 2);
			}
			//baserate
			//InPrem_FullYearLTCCOPremiumArray_Key
			AsHelper.Resize(ref CombResult8, AsHelper.GetMinLength(new IList[]{baserate, InPrem_FullYearLTCCOPremiumArray_Key}));
			for (int i = 0; i < CombResult8.Count; i ++)
			{
				CombResult8[i] = AsHelper.Round((double)baserate[i].Value * (double)InPrem_FullYearLTCCOPremiumArray_Key[i].Value, 2);
			}
			//InPrem_FullYearTDBPremiumArray_Key
			//CRrate
			AsHelper.Resize(ref CombResult9, AsHelper.GetMinLength(new IList[]{InPrem_FullYearTDBPremiumArray_Key, CRrate}));
			// The TDB and OWB premiums use the CR rate.
			for (int i = 0; i < CombResult9.Count; i ++)
			{
				CombResult9[i] = AsHelper.Round((double)InPrem_FullYearTDBPremiumArray_Key[i].Value * (double)CRrate[i].Value, 2);
			}
			//InPrem_FullYearOWBPremiumArray_Key
			//CRrate
			AsHelper.Resize(ref CombResult10, AsHelper.GetMinLength(new IList[]{InPrem_FullYearOWBPremiumArray_Key, CRrate}));
			for (int i = 0; i < CombResult10.Count; i ++)
			{
				CombResult10[i] = AsHelper.Round((double)InPrem_FullYearOWBPremiumArray_Key[i].Value * (double)CRrate[i].Value, 2);
			}
			//CombResult5
			AsHelper.Resize(ref CombResult11, AsHelper.GetMinLength(new IList[]{CombResult5}));
			// The base-only commission, kept apart from CombResult5 so the override and whole-unit
			// rounding below change this copy and not the input to the total.
			for (int i = 0; i < CombResult11.Count; i ++)
			{
				CombResult11[i] = AsHelper.Round((double)CombResult5[i].Value, 2);
			}
			//CombResult5
			//CombResult6
			//CombResult7
			//CombResult8
			//CombResult9
			//CombResult10
			//ADD
			AsHelper.Resize(ref CombResult12, AsHelper.GetMinLength(new IList[]{CombResult5, CombResult6, CombResult7, CombResult8, CombResult9, CombResult10}));
			// Sized over all six parts. Each part must cover every index up to the resized Count
			// for the additions to stay in range.
			for (int i = 0; i < CombResult12.Count; i ++)
			{
				// The total commission per year: base plus the ROPD, ROPC, LTCCO, TDB and OWB
				// parts. For example, 625 + 20 + 0 + 10 + 0 + 0 gives 655.
				CombResult12[i] = AsHelper.Round((double)CombResult5[i].Value + (double)CombResult6[i].Value + (double)CombResult7[i].Value + (double)CombResult8[i].Value + (double)CombResult9[i].Value + (double)CombResult10[i].Value, 2);
			}
			// Built before the override step, so it holds the total at two decimals without any
			// override uplift or whole-unit rounding.
			List<double?> CombResult13 = new List<double?>();
			//CombResult12
			AsHelper.Resize(ref CombResult13, AsHelper.GetMinLength(new IList[]{CombResult12}));
			for (int i = 0; i < CombResult13.Count; i ++)
			{
				// Each element is copied into this separate list, so the later writes to
				// CombResult12 do not reach it.
				CombResult13[i] = new double?((double) CombResult12[i].Value);
			}
			#region HandleOvrdComp
			// Runs only for a positive override rate; zero or negative leaves the amounts
			// unchanged. Only index 0, the first illustrated year, is adjusted.
			if (Empty_Double_Key > Positive_Zero_Key)
			{
				// Reads the first-year base and total before scaling, so both get the same uplift
				// from the same starting point.
				var LocalComRes1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(CombResult11, Zero_Index_Key));
				var LocalComRes2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(CombResult12, Zero_Index_Key));

				// Scales by 1 + rate and rounds to whole units. For example, 625.40 with a rate of
				// 0.1 is 687.94, which rounds to 688.
				LocalComRes1 = AsHelper.ToDouble(AsHelper.Round(LocalComRes1 * (Positive_One_Key + Empty_Double_Key), 0));
				LocalComRes2 = AsHelper.ToDouble(AsHelper.Round(LocalComRes2 * (Positive_One_Key + Empty_Double_Key), 0));

				var OvrdAmt = LocalComRes2 - LocalComRes1;

				// Assigning index 0 of an empty list throws ArgumentOutOfRangeException, so this
				// step needs at least one illustrated year.
				CombResult11[Zero_Index_Key] = LocalComRes1;
				CombResult12[Zero_Index_Key] = LocalComRes2;
			}

			#endregion
			// Rounds every year of the base commission to whole units. Year 0 is already whole
			// when the override has run, so it stays the same.
			AsHelper.Resize(ref CombResult11, AsHelper.GetMinLength(new IList[]{CombResult11}));
			for (int i = 0; i < CombResult11.Count; i ++)
			{
				CombResult11[i] = AsHelper.Round((double)CombResult11[i].Value, 0);
			}
			// Total commission rounded to whole units. This has to happen before the subtraction
			// below, so the benefit is the difference of the rounded figures.
			AsHelper.Resize(ref CombResult12, AsHelper.GetMinLength(new IList[]{CombResult12}));
			for (int i = 0; i < CombResult12.Count; i ++)
			{
				CombResult12[i] = AsHelper.Round((double)CombResult12[i].Value, 0);
			}
			//CombResult12
			//CombResult11
			AsHelper.Resize(ref CombResult15, AsHelper.GetMinLength(new IList[]{CombResult12, CombResult11}));
			// The benefit commission is total minus base. For example, 655 - 625 gives 30; with an
			// override, year 0 subtracts the two scaled figures.
			for (int i = 0; i < CombResult15.Count; i ++)
			{
				CombResult15[i] = AsHelper.Round((double)CombResult12[i].Value - (double)CombResult11[i].Value, 0);
			}
			// Adds or updates four result keys in the caller's dictionary: the base, total,
			// benefit and pre-override total arrays.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBaseCOMMArrayKey", CombResult11);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalCOMMArrayKey", CombResult12);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBenefitCOMMArrayKey", CombResult15);
			// The pre-override total keeps two decimals, unlike the three arrays above it, which
			// were rounded to whole units.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalCOMMNoOverrideArrayKey", CombResult13);
			// The same dictionary instance that was passed in, now holding the four commission
			// arrays.
			return PremiumsDataCollection;
		} // End Method.
	} // End class.
} // End of namespace.
