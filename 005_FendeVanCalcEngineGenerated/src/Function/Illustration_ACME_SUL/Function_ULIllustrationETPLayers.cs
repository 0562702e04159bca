/*
 * Builds the ETP data block for a UL illustration from the segment data already stored in the data
 * container and stores the block back into that container. Execute walks the base segments
 * followed by the main insured term segments. It sums the amounts of segments whose product code
 * is "04" and of those whose code is "08", and keeps the issue age and rating details from the
 * last segment of each code. These results are laid out as three layers of parallel lists (UL,
 * TERM, FUND), each with an active flag, alongside juvenile settings and blended-rate fields. The
 * input dictionary is changed in place and also returned, so callers can pass it straight on to
 * the next step.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationETPLayers
	{
		/// <summary>
		/// Expects DataContainerCollection to hold, under "SegmentsDataCollectionKey", a dictionary
		/// with the two GUID arrays plus per-segment entries keyed as prefix plus GUID, for example
		/// "SegmentAmount_" + guid. It reads that dictionary and adds one new entry,
		/// "ETPsDataCollectionKey", to the container.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> DataContainerCollection)
		{
			// Literal values are bound to locals up front. The steps below rely on MINIMUM_INDEX_1
			// (1) as the layer list length and active flag, ZERO_1 and ZERO_2 as starting values,
			// NOT_APPLICABLE_1 as the juvenile tobacco default, and SID_74 ("04") and SID_81
			// ("08") as the product codes the segment loop matches.
			double MAXIMUM_TERM_1 = AsHelper.ToDouble((object)999999999999L);
			int MINIMUM_INDEX_1 = AsHelper.ToInt(1);
			double UNITS_1 = AsHelper.ToDouble((object)1);
			double ZERO_1 = AsHelper.ToDouble((object)0);
			int ZERO_2 = AsHelper.ToInt(0);
			int ZERO_INDEX_1 = AsHelper.ToInt(-1);
			double ZERO_7 = AsHelper.ToDouble((object)(-1d));
			string Message_CPNSelection_1 = System.Convert.ToString("CHECKED");
			string Message_CPNSelection_2 = System.Convert.ToString("UNCHECKED");
			bool BOOLEAN_TRUE_1 = AsHelper.ToBool(true);
			bool BOOLEAN_FALSE_1 = AsHelper.ToBool(false);
			string ANB_1 = System.Convert.ToString("01");
			string CLB_1 = System.Convert.ToString("00");
			int SEGMENT_PLAN_CHANGE_TYPE_ADD_1 = AsHelper.ToInt(1);
			int SEGMENT_PLAN_CHANGE_TYPE_NA_3 = AsHelper.ToInt(0);
			string NOT_APPLICABLE_1 = System.Convert.ToString("NA");
			double CONVERSION_FACTOR_COVERAGE_1 = AsHelper.ToDouble((object)3.141592);
			int EFF_DATE_INT_POSITION_4 = AsHelper.ToInt(2);
			string CODE_1 = System.Convert.ToString("01");
			string CODE_2 = System.Convert.ToString("02");
			string SID_1 = System.Convert.ToString("01");
			string SID_2 = System.Convert.ToString("02");
			string SID_3 = System.Convert.ToString("01");
			string SID_4 = System.Convert.ToString("03");
			string SID_5 = System.Convert.ToString("01");
			string SID_6 = System.Convert.ToString("12");
			string SID_7 = System.Convert.ToString("T10");
			string SID_8 = System.Convert.ToString("T10RPB");
			string SID_9 = System.Convert.ToString("T15");
			string SID_10 = System.Convert.ToString("T20");
			string SID_11 = System.Convert.ToString("T30");
			string SID_12 = System.Convert.ToString("01");
			string SID_13 = System.Convert.ToString("02");
			string SID_14 = System.Convert.ToString("03");
			string SID_15 = System.Convert.ToString("01");
			string SID_16 = System.Convert.ToString("03");
			string SID_17 = System.Convert.ToString("02");
			string SID_18 = System.Convert.ToString("04");
			string SID_19 = System.Convert.ToString("37");
			string SID_20 = System.Convert.ToString("01");
			string SID_21 = System.Convert.ToString("35");
			string SID_22 = System.Convert.ToString("20");
			string SID_23 = System.Convert.ToString("07");
			string SID_24 = System.Convert.ToString("00");
			string SID_25 = System.Convert.ToString("01");
			string SID_26 = System.Convert.ToString("02");
			string SID_27 = System.Convert.ToString("01");
			string SID_28 = System.Convert.ToString("02");
			string SID_29 = System.Convert.ToString("00");
			string SID_30 = System.Convert.ToString("11");
			string SID_31 = System.Convert.ToString("10");
			string SID_32 = System.Convert.ToString("79");
			string SID_33 = System.Convert.ToString("01");
			string SID_34 = System.Convert.ToString("04");
			string SID_35 = System.Convert.ToString("71");
			string SID_36 = System.Convert.ToString("34");
			string SID_37 = System.Convert.ToString("01");
			string SID_38 = System.Convert.ToString("02");
			string SID_39 = System.Convert.ToString("03");
			string SID_40 = System.Convert.ToString("04");
			string SID_41 = System.Convert.ToString("01");
			string SID_42 = System.Convert.ToString("02");
			string SID_43 = System.Convert.ToString("34");
			string SID_44 = System.Convert.ToString("300");
			string SID_45 = System.Convert.ToString("341");
			string SID_46 = System.Convert.ToString("301");
			string SID_47 = System.Convert.ToString("340");
			string SID_48 = System.Convert.ToString("701");
			string SID_49 = System.Convert.ToString("700");
			string SID_50 = System.Convert.ToString("3401");
			string SID_51 = System.Convert.ToString("3402");
			string SID_52 = System.Convert.ToString("3403");
			string SID_53 = System.Convert.ToString("131");
			string SID_54 = System.Convert.ToString("137");
			string SID_55 = System.Convert.ToString("520");
			string SID_56 = System.Convert.ToString("530");
			string SID_57 = System.Convert.ToString("700");
			string SID_58 = System.Convert.ToString("701");
			string SID_59 = System.Convert.ToString("01");
			string SID_60 = System.Convert.ToString("02");
			string SID_61 = System.Convert.ToString("01");
			string SID_62 = System.Convert.ToString("02");
			string SID_63 = System.Convert.ToString("03");
			string SID_64 = System.Convert.ToString("01");
			string SID_65 = System.Convert.ToString("02");
			string SID_66 = System.Convert.ToString("01");
			string SID_67 = System.Convert.ToString("02");
			string SID_68 = System.Convert.ToString("03");
			string SID_69 = System.Convert.ToString("04");
			string SID_70 = System.Convert.ToString("05");
			string SID_71 = System.Convert.ToString("01");
			string SID_72 = System.Convert.ToString("02");
			string SID_73 = System.Convert.ToString("03");
			string SID_74 = System.Convert.ToString("04");
			string SID_75 = System.Convert.ToString("22");
			string SID_76 = System.Convert.ToString("34");
			string SID_77 = System.Convert.ToString("75");
			string SID_78 = System.Convert.ToString("76");
			string SID_79 = System.Convert.ToString("77");
			string SID_80 = System.Convert.ToString("78");
			string SID_81 = System.Convert.ToString("08");
			string SID_82 = System.Convert.ToString("80");
			string SID_83 = System.Convert.ToString("01");
			string SID_84 = System.Convert.ToString("02");
			int DATE_PART_POS_1 = AsHelper.ToInt(3);
			int DATE_PART_POS_2 = AsHelper.ToInt(1);
			int DATE_PART_POS_3 = AsHelper.ToInt(2);
			// Every later lookup reads from this dictionary, so the segment step must have stored
			// it first. A non-null value of another type makes this cast throw
			// InvalidCastException.
			Dictionary<string, object> SegmentsDataCollection_1 = (Dictionary<string, object>)AsHelper.ItemAtIndex(DataContainerCollection, "SegmentsDataCollectionKey");
			Dictionary<string, object> ETPsDataCollection_1 = new Dictionary<string, object>();
			// Running totals: duration_TERM_BlendedRate_1 sums the amounts of code "04" segments,
			// duration_FUND_BlendedRate_1 sums those of code "08" segments, and Active_TERM_1
			// holds the issue age of the last "08" segment.
			double duration_FUND_BlendedRate_1 = ZERO_1;
			double duration_TERM_BlendedRate_1 = ZERO_1;
			int Active_TERM_1 = ZERO_2;
			List<string> MainFundSegmentsGUIDArray_1 = new List<string>(AsHelper.ToInt(0));
			MainFundSegmentsGUIDArray_1.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
			// The empty list built just above is replaced outright by the stored base GUID array,
			// so only the stored value matters.
			MainFundSegmentsGUIDArray_1 = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection_1, "BaseSegmentsGUIDArrayKey");
			List<string> MainInsuredTermSegmentsGUIDArray_1 = new List<string>(AsHelper.ToInt(0));
			MainInsuredTermSegmentsGUIDArray_1.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
			MainInsuredTermSegmentsGUIDArray_1 = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection_1, "MainInsuredTermSegmentsGUIDArrayKey");
			// Copying the base array into a new list means the append below grows this copy, not
			// the array stored in the segment collection. The resulting order is base GUIDs first,
			// then main insured term GUIDs.
			List<string> ULTermSegmentsGUIDLinkedTList_1 = new List<string>(MainFundSegmentsGUIDArray_1);
			AsHelper.AppendTo(ref ULTermSegmentsGUIDLinkedTList_1, MainInsuredTermSegmentsGUIDArray_1);
			// Defaults used when no matching segment is found: the juvenile tobacco values start
			// as "NA" and the age limits as 0, while the "04" segment details start empty or zero
			// and reach the output unchanged in that case.
			string ETP_UL_TOBACCO_1 = NOT_APPLICABLE_1;
			string ETP_TERM_TOBACCO_1 = NOT_APPLICABLE_1;
			string ETP_FUND_TOBACCO_1 = NOT_APPLICABLE_1;
			int ETP_UL_JUVENILE_AAGE_LIMIT_1 = ZERO_2;
			int ETP_TERM_JUVENILE_AAGE_LIMIT_1 = ZERO_2;
			int ETP_FUND_JUVENILE_AAGE_LIMIT_1 = ZERO_2;
			int ETP_UL_ISSUE_AGE_1 = 0;
			string TERM_ETP_UL_TOBACCO_1 = string.Empty;
			string TERM_ETP_UL_GENDER_1 = string.Empty;
			double TERM_ETP_UL_TABLE_RAITNG_1 = 0;
			int TERM_ETP_UL_ISSUE_AGE_1 = 0;
			// The count is taken once, so the loop visits exactly the combined list built above.
			int segmentCount_1 = ULTermSegmentsGUIDLinkedTList_1.Count;
			for (int segmentIndex_1 = 0; segmentIndex_1 < segmentCount_1; segmentIndex_1++)
			{
				// Every per-segment key below is built from this GUID, so one missing entry
				// affects only that segment's lookup.
				string segmentKey_1 = Convert.ToString((object)AsHelper.ItemAtIndex((IList)ULTermSegmentsGUIDLinkedTList_1, segmentIndex_1));
				string _segmentProductCode_1 = "SegmentProductCode_" + segmentKey_1;
				string SegmentProductCode_1 = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection_1, _segmentProductCode_1));
				string _segmentAmount_1 = "SegmentAmount_" + segmentKey_1;
				string _effIssueAge_1 = "EffIssueAge_" + segmentKey_1;
				_segmentAmount_1 = "SegmentAmount_" + segmentKey_1;
				string _EffTobaccoPremiumBasis_1 = "EffTobaccoPremiumBasis_" + segmentKey_1;
				string _EffGender_1 = "EffGender_" + segmentKey_1;
				string _EffPermTableRating_1 = "EffPermTableRating_" + segmentKey_1;
				// A segment's code can match at most one of the two branches. Both branches run
				// for every matching segment, so amounts accumulate while the other fields are
				// overwritten, leaving the values of the last match in list order.
				if (SegmentProductCode_1 == SID_74)
				{
					double TermSegmentAmount_1 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection_1, _segmentAmount_1));
					// Example: two "04" segments with amounts 100000 and 50000 leave 150000 here,
					// which later becomes the single UL layer amount.
					duration_TERM_BlendedRate_1 += TermSegmentAmount_1;
					// The same issue age goes into both ETP_UL_ISSUE_AGE_1 and
					// TERM_ETP_UL_ISSUE_AGE_1, which later offset the UL and FUND layer issue-age
					// lists.
					ETP_UL_ISSUE_AGE_1 = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection_1, _effIssueAge_1));
					TERM_ETP_UL_TOBACCO_1 = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection_1, _EffTobaccoPremiumBasis_1));
					TERM_ETP_UL_GENDER_1 = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection_1, _EffGender_1));
					TERM_ETP_UL_TABLE_RAITNG_1 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection_1, _EffPermTableRating_1));
					TERM_ETP_UL_ISSUE_AGE_1 = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection_1, _effIssueAge_1));
				}
				// Code "08" segments feed the TERM layer: their summed amount decides whether that
				// layer is populated at all.
				if (SegmentProductCode_1 == SID_81)
				{
					double TermSegmentAmount_1 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection_1, _segmentAmount_1));
					duration_FUND_BlendedRate_1 += TermSegmentAmount_1;
					// Only the last "08" segment's issue age survives the loop, and it becomes the
					// sole TERM layer issue age.
					Active_TERM_1 = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection_1, _effIssueAge_1));
					string _ULSegmentCalculationRulesMap_1 = "ULSegmentCalculationRulesMap_" + segmentKey_1;
					// Each "08" segment must carry its own rules map; the juvenile tobacco value
					// and attained-age limit for the TERM layer come from it rather than from the
					// segment collection.
					Dictionary<string, object> SegmentCalculationRules_1 = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection_1, _ULSegmentCalculationRulesMap_1);
					ETP_TERM_TOBACCO_1 = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentCalculationRules_1, "JuvenileTobaccoForETPFromMap"));
					ETP_TERM_JUVENILE_AAGE_LIMIT_1 = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentCalculationRules_1, "JuvenileAttainedAgeLimitFromMap"));
				}
			}
			// The UL juvenile settings come from collection-wide base keys, read after the loop
			// and independent of which segments matched.
			ETP_UL_TOBACCO_1 = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection_1, "BaseJuvenileTobaccoForETPKey"));
			ETP_UL_JUVENILE_AAGE_LIMIT_1 = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection_1, "BaseJuvenileAttainedAgeLimitForETPKey"));
			// The FUND layer reuses the UL juvenile settings rather than reading its own.
			ETP_FUND_TOBACCO_1 = ETP_UL_TOBACCO_1;
			ETP_FUND_JUVENILE_AAGE_LIMIT_1 = ETP_UL_JUVENILE_AAGE_LIMIT_1;
			// Each UL layer list starts with exactly one element of 0, so the layer always has a
			// single entry. Durations, rates and restart rates are left at that 0.
			List<int?> ULLayer0_ETPIssueEffDate_1 = new List<int?>(AsHelper.ToInt(MINIMUM_INDEX_1));
            ULLayer0_ETPIssueEffDate_1.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(ZERO_2), AsHelper.ToInt(MINIMUM_INDEX_1)));
			List<int?> ULLayer0_ETPDurations_1 = new List<int?>(AsHelper.ToInt(MINIMUM_INDEX_1));
            ULLayer0_ETPDurations_1.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(ZERO_2), AsHelper.ToInt(MINIMUM_INDEX_1)));
            List<double?> ULLayer0_ETPRates_1 = new List<double?>(AsHelper.ToInt(MINIMUM_INDEX_1));
            ULLayer0_ETPRates_1.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_1), AsHelper.ToInt(MINIMUM_INDEX_1)));
            List<double?> ULLayer0_ETPRatesRestart_1 = new List<double?>(AsHelper.ToInt(MINIMUM_INDEX_1));
            ULLayer0_ETPRatesRestart_1.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_1), AsHelper.ToInt(MINIMUM_INDEX_1)));
            List<double?> ULLayer0_ETPAmount_1 = new List<double?>(AsHelper.ToInt(MINIMUM_INDEX_1));
            ULLayer0_ETPAmount_1.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_1), AsHelper.ToInt(MINIMUM_INDEX_1)));
			// The list is resized through AsHelper to the length GetMinLength reports for it
			// alone, and every element is then shifted by the issue age. Starting from the single
			// 0, an issue age of 35 gives [35].
			AsHelper.Resize<int?>(ref ULLayer0_ETPIssueEffDate_1, AsHelper.GetMinLength(new IList[] { ULLayer0_ETPIssueEffDate_1 }));
			for (int i_1 = 0; i_1 < ULLayer0_ETPIssueEffDate_1.Count; i_1++)
			{
				ULLayer0_ETPIssueEffDate_1[i_1] = new int?(ULLayer0_ETPIssueEffDate_1[i_1].Value + ETP_UL_ISSUE_AGE_1);
			}
			// The amount list gets the same treatment using the "04" total, so a total of 150000
			// turns [0] into [150000].
			AsHelper.Resize<double?>(ref ULLayer0_ETPAmount_1, AsHelper.GetMinLength(new IList[] { ULLayer0_ETPAmount_1 }));
			for (int i = 0; i < ULLayer0_ETPAmount_1.Count; i++)
			{
				ULLayer0_ETPAmount_1[i] = new double?(ULLayer0_ETPAmount_1[i].Value + duration_TERM_BlendedRate_1);
			}
			// The UL layer is always flagged active (1), even when no "04" segment was found and
			// its age and amount stay 0.
			int ULLayer0_Active_1 = MINIMUM_INDEX_1;
			// TERM layer lists start empty and receive at most one element each, so their lengths
			// are 0 or 1 together.
			List<int?> ULLayer1_ETPIssueEffDate_1 = new List<int?>(AsHelper.ToInt(0));
            ULLayer1_ETPIssueEffDate_1.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(ZERO_2), AsHelper.ToInt(0)));
            List<int?> ULLayer1_ETPDurations_1 = new List<int?>(AsHelper.ToInt(0));
			ULLayer1_ETPDurations_1.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(ZERO_2), AsHelper.ToInt(0)));
            List<double?> ULLayer1_ETPRates_1 = new List<double?>(AsHelper.ToInt(0));
            ULLayer1_ETPRates_1.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_1), AsHelper.ToInt(0)));
            List<double?> ULLayer1_ETPRatesRestart_1 = new List<double?>(AsHelper.ToInt(0));
            ULLayer1_ETPRatesRestart_1.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_1), AsHelper.ToInt(0)));
			List<double?> ULLayer1_ETPAmount_1 = new List<double?>(AsHelper.ToInt(0));
            ULLayer1_ETPAmount_1.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_1), AsHelper.ToInt(0)));
			int TERM_Layer1_Active_1 = ZERO_2;
			// Strictly greater than zero: with no "08" segment, or amounts summing to 0 or less,
			// the TERM lists stay empty and the flag stays 0.
			if (duration_FUND_BlendedRate_1 > ZERO_1)
			{
				TERM_Layer1_Active_1 = MINIMUM_INDEX_1;
				// The one TERM entry pairs the last "08" issue age with duration 0, zero rates and
				// the summed "08" amount. For example, age 40 and total 25000 give [40], [0], [0],
				// [0] and [25000].
				ULLayer1_ETPIssueEffDate_1.Add(new int?(Active_TERM_1));
				ULLayer1_ETPDurations_1.Add(new int?(ZERO_2));
				ULLayer1_ETPRates_1.Add(new double?(ZERO_1));
				ULLayer1_ETPRatesRestart_1.Add(new double?(ZERO_1));
				ULLayer1_ETPAmount_1.Add(new double?(duration_FUND_BlendedRate_1));
			}
			// FUND layer lists also start as a single 0. Only the issue-age list is adjusted
			// afterwards, so the FUND amount stays [0].
			List<int?> FUND_Layer0_ETPIssueEffDate_1 = new List<int?>(AsHelper.ToInt(MINIMUM_INDEX_1));
			FUND_Layer0_ETPIssueEffDate_1.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(ZERO_2), AsHelper.ToInt(MINIMUM_INDEX_1)));
			List<int?> FUND_Layer0_ETPDurations_1 = new List<int?>(AsHelper.ToInt(MINIMUM_INDEX_1));
			FUND_Layer0_ETPDurations_1.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(ZERO_2), AsHelper.ToInt(MINIMUM_INDEX_1)));
			List<double?> FUND_Layer0_ETPRates_1 = new List<double?>(AsHelper.ToInt(MINIMUM_INDEX_1));
			FUND_Layer0_ETPRates_1.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_1), AsHelper.ToInt(MINIMUM_INDEX_1)));
			List<double?> FUND_Layer0_ETPRatesRestart_1 = new List<double?>(AsHelper.ToInt(MINIMUM_INDEX_1));
			FUND_Layer0_ETPRatesRestart_1.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_1), AsHelper.ToInt(MINIMUM_INDEX_1)));
			List<double?> FUND_Layer0_ETPAmount_1 = new List<double?>(AsHelper.ToInt(MINIMUM_INDEX_1));
			FUND_Layer0_ETPAmount_1.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_1), AsHelper.ToInt(MINIMUM_INDEX_1)));
			// This uses the same resize-then-offset step as the UL layer, but with
			// TERM_ETP_UL_ISSUE_AGE_1. That value comes from the same "04" lookup, so both layers
			// end up with the same issue age.
			AsHelper.Resize<int?>(ref FUND_Layer0_ETPIssueEffDate_1, AsHelper.GetMinLength(new IList[] { FUND_Layer0_ETPIssueEffDate_1 }));
			for (int i_4 = 0; i_4 < FUND_Layer0_ETPIssueEffDate_1.Count; i_4++)
			{
				FUND_Layer0_ETPIssueEffDate_1[i_4] = new int?(FUND_Layer0_ETPIssueEffDate_1[i_4].Value + TERM_ETP_UL_ISSUE_AGE_1);
			}
			// Like the UL layer, the FUND layer is always flagged active.
			int FUND_Layer0_Active_1 = MINIMUM_INDEX_1;
			// This fixed label is written out under "ETPRateDescriptionKey".
			string summaryDescription_1 = Convert.ToString("SLF_UL_ETP_ANB");
			// No statement between here and the output assigns any of these eight values, so every
			// blended-rate and segment-amount key below is written as 0.
			double TERM_ETP_BLENDED_RATES_1 = ZERO_1;
			double TERM_ETP_BLENDED_FUND_RESTART_RATES_1 = ZERO_1;
			double UL_ETP_BLENDED_RATES_1 = ZERO_1;
			double UL_ETP_BLENDED_RESTART_RATES_1 = ZERO_1;
			double TERM_ETP_SEGMENT_AMOUNT_1 = ZERO_1;
			double UL_ETP_SEGMENT_AMOUNT_1 = ZERO_1;
			double TERM_ETP_BLENDED_FUND_RATES_1 = ZERO_1;
			double TERM_ETP_BLENDED_FUND_RESTART_RATES_2 = ZERO_1;

			// From here on, each value goes into the new ETP dictionary under its output key.
			// Readers of this block must use these exact key strings.
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "FA_UL_SegmentAmountKey", (object)TERM_ETP_BLENDED_FUND_RATES_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "FA_TERM_SegmentAmountKey", (object)TERM_ETP_BLENDED_FUND_RESTART_RATES_2);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_FUND_Blended_RateKey", TERM_ETP_BLENDED_RATES_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_FUND_RESTART_Blended_RateKey", (object)TERM_ETP_BLENDED_FUND_RESTART_RATES_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_UL_Blended_RateKey", UL_ETP_BLENDED_RATES_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_UL_RESTART_Blended_RateKey", (object)UL_ETP_BLENDED_RESTART_RATES_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_TERM_Blended_RateKey", TERM_ETP_SEGMENT_AMOUNT_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_TERM_RESTART_Blended_RateKey", (object)UL_ETP_SEGMENT_AMOUNT_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETPRateDescriptionKey", (object)summaryDescription_1);
			// Tobacco basis, gender and table rating come from the last "04" segment, or are empty
			// and 0 when none exists.
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_TobaccoPremiumBasisKey", (object)TERM_ETP_UL_TOBACCO_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_GenderKey", (object)TERM_ETP_UL_GENDER_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_TableRatingKey", (object)TERM_ETP_UL_TABLE_RAITNG_1);
			// The lists themselves are stored, so these keys hold the same list objects built
			// above.
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_UL_IssueAge_ArrayKey", (object)ULLayer0_ETPIssueEffDate_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_UL_Duration_ArrayKey", (object)ULLayer0_ETPDurations_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_UL_Rate_ArrayKey", (object)ULLayer0_ETPRates_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_UL_Rate_Restart_ArrayKey", (object)ULLayer0_ETPRatesRestart_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_UL_FA_ArrayKey", (object)ULLayer0_ETPAmount_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_UL_ActiveKey", (object)ULLayer0_Active_1);
			// When the TERM layer was not populated, these keys hold empty lists and
			// "ETP_TERM_ActiveKey" holds 0, so readers should check the flag or the list length
			// before indexing.
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_TERM_IssueAge_ArrayKey", (object)ULLayer1_ETPIssueEffDate_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_TERM_Duration_ArrayKey", (object)ULLayer1_ETPDurations_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_TERM_Rate_ArrayKey", (object)ULLayer1_ETPRates_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_TERM_Rate_Restart_ArrayKey", (object)ULLayer1_ETPRatesRestart_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_TERM_FA_ArrayKey", (object)ULLayer1_ETPAmount_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_TERM_ActiveKey", (object)TERM_Layer1_Active_1);
			// The FUND layer has one entry: the "04" issue age with zero duration, rates and
			// amount.
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_FUND_IssueAge_ArrayKey", (object)FUND_Layer0_ETPIssueEffDate_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_FUND_Duration_ArrayKey", (object)FUND_Layer0_ETPDurations_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_FUND_Rate_ArrayKey", (object)FUND_Layer0_ETPRates_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_FUND_Rate_Restart_ArrayKey", (object)FUND_Layer0_ETPRatesRestart_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_FUND_FA_ArrayKey", FUND_Layer0_ETPAmount_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_FUND_ActiveKey", FUND_Layer0_Active_1);
			// UL and FUND juvenile values come from the base keys. TERM values come from the last
			// "08" rules map, or keep "NA" and 0 when there was none.
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_UL_JuvenileTobaccoKey", ETP_UL_TOBACCO_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_TERM_JuvenileTobaccoKey", ETP_TERM_TOBACCO_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_FUND_JuvenileTobaccoKey", ETP_FUND_TOBACCO_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_UL_JuvenileAttainedAgeLimitKey", ETP_UL_JUVENILE_AAGE_LIMIT_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_TERM_JuvenileAttainedAgeLimitKey", ETP_TERM_JUVENILE_AAGE_LIMIT_1);
			AsHelper.CollectionSetValue(ETPsDataCollection_1, "ETP_FUND_JuvenileAttainedAgeLimitKey", ETP_FUND_JUVENILE_AAGE_LIMIT_1);

			// The finished block is attached to the caller's container, so later steps read it
			// through "ETPsDataCollectionKey".
			AsHelper.CollectionSetValue(DataContainerCollection, "ETPsDataCollectionKey", (object)ETPsDataCollection_1);

			// The same dictionary that was passed in is returned, now holding the ETP block.
			return DataContainerCollection;
		}

		/// <summary>
		/// The helper is resolved once from the Ninject kernel when the class is initialized and
		/// shared by every call. If resolution fails, the first use of the class fails with a
		/// TypeInitializationException.
		/// </summary>
		private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel(), new Ninject.Parameters.IParameter[] { });
	}
}
