/*
 * Builds a per-year NPR rate array for one illustration segment from discounted survival sums over
 * a mortality rate table. Execute first picks a table rating. It then loads scaled yearly
 * mortality rates through Function_WLIllustrationGetMortalityTable and
 * Function_WLIllustrationCalcMortalityRateArray. For dividend option "1618" on product "04" it
 * also loads a TA rate array from the rate cache. For each illustration year it walks every
 * duration, accumulating survival, discount and mortality sums, and turns them into that year's
 * rate. Results leave through the ref NPRRateArray and as lists written into
 * PremiumsDataCollection (trigger flags, enhanced rates, NSP rates), which callers read back by
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	/// <summary>
	/// Holds no state besides the shared helper; every input and output passes through Execute's
	/// parameters and the PremiumsDataCollection dictionary.
	/// </summary>
	public static class  Function_WLIllustrationCalcNPRRateArray
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by all
		/// calls; every conversion and collection lookup below goes through it.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Always returns ADB_CODE ("NA"); the real results are the ref NPRRateArray, rebuilt with
		/// yearsToIllustrate entries, and the lists stored in PremiumsDataCollection.
		/// PremiumsDataCollection must already hold YearsToIllustrateKey and a List&lt;int?&gt;
		/// under NPRRateTriggerArrayKey with at least yearsToIllustrate entries. Every entry of the
		/// three COI rate arrays must have a value, since .Value is read.
		/// </summary>
		public static string Execute(IllustrationContext illusCtx, 
		                             DateTime? IllustrationEffectiveDate,
		                             List<string> SegmentRolesGUIDArray,
		                             string SegmentProductCode,
		                             string SegmentLivesType,
		                             int SegmentEffIssueAge,
		                             int COIDuration,
		                             string SegmentEffGender,
		                             string SegmentEffTobaccoPremiumBasis,
		                             Dictionary<string, object> PremiumsDataCollection,
		                             Dictionary<string, object> RolesDataCollection,
		                             List<double?> COIRateArray,
		                             List<double?> COINSRateArray,
		                             List<double?> COISMRateArray,
		                             ref List<double?> NPRRateArray)
		{
			// Among these constants, the ones that steer the calculation are the codes "01" (lives
			// type), "08", "80" and "04" (product code) and "1618" (dividend option), the ages
			// 100, 85, 17 and 18, the discount base 1.035 and the deferral floor 8.
			var HIGHNUM999 = AsHelper.ToDouble((object)999999999999);
			var ONE_INT = AsHelper.ToInt(1);
			var ONE_DOUBLE = AsHelper.ToDouble(1);
			var ZERO = AsHelper.ToDouble(0);
			var ZERO_INT = AsHelper.ToInt(0);
			var NEGATIVE_INT = AsHelper.ToInt(-1);
			var NEGATIVE_DOUBLE = AsHelper.ToDouble(-1);
			var CHECKED_YES = Convert.ToString("CHECKED");
			var CHECKED_NO = Convert.ToString("UNCHECKED");
			var BOOLEAN_TRUE = AsHelper.ToBool(true);
			var BOOLEAN_FALSE = AsHelper.ToBool(false);
			var BASE_PRODUCT_WLTRM_PAR = Convert.ToString("01");
			var BASE_PRODUCT_WLTRM_NON_PAR = Convert.ToString("00");
			var RIDER_NOT_APPLICABLE = 1;
			var RIDE_TAKEN = 0;
			var ADB_CODE = Convert.ToString("NA");
			var PI = AsHelper.ToDouble(3.141592);
			var ANCHOR_AGE = 2;
			var SEG_SPLIT_BASE = Convert.ToString("01");
			var SEG_SPLIT_ENH_1618_TABLE = Convert.ToString("02");
			var WL_UNDERWRITING_UTILITY = Convert.ToString("01");
			var SEG_SPLIT_UNDERWRITING = Convert.ToString("03");
			var REQUESTED_ENH_YES = Convert.ToString("01");
			var REQUESTED_ENH_NO = Convert.ToString("12");
			var INCREMENTAL_ENH_YES = Convert.ToString("99");
			var DIVIDEND_FREQ_1618 = Convert.ToString("T10");
			var DIVIDEND_FREQ_1618_RPB = Convert.ToString("T10RPB");
			var DIVIDEND_FREQ_1236 = Convert.ToString("T15");
			var DIVIDEND_FREQ_1040 = Convert.ToString("T20");
			var DIVIDEND_FREQ_120P = Convert.ToString("T30");
			var SCENARIO_CURRENT = Convert.ToString("01");
			var SCENARIO_MAX = Convert.ToString("02");
			var SCALE_YES_INCLUDE = Convert.ToString("03");
			var SCALE_CURRENT_INCLUDE = Convert.ToString("01");
			var SCALE_MAX_INCLUDE = Convert.ToString("03");
			var SCENARIO_MIDPOINT = Convert.ToString("02");
			var SPECIAL_SCALE_YES = Convert.ToString("04");
			var SCALE_NONE = Convert.ToString("00");
			var AGE_NPR_RATE_CHANGE = 100;
			var AGE_INCLUDE_MAXCHARGE = 85;
			var COI_DURATION_NPR_RATE_CHANGE = 70;
			var COI_DURATION_TO_AGE_CHECK = 70;
			var AGE_MAXCHARGE_CHANGE_MAXANNUAL = 20;
			var AGE_MAXCHARGE_CHANGE_MAXANNUAL_ALT = 55;
			var NEW_ISSUE_YEAR_LAPSE_INCR_MAXANNUAL = 10;
			var COI_DURATION_DO_RPB = 60;
			var COI_DURATION_DO_NOT_RPB = 60;
			var COI_DURATION_DO_TLETEST_CHECK = 70;
			var COI_DURATION_DO_TLETEST_CHECK_RPB = 70;
			var AGE_RATE_CHANGE_FOR_TA = 25;
			var AGE_FOR_ENH_RATE_CHANGE = 17;
			var AGE_FOR_ENH_TRIGGER = 18;
			var FIXED_DOLLAR_CHANGE_ATT = 16;
			var MONTHS_IN_YEAR = AsHelper.ToInt(0);
			var MONTHS_IN_YEAR_FRACTION = AsHelper.ToDouble(1.035);
			var MONTHS_IN_YEAR_MINUS_ONE = 8;
			var ADB_UNIT_RATE = AsHelper.ToDouble(.09);
			var SEGMENT_USAGE_ACTIVITY = Convert.ToString("37");
			var ACTIVITY_USAGE_DO_CURRENT = Convert.ToString("01");
			var SEGMENT_USAGE_CHARACTERISTICS = Convert.ToString("35");
			var CHARACTERISTIC_PRODUCT_TYPE = Convert.ToString("20");
			var CHARACTERISTIC_SEGMENT_DEFINITION_TYPE = Convert.ToString("07");
			var CHARACTERISTIC_SEGMENT_DEFINITION_TYPE_BASE = Convert.ToString("00");
			var CHARACTERISTIC_SEGMENT_DEFINITION_TYPE_BLENDED = Convert.ToString("01");
			var CHARACTERISTIC_SEGMENT_DEFINITION_TYPE_DEDICATED = Convert.ToString("02");
			var CHARACTERISTIC_RATE_BASIS_BASE = Convert.ToString("00");
			var CHARACTERISTIC_RATE_BASIS_BLENDED = Convert.ToString("01");
			var CHARACTERISTIC_RATE_BASIS_DEDICATED = Convert.ToString("02");
			var CHARACTERISTIC_RATING_NONE = Convert.ToString("00");
			var CHARACTERISTIC_RATING_TOTAL = Convert.ToString("04");
			var CHARACTERISTIC_DOLLAR_CHANGE_ATT = Convert.ToString("71");
			var SEGMENT_USAGE_TRANSACTION_VALUE = Convert.ToString("34");
			var TRANS_UNDERWRITING_CLASS = Convert.ToString("01");
			var TRANS_NUM_UNITS = Convert.ToString("02");
			var TRANS_BASE_RATING_FACTOR = Convert.ToString("03");
			var TRANS_ENH_RATING_FACTOR = Convert.ToString("04");
			var TRANS_TOTAL_RATING_FACTOR = Convert.ToString("04");
			var TRANS_LIVES_TYPE = Convert.ToString("22");
			var TRANS_RATING_BASIS = Convert.ToString("34");
			var TRANS_TABLE_RATING_IND = Convert.ToString("75");
			var TRANS_FLAT_RATING_IND = Convert.ToString("76");
			var TRANS_MANUAL_PREMY_C = Convert.ToString("77");
			var TRANS_UNITS_PRESENT_IND = Convert.ToString("78");
			var TRANS_NUMBER = Convert.ToString("08");
			var TRANS_SCALE_INDICATOR = Convert.ToString("80");
			var TRANS_DOLLAR_CHANGE_ATT = Convert.ToString("71");
			var PERCENT = AsHelper.ToDouble(100);
			var UNDERWRITING_CLASS_NON_SMOKING = Convert.ToString("01");
			var UNDERWRITING_CLASS_SMOKING = Convert.ToString("02");
			var UNDERWRITING_CLASS_OTHER = Convert.ToString("03");
			var BASE_LIVESTYPE_SINGLE = Convert.ToString("01");
			var BASE_LIVESTYPE_JOINT = Convert.ToString("02");
			var BASE_LIVESTYPE_JOINTCF = Convert.ToString("03");
			var CHARACTERISTIC_SEGMENT_DEFINITION_TYPE_RIDER = Convert.ToString("04");
			var CHARACTERISTIC_SEGMENT_DEFINITION_TYPE_FIXED = Convert.ToString("05");
			var CHARACTERISTIC_TABLE_RATING_TYPE_CODE = Convert.ToString("52");
			var CHARACTERISTIC_TABLE_RATING_TYPE = Convert.ToString("53");
			var CHARACTERISTIC_TABLE_RATING_TYPE_PERCENT = Convert.ToString("520");
			var CHARACTERISTIC_TABLE_RATING_TYPE_FLAT = Convert.ToString("530");
			var WL_TABLE_RATING_NS_ONLY_APPLIED = Convert.ToString("161");
			var WL_TABLE_RATING_SM_ONLY_APPLIED = Convert.ToString("162");
			var WL_TABLE_RATING_NS_STEP_APPLIED = Convert.ToString("163");
			var WL_TABLE_RATING_SM_STEP_APPLIED = Convert.ToString("164");
			var WL_TABLE_RATING_18_16_1618_APPLIED = Convert.ToString("1618");
			var ROLE_TYPE_SINGLE = Convert.ToString("06");
			var ROLE_TYPE_JOINT = Convert.ToString("07");
			var ROLE_TYPE_JOINTCF = Convert.ToString("08");
			var ROLE_TYPE_JOINTCFC = Convert.ToString("09");


			// yearsToIllustrate sizes NPRRateArray, nSPRateArray and the trigger array; the yearly
			// loop writes one entry of each per illustration year.
			var yearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
			NPRRateArray = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
			NPRRateArray.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(yearsToIllustrate)));
			AsHelper.Resize<double?>(ref NPRRateArray,AsHelper.GetMinLength(NPRRateArray));
			for (int NPRRateArray_item_index = 0; NPRRateArray_item_index < NPRRateArray.Count; NPRRateArray_item_index++)
			{
				NPRRateArray[NPRRateArray_item_index] = (double?)(NPRRateArray[NPRRateArray_item_index].Value);
			}
			var nprRateTriggerArray = new List<int?>(AsHelper.ToInt(yearsToIllustrate));
			nprRateTriggerArray.AddRange(Enumerable.Repeat((int?)(0), AsHelper.ToInt(yearsToIllustrate)));
			// The freshly built list is replaced by the one already stored under
			// NPRRateTriggerArrayKey; that list is written in place each year and stored back, so
			// it must be a List<int?> at least yearsToIllustrate long.
			nprRateTriggerArray = (List<int?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "NPRRateTriggerArrayKey");
			// tableRating multiplies every mortality rate below; if neither branch applies it
			// stays 0 and every scaled rate is 0.
			var tableRating = ZERO;
			// Lives type "01", or product "08"/"80", takes the permanent table rating of the
			// segment's first role from RolesDataCollection.
			if(SegmentLivesType == SCALE_CURRENT_INCLUDE || SegmentProductCode == TRANS_NUMBER || SegmentProductCode == TRANS_SCALE_INDICATOR)
			{
				var roleGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray,new [] {0}));
				var key = "RolePermTableRating_" + roleGUID;
				tableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection,key));
			}
			// Multi-life "04" segments use the joint rating percent plus one instead, e.g. a
			// stored 0.25 gives a multiplier of 1.25. A lives type "01" segment never enters this
			// branch, so it keeps the role rating.
			if(SegmentLivesType != SCALE_CURRENT_INCLUDE && SegmentProductCode == TRANS_TOTAL_RATING_FACTOR)
			{
				tableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
				tableRating = tableRating + ONE_DOUBLE;
			}
			// ****Setting up mortality rate array****;
			var setMortalityRateFile = "SLF_SSPPL_NPR_RATE";
			var mortalityTableDict = Function_WLIllustrationGetMortalityTable.Execute(illusCtx,
			                                                                         setMortalityRateFile,
			                                                                         SegmentEffGender,
			                                                                         SegmentEffTobaccoPremiumBasis);
			var postMaturityUnadjAge = 106;
			var illustrationMaxAge = AGE_NPR_RATE_CHANGE;
			var postMaxAgeDuration = COIDuration;
			var maxannual = ZERO_INT;
			// setCOIYears is the number of durations walked per year: issue age 40 gives 106 - 40
			// = 66, while issue age 0 gives 107, one more than 106 - 0.
			var setCOIYears = postMaturityUnadjAge - SegmentEffIssueAge;
			if(SegmentEffIssueAge == ZERO_INT)
			{
				setCOIYears = postMaturityUnadjAge - SegmentEffIssueAge + 1;
			}
			// Products "08"/"80" stop at age 85. Issue age 40 gives 45 durations, and maxannual
			// becomes 1 (45 < 106), which limits the full and deferred sums to ages below 85.
			// postMaxAgeDuration becomes 45 instead of COIDuration. This also overrides the
			// issue-age-0 case above.
			if(SegmentProductCode == TRANS_NUMBER || SegmentProductCode == TRANS_SCALE_INDICATOR)
			{
				var postMaxAgeUnadjDuration = AGE_INCLUDE_MAXCHARGE - SegmentEffIssueAge;
				if(postMaxAgeUnadjDuration < postMaturityUnadjAge)
				{
					maxannual = ONE_INT;
				}
				postMaturityUnadjAge = AsHelper.MinOf(postMaxAgeUnadjDuration
					,postMaturityUnadjAge);
				illustrationMaxAge = AGE_INCLUDE_MAXCHARGE;
				postMaxAgeDuration = postMaturityUnadjAge;
				setCOIYears = postMaturityUnadjAge;
			}
			// Each working array has one slot per duration, index 0 being the first policy year.
			var cOIRater = new List<double?>(AsHelper.ToInt(setCOIYears));
			cOIRater.AddRange(Enumerable.Repeat((double?)(ZERO), AsHelper.ToInt(setCOIYears)));
			var cOISMRater = new List<double?>(AsHelper.ToInt(setCOIYears));
			cOISMRater.AddRange(Enumerable.Repeat((double?)(ZERO), AsHelper.ToInt(setCOIYears)));
			var tACOIRater = new List<double?>(AsHelper.ToInt(setCOIYears));
			tACOIRater.AddRange(Enumerable.Repeat((double?)(ZERO), AsHelper.ToInt(setCOIYears)));
			var baseCOIRater = new List<double?>(AsHelper.ToInt(setCOIYears));
			baseCOIRater.AddRange(Enumerable.Repeat((double?)(ZERO), AsHelper.ToInt(setCOIYears)));
			// Fills cOIRater in place through the ref parameter with setCOIYears rates starting at
			// the effective issue age; these rates feed every scaled mortality rate below.
			var mortalityRateArrayResult = Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx
			                                                                                     ,setMortalityRateFile
			                                                                                     ,setCOIYears
			                                                                                     ,SegmentEffIssueAge
			                                                                                     ,mortalityTableDict
			                                                                                     ,ref cOIRater);
			// For issue ages below 17, baseCOIRater is filled from the blended table with tobacco
			// basis "00". For older ages it stays all zeros, but every branch that selects it also
			// requires issue age below 17.
			if(SegmentEffIssueAge < AGE_FOR_ENH_RATE_CHANGE)
			{
				setMortalityRateFile = "SLF_WL_NPR_BLENDED_RATE";
				var mort2TableDict = Function_WLIllustrationGetMortalityTable.Execute(illusCtx
				                                                                  ,setMortalityRateFile
				                                                                  ,SegmentEffGender
				                                                                  ,BASE_PRODUCT_WLTRM_NON_PAR);
				var mort2RateArrayResult = Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx
				                                                                                ,setMortalityRateFile
				                                                                                ,setCOIYears
				                                                                                ,SegmentEffIssueAge
				                                                                                ,mort2TableDict
				                                                                                ,ref baseCOIRater);
			}
			// ****Determine trigger conditions for NPR rates and NPR rate arrays - ie - what rate to apply and in what year**;
			var nprTrigger = ZERO_INT;
			var requestedEnhAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "RequestedEnhancementAmountKey"));
			var initialDividendOption = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "InitialDividendOptionKey"));
			var tableRatingFactor = tableRating * 0.001;
			var mortalityTADivisorTable = "SLF_PAR_TA";
			var tAMortalityRateArray = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
			tAMortalityRateArray.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(yearsToIllustrate)));
			// nprTrigger becomes 1 (RIDER_NOT_APPLICABLE) only for dividend option "1618" on
			// product "04"; it turns on the TA sums and the enhanced rate below.
			// IllustrationEffectiveDate must be non-null here, since .Value throws otherwise.
			if(initialDividendOption == WL_TABLE_RATING_18_16_1618_APPLIED && SegmentProductCode == TRANS_TOTAL_RATING_FACTOR)
			{
				nprTrigger = ONE_INT;
				// ****Declare variables for call to Function_WLIllustrationGetSegmentsRules - to get COIPERIODType***;
				var tAGender = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
				var tATobacco = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
				var tALivesType = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
				var tAIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
				var tAShortName = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseShortNameKey"));
				// The COI period type comes from the base segment's rules, looked up by its short
				// name, and is one of the rate lookup criteria.
				var rulesDict = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx
				                                                             ,tAShortName);
				var tACOIPeriodType = Convert.ToString(AsHelper.ItemAtIndex(rulesDict, "COIPeriodTypeFromMap"));
				// Queries the SLF_PAR_TA table as of the illustration effective date, using the
				// base segment's gender, tobacco, lives type, COI period type and issue age. It
				// takes durations 1 to yearsToIllustrate, and the request is disposed when the
				// block ends.
				using (var request = NinjectKernelHelper.GetKernel().Get<IRateCache>()
					                 .CreateRequest(mortalityTADivisorTable,
				                               IllustrationEffectiveDate.Value,
				                               IllustrationEffectiveDate.Value)) {
					request.RateCriteria.SetCriteriaFromMapping("Gender", tAGender);
					request.RateCriteria.SetCriteriaFromMapping("Tobacco", tATobacco);
					request.RateCriteria.SetCriteriaFromMapping("LivesType", tALivesType);
					request.RateCriteria.SetCriteriaFromMapping("COIPeriodType", tACOIPeriodType);
					request.RateCriteria.SetCriteriaFromMapping("IssueAge", tAIssueAge);
					tAMortalityRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(
								request,
									ONE_INT,
									yearsToIllustrate);
				}
				
				// Stored so later calculations can read the TA rates by key.
				AsHelper.CollectionSetValue(PremiumsDataCollection, "TA_COIRateArrayKey",tAMortalityRateArray);
			}
			// Indexed by illustration year, not duration. It is written only for years whose
			// attained age is below the maximum age, and that year count is never above
			// setCOIYears, so the index stays in range.
			var enhNPR_COIRateArray = new List<double?>(AsHelper.ToInt(setCOIYears));
			enhNPR_COIRateArray.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(setCOIYears)));
			// Local copies sized by the helper's minimum-length rule; the yearly loop reads
			// cOIRates, while the non-smoker and smoker rates are read from the parameters
			// directly.
			var cOIRates = new List<double?>();
			AsHelper.Resize<double?>(ref cOIRates,AsHelper.GetMinLength(COIRateArray));
			for (int COIRateArray_item_index = 0; COIRateArray_item_index < cOIRates.Count; COIRateArray_item_index++)
			{
				cOIRates[COIRateArray_item_index] = (double?)(COIRateArray[COIRateArray_item_index].Value);
			}
			var cOINSRates = new List<double?>();
			AsHelper.Resize<double?>(ref cOINSRates,AsHelper.GetMinLength(COINSRateArray));
			for (int COINSRateArray_item_index = 0; COINSRateArray_item_index < cOINSRates.Count; COINSRateArray_item_index++)
			{
				cOINSRates[COINSRateArray_item_index] = (double?)(COINSRateArray[COINSRateArray_item_index].Value);
			}
			var cOISMRates = new List<double?>();
			AsHelper.Resize<double?>(ref cOISMRates,AsHelper.GetMinLength(COISMRateArray));
			for (int COISMRateArray_item_index = 0; COISMRateArray_item_index < cOISMRates.Count; COISMRateArray_item_index++)
			{
				cOISMRates[COISMRateArray_item_index] = (double?)(COISMRateArray[COISMRateArray_item_index].Value);
			}
			// For products "08"/"80", durations at or past coiArrayMaxDur keep
			// monthlyMortalityRate at its default of 1.
			var coiArrayMaxDur = cOIRates.Count;
			// NPRRateArray is rebuilt as zeros here, so each year the loop does not fill keeps 0.
			NPRRateArray = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
			NPRRateArray.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(yearsToIllustrate)));
			var nSPRateArray = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
			nSPRateArray.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(yearsToIllustrate)));
			var unadjIssueAgePlusPolDur = new List<double?>(AsHelper.ToInt(setCOIYears));
			unadjIssueAgePlusPolDur.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(setCOIYears)));
			var pdfTermProbArray = new List<double?>(AsHelper.ToInt(setCOIYears));
			pdfTermProbArray.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(setCOIYears)));
			var pdfExpProbArray = new List<double?>(AsHelper.ToInt(setCOIYears));
			pdfExpProbArray.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(setCOIYears)));
			var taExpProbArray = new List<double?>(AsHelper.ToInt(setCOIYears));
			taExpProbArray.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(setCOIYears)));
			var yrExpProbArray = new List<double?>(AsHelper.ToInt(setCOIYears));
			yrExpProbArray.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(setCOIYears)));
			var pdfTermCases = new List<double?>(AsHelper.ToInt(setCOIYears));
			pdfTermCases.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(setCOIYears)));
			var pdfExpCases = new List<double?>(AsHelper.ToInt(setCOIYears));
			pdfExpCases.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(setCOIYears)));
			var taExpCases = new List<double?>(AsHelper.ToInt(setCOIYears));
			taExpCases.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(setCOIYears)));
			var origEnhTermConst = new List<double?>(AsHelper.ToInt(setCOIYears));
			origEnhTermConst.AddRange(Enumerable.Repeat((double?)(0d), AsHelper.ToInt(setCOIYears)));
			var int_effIssueAge_PolDur = ZERO_INT;
			var nSPTerm = ZERO;
			var nSPExp = ZERO;
			var nSPBaseTerm = ONE_DOUBLE;
			var nprRateTrigger = 0;
			var maxDuration = 0;
			// nspNp1 is kept across illustration years; it is set only when a duration equals the
			// policy year, and otherwise the previous value remains.
			var nspNp1 = ZERO;
			var nprMonthlyMortalityRate = new List<double?>();
			// Each pass computes one illustration year's rates from sums over all durations; every
			// accumulator below restarts at zero, and both discount factors restart at 1/1.035
			// (about 0.9662).
			for(var illusYr = 0; illusYr < yearsToIllustrate; illusYr++)
			{
				int_effIssueAge_PolDur = illusYr;
				var int_polyr = illusYr + 1;
				// Attained age in this illustration year, e.g. issue age 40 and illusYr 5 give 45.
				var int_unadj_issue_age_plus_pol_dur = illusYr + SegmentEffIssueAge;
				var monthlyDiscount = ONE_DOUBLE/MONTHS_IN_YEAR_FRACTION;
				var cumulativeMonthlyDiscount = ONE_DOUBLE/MONTHS_IN_YEAR_FRACTION;
				var cumulativeMonthlyDiscountProb = ZERO;
				var pdfTermCumulativeProbExp = ZERO;
				var pdfCumulativeProbTerm = ZERO;
				var pdfCumulativeProbExp = ZERO;
				var pdfTermCumulativeProbTerm = ZERO;
				var nprAnnualTerm = ZERO;
				var taCumulativeProbTerm = ZERO;
				var taCumulativeProbExp = ZERO;
				var tableRatingConst = ZERO;
				var enhNPRRate = ZERO;
				var nspCumulativeProbExp = ZERO;
				var np1 = ZERO;
				// Scaled rates are min(1000, tableRating × COI rate); they are divided by 1000
				// when used, so the cap keeps each yearly probability at most 1. Example:
				// tableRating 1.25 turns 4.0 into 5.0 and 900 into 1000.
				AsHelper.Resize(ref nprMonthlyMortalityRate, AsHelper.GetMinLength(cOIRater));
				for (int nprMonthlyMortalityRate_item_index = 0; nprMonthlyMortalityRate_item_index < nprMonthlyMortalityRate.Count; nprMonthlyMortalityRate_item_index++)
				{
					nprMonthlyMortalityRate[nprMonthlyMortalityRate_item_index] = (double?)(AsHelper.MinOf(
					           1000d,tableRating*cOIRater[nprMonthlyMortalityRate_item_index].Value));
				}
				// Product "04" under issue age 17 uses the blended base rates instead: with
				// COIDuration 100 only while the attained age is below 18, otherwise in every
				// year.
				if(SegmentProductCode == TRANS_TOTAL_RATING_FACTOR)
				{
				if(SegmentEffIssueAge < AGE_FOR_ENH_RATE_CHANGE && 
				   int_unadj_issue_age_plus_pol_dur < AGE_FOR_ENH_TRIGGER
				               && COIDuration == 100)
				{
					AsHelper.Resize(ref nprMonthlyMortalityRate, AsHelper.GetMinLength(baseCOIRater));
					for (int nprMonthlyMortalityRate_item_index = 0; nprMonthlyMortalityRate_item_index < nprMonthlyMortalityRate.Count; nprMonthlyMortalityRate_item_index++)
					{
						nprMonthlyMortalityRate[nprMonthlyMortalityRate_item_index] = (double?)(AsHelper.MinOf(1000d,tableRating*baseCOIRater[nprMonthlyMortalityRate_item_index].Value));
					}
				}
				if(SegmentEffIssueAge < AGE_FOR_ENH_RATE_CHANGE && !(COIDuration == 100))
				{
					AsHelper.Resize(ref nprMonthlyMortalityRate, AsHelper.GetMinLength(baseCOIRater));
					for (int nprMonthlyMortalityRate_item_index = 0; nprMonthlyMortalityRate_item_index < nprMonthlyMortalityRate.Count; nprMonthlyMortalityRate_item_index++)
					{
						nprMonthlyMortalityRate[nprMonthlyMortalityRate_item_index] = (double?)(AsHelper.MinOf(1000d,tableRating*baseCOIRater[nprMonthlyMortalityRate_item_index].Value));
					}
				}
				}
				// Products "08"/"80" under issue age 17 use the blended base rates only while the
				// attained age is below 18.
				if(SegmentProductCode == TRANS_NUMBER ||
				   SegmentProductCode == TRANS_SCALE_INDICATOR)
				{
					if(SegmentEffIssueAge < AGE_FOR_ENH_RATE_CHANGE && 
					   int_unadj_issue_age_plus_pol_dur < AGE_FOR_ENH_TRIGGER)
				{
					AsHelper.Resize(ref nprMonthlyMortalityRate, AsHelper.GetMinLength(baseCOIRater));
					for (int nprMonthlyMortalityRate_item_index = 0; nprMonthlyMortalityRate_item_index < nprMonthlyMortalityRate.Count; nprMonthlyMortalityRate_item_index++)
					{
						nprMonthlyMortalityRate[nprMonthlyMortalityRate_item_index] = (double?)(AsHelper.MinOf(1000d,tableRating*baseCOIRater[nprMonthlyMortalityRate_item_index].Value));
					}
				}
				}
				// Phases in over the first eight policy years: year 3 gives 3/8 = 0.375, year 8
				// and later give 1.
				var requestedEnhRatio = AsHelper.MinOf(ONE_DOUBLE
				          ,AsHelper.ToDecimal(int_polyr)
				          /AsHelper.ToDecimal(MONTHS_IN_YEAR_MINUS_ONE));
				// Years at or past the maximum age (100, or 85 for "08"/"80") skip the projection.
				// nSPTerm and nprRateTrigger are reset first, so such a year stores 0.
				nSPTerm = ZERO;
				nprRateTrigger = ZERO_INT;
				// Only years with attained age below 100 (85 for "08"/"80") run the duration walk;
				// below, n means duration polYr + 1.
				if(int_unadj_issue_age_plus_pol_dur < illustrationMaxAge)
				{
					for(var polYr = 0; polYr < setCOIYears; polYr++ )
					{
						var int_polyrP1 = polYr + ONE_INT;
						// These defaults of 1 stand whenever no table rate is selected, so for
						// product "04" the term sums use a rate of 1 at every duration.
						var monthlyMortalityRate = ONE_DOUBLE;
						var tACOIRate = ONE_DOUBLE;
						var unadjIssueAgePlusPolDurTmp = SegmentEffIssueAge + polYr;
						var cOISMScaled = AsHelper.ToDouble(AsHelper.ItemAtIndex(nprMonthlyMortalityRate,new [] {polYr}));
						// For "08"/"80" the COI rate is used, or the non-smoker rate under issue
						// age 17. For those young issues, once the duration's age reaches 18 the
						// smoker rate is used while this year's attained age is still below 18,
						// and the COI rate after that.
						if(polYr < coiArrayMaxDur && (SegmentProductCode == TRANS_NUMBER 
						                              || SegmentProductCode == TRANS_SCALE_INDICATOR))
						{
							monthlyMortalityRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(cOIRates,new [] {polYr}));
							if(SegmentEffIssueAge < AGE_FOR_ENH_RATE_CHANGE)
							{
							monthlyMortalityRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COINSRateArray,new [] {polYr}));
							if(int_unadj_issue_age_plus_pol_dur < AGE_FOR_ENH_TRIGGER &&
							   !(unadjIssueAgePlusPolDurTmp < AGE_FOR_ENH_TRIGGER))
							{
								monthlyMortalityRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COISMRateArray,new [] {polYr}));
							}
							if(int_unadj_issue_age_plus_pol_dur >= AGE_FOR_ENH_TRIGGER &&
							   !(unadjIssueAgePlusPolDurTmp < AGE_FOR_ENH_TRIGGER))
							{
								monthlyMortalityRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(cOIRates,new [] {polYr}));
							}
							}
						}
						// TA rates exist only for durations below yearsToIllustrate; later
						// durations keep 1.
						if(nprTrigger == RIDER_NOT_APPLICABLE && yearsToIllustrate > polYr)
						{
							tACOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(tAMortalityRateArray,new [] { polYr }));
						}
						// After this step monthlyDiscount equals 1.035^-n: about 0.9662 at n = 1
						// and 0.9335 at n = 2.
						if(int_polyrP1 > ONE_INT)
						{
							monthlyDiscount *= ONE_INT/MONTHS_IN_YEAR_FRACTION;
						}
						// pdfCumulativeProbTerm adds survival to the start of duration n × q/1000
						// × discount, only for durations past both 8 and the current policy year,
						// so it is the deferred part of the sum.
						if(int_polyrP1 > MONTHS_IN_YEAR_MINUS_ONE && int_polyrP1 > int_polyr)
						{
							if(maxannual == ZERO_INT)
							{
								pdfCumulativeProbTerm += (cumulativeMonthlyDiscountProb*cOISMScaled)
									/1000d*monthlyDiscount;
							}
							if(maxannual == ONE_INT && unadjIssueAgePlusPolDurTmp < illustrationMaxAge)
							{
								pdfCumulativeProbTerm += (cumulativeMonthlyDiscountProb*cOISMScaled)
									/1000d*monthlyDiscount;
							}
						}
						// pdfCumulativeProbExp is the same sum over every duration; the first
						// duration has no survival factor because survival is still 0 before its
						// update below, so it is added separately.
						if(int_polyrP1 == ONE_INT)
						{
							pdfCumulativeProbExp += cOISMScaled/1000d*monthlyDiscount;
						}
						if(int_polyrP1 > ONE_INT)
						{
							if(maxannual == ZERO_INT)
							{
								pdfCumulativeProbExp += (cumulativeMonthlyDiscountProb*cOISMScaled)
									/1000d*monthlyDiscount;
							}
							if(maxannual == ONE_INT && unadjIssueAgePlusPolDurTmp < illustrationMaxAge)
							{
								pdfCumulativeProbExp += (cumulativeMonthlyDiscountProb*cOISMScaled)
									/1000d*monthlyDiscount;
							}
						}
						// pdfTermCumulativeProbTerm sums discount × survival ×
						// monthlyMortalityRate, without the 1000 divisor, over durations up to
						// postMaxAgeDuration. The first duration seeds it, and later durations
						// count only at ages below the maximum age.
						if(!(int_polyrP1 > postMaxAgeDuration))
						{
							if(int_polyrP1 == ONE_INT)
							{
								pdfTermCumulativeProbTerm = monthlyDiscount*monthlyMortalityRate;
							}
							if(int_polyrP1 > ONE_INT && unadjIssueAgePlusPolDurTmp < illustrationMaxAge)
							{
								pdfTermCumulativeProbTerm += cumulativeMonthlyDiscountProb*monthlyDiscount*monthlyMortalityRate;
							}
						}
						// taCumulativeProbTerm is the same sum using the TA rate.
						if(nprTrigger == RIDER_NOT_APPLICABLE)
						{
							if(int_polyrP1 == ONE_INT)
							{
								taCumulativeProbTerm = monthlyDiscount*tACOIRate;
							}
							if(int_polyrP1 > ONE_INT && unadjIssueAgePlusPolDurTmp < illustrationMaxAge)
							{
								taCumulativeProbTerm += cumulativeMonthlyDiscountProb*monthlyDiscount*tACOIRate;
							}
						}
						// nprAnnualTerm is the deferred part of pdfTermCumulativeProbTerm: the two
						// branches together admit durations past the larger of 8 and the policy
						// year, matching pdfCumulativeProbTerm.
						if(!(int_polyrP1 > postMaxAgeDuration))
						{
							if(!(int_polyr > MONTHS_IN_YEAR_MINUS_ONE))
							{
								if(int_polyrP1 > MONTHS_IN_YEAR_MINUS_ONE && unadjIssueAgePlusPolDurTmp < illustrationMaxAge)
								{
									nprAnnualTerm += cumulativeMonthlyDiscountProb*monthlyDiscount*monthlyMortalityRate;
								}
							}
							if(int_polyr > MONTHS_IN_YEAR_MINUS_ONE)
							{
								if(int_polyrP1 > MONTHS_IN_YEAR_MINUS_ONE && unadjIssueAgePlusPolDurTmp < illustrationMaxAge
								   && int_polyrP1 > int_polyr)
								{
									nprAnnualTerm += cumulativeMonthlyDiscountProb*monthlyDiscount*monthlyMortalityRate;
								}
							}
						}
						// taCumulativeProbExp is the same deferred sum using the TA rate.
						if(nprTrigger == RIDER_NOT_APPLICABLE)
						{
							if(!(int_polyr > MONTHS_IN_YEAR_MINUS_ONE))
							{
								if(int_polyrP1 > MONTHS_IN_YEAR_MINUS_ONE && unadjIssueAgePlusPolDurTmp < illustrationMaxAge)
								{
									taCumulativeProbExp += cumulativeMonthlyDiscountProb*monthlyDiscount*tACOIRate;
								}
							}
							if(int_polyr > MONTHS_IN_YEAR_MINUS_ONE)
							{
								if(int_polyrP1 > MONTHS_IN_YEAR_MINUS_ONE && unadjIssueAgePlusPolDurTmp < illustrationMaxAge
								   && int_polyrP1 > int_polyr)
								{
									taCumulativeProbExp += cumulativeMonthlyDiscountProb*monthlyDiscount*tACOIRate;
								}
							}
						}
						// Survival is the running product of (1 - q/1000), e.g. q of 5 then 6
						// gives 0.995 then about 0.98903. It is updated after the sums, so they
						// use survival to the start of each duration.
						if(int_polyrP1 == ONE_INT)
						{
							cumulativeMonthlyDiscountProb = 1d - (cOISMScaled/1000d);
						}
						if(int_polyrP1 > ONE_INT)
						{
							cumulativeMonthlyDiscountProb *= 1d - (cOISMScaled/1000d);
						}
						// maxDuration is the larger of 8 and the policy year, and np1 is survival
						// to the end of that duration, the point after which the deferred sums
						// start.
						maxDuration = AsHelper.MaxOf(MONTHS_IN_YEAR_MINUS_ONE, int_polyr);
						if(int_polyrP1 == maxDuration)
						{
							np1 = cumulativeMonthlyDiscountProb;
						}
						unadjIssueAgePlusPolDur[polYr] = monthlyDiscount;
						pdfTermProbArray[polYr] = cumulativeMonthlyDiscountProb;
						pdfExpProbArray[polYr] = pdfCumulativeProbTerm;
						taExpProbArray[polYr] = pdfCumulativeProbExp;
						yrExpProbArray[polYr] = pdfTermCumulativeProbTerm;
						pdfTermCases[polYr] = nprAnnualTerm;
						pdfExpCases[polYr] = taCumulativeProbTerm;
						taExpCases[polYr] = taCumulativeProbExp;
					}
					nSPTerm = ZERO;
					nprRateTrigger = ZERO_INT;
					var requestedEnhRatio1 = ONE_DOUBLE;
					// Deferred sum minus the full sum scaled by nprAnnualTerm /
					// pdfTermCumulativeProbTerm, times 1000. Any non-zero result, even a negative
					// one, sets the trigger; the stored rate is floored at 0 later.
					requestedEnhRatio1 = (pdfCumulativeProbTerm - pdfCumulativeProbExp/pdfTermCumulativeProbTerm*nprAnnualTerm)*1000d;
					if(requestedEnhRatio1 != ZERO)
					{
						nprRateTrigger = ONE_INT;
						// Projects the value to the end of maxDuration and divides by survival to
						// it; year 3 uses 0.375 × 1.035^8.5 (about 1.340) / np1.
						nSPTerm = requestedEnhRatio*AsHelper.Pow(MONTHS_IN_YEAR_FRACTION
						                                         ,maxDuration
						                                         +0.5)/np1*requestedEnhRatio1;
					}
					// With nprTrigger 1, the same steps using the TA sums give the enhanced rate,
					// floored at 0, or 1000 when np1 is 0; the whole array is stored again each
					// year.
					if(nprTrigger == RIDER_NOT_APPLICABLE)
					{
						nSPBaseTerm = (pdfCumulativeProbTerm - pdfCumulativeProbExp/taCumulativeProbTerm*taCumulativeProbExp)*1000d;
						if(nSPBaseTerm != ZERO)
						{
							nSPExp = requestedEnhRatio*AsHelper.Pow(MONTHS_IN_YEAR_FRACTION
							                                        ,maxDuration
							                                        +0.5)/np1*nSPBaseTerm;
							enhNPRRate = AsHelper.MaxOf(ZERO,nSPExp);
						}
						if(np1 == ZERO)
						{
							enhNPRRate = 1000d;
						}
						enhNPR_COIRateArray[illusYr] = (double?)(enhNPRRate);
						AsHelper.CollectionSetValue(PremiumsDataCollection, "EnhNPRRateArrayKey", enhNPR_COIRateArray);
					}
				}
				// Negative results are floored at 0; the trigger is 1 only for years whose value
				// was non-zero.
				var nprRateTemp = AsHelper.MaxOf(ZERO,nSPTerm);
				NPRRateArray[illusYr] = (double?)(nprRateTemp);
				nprRateTriggerArray[illusYr] = (int?)(nprRateTrigger);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "NPRRateTriggerArrayKey",nprRateTriggerArray);
				// Product "04" also gets an NSP rate for every year, including those past the
				// maximum age. A second walk sums survival × q/1000 × discount over durations
				// after the policy year. Then tableRatingConst = 1.035^(policy year + 0.5) /
				// survival to the policy year × sum × 1000, or 1000 when that survival is 0. Only
				// the value from the last duration is stored.
				if(SegmentProductCode == TRANS_TOTAL_RATING_FACTOR)
				{
				for(var polYr = 0; polYr < setCOIYears; polYr++ )
				{
					var int_polyrP1 = polYr + ONE_INT;
					var unadjIssueAgePlusPolDurNsp = SegmentEffIssueAge + polYr;
					if(int_polyrP1 > ONE_INT)
					{
						cumulativeMonthlyDiscount *= ONE_INT/MONTHS_IN_YEAR_FRACTION;
					}
					var cOISMScaled = AsHelper.ToDouble(AsHelper.ItemAtIndex(nprMonthlyMortalityRate,new [] {polYr}));
					// Resetting to zero while the duration is not past the policy year drops the
					// earlier terms, leaving only the deferred ones.
					if(!(int_polyrP1 > int_polyr))
					{
						nspCumulativeProbExp = ZERO;
					}
					if(int_polyrP1 > int_polyr)
					{
						nspCumulativeProbExp += pdfTermCumulativeProbExp*cOISMScaled/1000d*cumulativeMonthlyDiscount;
					}
					if(int_polyrP1 == ONE_INT)
					{
						pdfTermCumulativeProbExp = 1d - cOISMScaled/1000d;
					}
					if(int_polyrP1 > ONE_INT)
					{
						pdfTermCumulativeProbExp *= 1d - cOISMScaled/1000d;
					}
					if(int_polyrP1 == int_polyr)
					{
						nspNp1 = pdfTermCumulativeProbExp;
					}
					if(nspNp1 > ZERO)
					{
						tableRatingConst = AsHelper.Pow(MONTHS_IN_YEAR_FRACTION
						                                ,int_polyr+0.5)/nspNp1*(nspCumulativeProbExp*1000d);
					}
					if(nspNp1 == ZERO)
					{
						tableRatingConst = 1000d;
					}
				}
				nSPRateArray[illusYr] = (double?)(tableRatingConst);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "NSPRateArrayKey", nSPRateArray);
			}
			}
			return ADB_CODE;
		}
	}
}
