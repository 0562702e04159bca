/*
 * Computes one policy-level amount for the current illustration month from the values in the
 * scenario dictionary, and writes it back into that same dictionary. It first adds up the face
 * amounts of term segments whose status code is "01". It then reads the death benefit option code
 * for the month and picks one of three formulas. Each formula starts from a base amount, adds the
 * term total, and subtracts outstanding loans and the clamped ACB. The result is stored under
 * "PolicyCDAKey", along with a debug dictionary of the inputs it used, and the caller's dictionary
 * is returned.
 */
using System;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System.Collections.Generic;
using FendeVan.Engine.Library;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Holds no state besides the shared helper, so calls to Execute do not affect one another
    /// except through the dictionaries they are given.
    /// </summary>
    public static class Function_ULIllustrationCalcPolicyCDA
    {
	    /// <summary>
	    /// Resolved once from the Ninject kernel when the class is first used, then shared by every
	    /// call; all conversions, lookups, min/max and writes go through it.
	    /// </summary>
	    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Reads IllustrationMonthKey, OutstandingLoansKey, PolicyACBKey, FundValueKey,
		/// FaceAmountULKey, SegmentsDataCollectionKey and InputArraysCollectionKey from
		/// ScenarioDataCollection. For option D it also reads ULProductCalculationRulesMapKey. The
		/// passed dictionary is mutated in place and returned.
		/// </summary>
		public static System.Collections.Generic.Dictionary<String,object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<String, Object> ScenarioDataCollection)
		{
			//Constants
			double Function_FaceAmountMax = AsHelper.ToDouble(999999999999L);
			int Function_Counter = AsHelper.ToInt((int)1);
			double Function_IncrementAmount = AsHelper.ToDouble((double)1);
			double Function_zeroDoubleAmount = AsHelper.ToDouble((double)0);
			int Function_zeroCounter = AsHelper.ToInt((int)0);
			int Function_MinusOne = AsHelper.ToInt((int)-1);
			Double Function_MinusOneDouble = AsHelper.ToDouble(-1d); 
			String Function_CheckedString = Convert.ToString("CHECKED");
			String Function_UncheckedString = Convert.ToString("UNCHECKED");
			Boolean _boolean_true = AsHelper.ToBool((bool)true); 
			Boolean _boolean_false = AsHelper.ToBool((bool)false);
			String _str_01 = Convert.ToString("01");
			String _str_00 = Convert.ToString("00");
			int _n_1 = AsHelper.ToInt((int)1);
			int _n_0 = AsHelper.ToInt((int)0);
			String _str_NA = Convert.ToString("NA");
			double _n_3_141592 = AsHelper.ToDouble((double)3.141592);
			int _n_2 = AsHelper.ToInt((int)2);
			String _str_07 = Convert.ToString("01");
			String _str_10 = Convert.ToString("02");
			String _str_11 = Convert.ToString("01");
			String _str_20 = Convert.ToString("02");
			String _str_33 = Convert.ToString("01");
			String _str_32 = Convert.ToString("03");
			String _str_31 = Convert.ToString("01");
			String _str_37 = Convert.ToString("12");
			String _str_T10 = Convert.ToString("T10");
			String _str_T10_RPB_INDEX = Convert.ToString("T10RPB");
			String _str_T15 = Convert.ToString("T15");
			String _str_T20 = Convert.ToString("T20");
			String _str_T30 = Convert.ToString("T30");
			String _str_35 = Convert.ToString("01");
			String _str_34 = Convert.ToString("02");
			String _str_94 = Convert.ToString("03");
			String _str_50 = Convert.ToString("01");
			String _str_53 = Convert.ToString("03");
			String _str_30 = Convert.ToString("02");
			String _str_57 = Convert.ToString("04");
			String _str_70 = Convert.ToString("37");
			String _str_71 = Convert.ToString("01");
			String _str_72 = Convert.ToString("35");
			String _str_73 = Convert.ToString("20");
			String _str_0 = Convert.ToString("07");
			String _str_08 = Convert.ToString("00");
			String _str_12 = Convert.ToString("01");
			String _str_03 = Convert.ToString("02");
			String _str_02 = Convert.ToString("01");
			String _str_05 = Convert.ToString("02");
			String _str_06 = Convert.ToString("00");
			String _str_90 = Convert.ToString("11");
			String _str_91 = Convert.ToString("10");
			String _str_04 = Convert.ToString("79");
			// _str_81 holds "01", the status code a term segment must have for its amount to count
			// toward totalTermFaceAmount.
			String _str_81 = Convert.ToString("01");
			String _str_82 = Convert.ToString("04");
			String _str_80 = Convert.ToString("71");
			String _str_83 = Convert.ToString("34");
			String _str_09 = Convert.ToString("01");
			String _str_41 = Convert.ToString("02");
			String _str_42 = Convert.ToString("03");
			String _str_40 = Convert.ToString("04");
			String _str_43 = Convert.ToString("01");
			String _str_60 = Convert.ToString("02");
			String _str_61 = Convert.ToString("34");
			String _str_62 = Convert.ToString("300");
			String _str_63 = Convert.ToString("341");
			String _str_64 = Convert.ToString("301");
			String _str_65 = Convert.ToString("340");
			String _str_66 = Convert.ToString("701");
			String _str_67 = Convert.ToString("700");
			String _str_13 = Convert.ToString("3401");
			String _str_14 = Convert.ToString("3402");
			String _str_15 = Convert.ToString("3403");
			String _str_18 = Convert.ToString("131");
			String _str_19 = Convert.ToString("137");
			String _str_68 = Convert.ToString("520");
			String _str_69 = Convert.ToString("530");
			String _str_74 = Convert.ToString("700");
			String _str_75 = Convert.ToString("701");

			String _str_33_No = Convert.ToString("01"); 
			String _str_34_Yes = Convert.ToString("02"); 
			String _str_12_5K = Convert.ToString("01"); 
			String _str_13_21K = Convert.ToString("02"); 
			String _str_15_50K = Convert.ToString("03"); 
			
			String _str_Option_01 = Convert.ToString("01");
			String _str_Option_02 = Convert.ToString("02");
			
			// Death benefit option codes "01" to "05" stand for options A to E and are compared as
			// strings against the month's entry in DeathBenefitOptionArray.
			String _str_DeathBenefitOption_A = Convert.ToString("01");
			String _str_DeathBenefitOption_B = Convert.ToString("02");
			String _str_DeathBenefitOption_C = Convert.ToString("03");
			String _str_DeathBenefitOption_D = Convert.ToString("04");
			String _str_DeathBenefitOption_E = Convert.ToString("05");
			
			String _str_40_Subtract = Convert.ToString("01");
			String _str_41_Subtract = Convert.ToString("02");
			String _str_42_Subtract = Convert.ToString("03");
			String _str_43_Subtract = Convert.ToString("04");
			
			String _str_22_Subtract = Convert.ToString("22");
			String _str_34_Include = Convert.ToString("34");

			String _str_75_Subtract = Convert.ToString("75");
			String _str_76_Subtract = Convert.ToString("76");
			String _str_77_Subtract = Convert.ToString("77");
			String _str_78_Subtract = Convert.ToString("78");
			String _str_08_Subtract = Convert.ToString("08");
			String _str_80_Subtract = Convert.ToString("80");
			String _str_01_Subtract = Convert.ToString("01");
			String _str_02_Subtract = Convert.ToString("02");
			
			//new int variables
			int _n_3 = AsHelper.ToInt((int)3);
			int _n_1000 = AsHelper.ToInt((int)1);
			int _n_2000 = AsHelper.ToInt((int)2);
			//End of new int variables
			int illustrationMonthKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey")); 
			// The month key is 1-based and the per-month input arrays are 0-based, so month 1
			// reads element 0.
			int illustrationMonthsIndex = illustrationMonthKey - 1;
			double outstandingLoansKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey")); 
			double ACBKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyACBKey")); 
			// A negative ACB is clamped to zero, so -500 becomes 0 while 1200 stays 1200; this
			// clamped value is what every formula below uses.
			double policyACB = AsHelper.MaxOf(Function_zeroDoubleAmount, ACBKey);
			double fundValueKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey")); 
				
			// The direct cast requires the stored object to be a Dictionary<String, Object>; any
			// other type throws InvalidCastException.
			Dictionary<String, Object> SegmentsDataCollection = (System.Collections.Generic.Dictionary<String, Object>) (AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey")); 
			double faceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey")); 
			double totalTermFaceAmount = Function_zeroDoubleAmount;
			// The empty list built first is replaced by the stored list; if the stored value is
			// null, the Count on the next line throws.
			List<String> termSegmentsGUIDArray = new List<String>(AsHelper.ToInt(0)); termSegmentsGUIDArray.AddRange(Enumerable.Repeat<String>(Convert.ToString(""), AsHelper.ToInt(0))); termSegmentsGUIDArray = (List<String>) (AsHelper.ItemAtIndex(SegmentsDataCollection, "TermSegmentsGUIDArrayKey")); 
			int termSegmentsCount = termSegmentsGUIDArray.Count;
			
			// For each term segment GUID, the status is read from "SegmentStatusCode_" + GUID.
			// Only status "01" adds "SegmentAmount_" + GUID to the total. For example, segments
			// with statuses "01" and "04" and amounts 100000 and 50000 give a total of 100000.
			for(int i = 0; i < termSegmentsCount; i++) {
				int index = i;
				String termSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(termSegmentsGUIDArray,index));
				String segmentStatusCodeVariableName = "SegmentStatusCode_" + termSegmentGUID;
				String segmentStatusCodeValue = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, segmentStatusCodeVariableName));
				// String == is an ordinal, case-sensitive comparison, so " 01" or "1" would not
				// match.
				if(segmentStatusCodeValue == Convert.ToString(_str_81)) {
					String termSegmentFaceAmountVariableName = "SegmentAmount_" + termSegmentGUID;
					double segmentFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, termSegmentFaceAmountVariableName));
					totalTermFaceAmount = totalTermFaceAmount + segmentFaceAmount;
				}
			}
			
			// Stays 0 when the month's option code is none of "01" to "05", and that 0 is what
			// gets stored.
			double calcValue = Function_zeroDoubleAmount;
			Dictionary<String, Object> InputArraysCollection = (System.Collections.Generic.Dictionary<String, Object>) (AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey")); 
			List<String> deathBenefitOptionArray = new List<String>(AsHelper.ToInt(0)); deathBenefitOptionArray.AddRange(Enumerable.Repeat<String>(Convert.ToString(""), AsHelper.ToInt(0))); deathBenefitOptionArray = (List<String>) (AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey")); 
			String deathBenefitOptionValue = Convert.ToString(AsHelper.ItemAtIndex(deathBenefitOptionArray,illustrationMonthsIndex));
			if (deathBenefitOptionValue == _str_DeathBenefitOption_E) {
				// Option E adds both face amount and fund value. With face 200000, fund 30000,
				// term 100000, loans 10000 and ACB 5000, this gives 200000 + 30000 + 100000 -
				// 10000 - 5000 = 315000.
				calcValue = faceAmountUL + fundValueKey + totalTermFaceAmount - outstandingLoansKey - policyACB;
			}
			else if( /* Option B */ (deathBenefitOptionValue == _str_DeathBenefitOption_B) || /* Option A */ (deathBenefitOptionValue == _str_DeathBenefitOption_A) || /* Option C */ (deathBenefitOptionValue == _str_DeathBenefitOption_C) ) {
				// Options A, B and C use only the larger of face amount and fund value. With the
				// same numbers as above, max(200000, 30000) + 100000 - 10000 - 5000 = 285000.
				double maxFaceAmountUL_FundValue = AsHelper.MaxOf(faceAmountUL, fundValueKey); 
				calcValue = maxFaceAmountUL_FundValue + totalTermFaceAmount - outstandingLoansKey - policyACB;
			}
			else if (deathBenefitOptionValue == _str_DeathBenefitOption_D) {
				// Option D builds a cap from the base segments' issue face amounts plus their
				// exempt layer amounts, and compares it with an enhanced issue face amount.
				double sum_IssueFaceAmount = Function_zeroDoubleAmount;
				double sum_ExemptLayersFaceAmount = Function_zeroDoubleAmount;
				List<String> baseSegmentsGUIDArray = new List<String>(AsHelper.ToInt(0)); baseSegmentsGUIDArray.AddRange(Enumerable.Repeat<String>(Convert.ToString(""), AsHelper.ToInt(0))); baseSegmentsGUIDArray = (List<String>) (AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey")); 
				int baseSegmentsCount = baseSegmentsGUIDArray.Count;
				for(int j = 0; j < baseSegmentsCount; j++) {
					int index = j;
					String segmentGUIDValue = Convert.ToString(AsHelper.ItemAtIndex(baseSegmentsGUIDArray,index));
					String issueFaceAmountVariableKey = "IssueFaceAmount_" + segmentGUIDValue;
					double issueFaceAmountValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, issueFaceAmountVariableKey));
					sum_IssueFaceAmount = sum_IssueFaceAmount + issueFaceAmountValue;
					String exemptLayersFaceAmountArrayVarKey = "ExemptLayersFaceAmountArray_" + segmentGUIDValue;
					List<double?> exemptLayersFaceAmountArray = new List<double?>(AsHelper.ToInt(0)); exemptLayersFaceAmountArray.AddRange(Enumerable.Repeat<double?>(Function_zeroDoubleAmount, AsHelper.ToInt(0))); exemptLayersFaceAmountArray = (List<double?>) (AsHelper.ItemAtIndex(SegmentsDataCollection, exemptLayersFaceAmountArrayVarKey));
					// Enumerable.Sum over double? skips null entries and returns 0 for an empty
					// list, so the cast to double does not fail on those cases.
					double tempVar2 = (double) exemptLayersFaceAmountArray.Sum();
					sum_ExemptLayersFaceAmount = sum_ExemptLayersFaceAmount + tempVar2;
				}
				// The clamped ACB is added into the cap here and subtracted again in the final
				// formula.
				double maxFaceAmount = sum_IssueFaceAmount + sum_ExemptLayersFaceAmount + policyACB;
				Dictionary<String, Object> ULProductCalculationRulesMap = (System.Collections.Generic.Dictionary<String, Object>) (AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey")); 
				double enhancementFactorFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "EnhancementFactorFromMap")); 
				double issueTotalFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "IssueTotalFaceAmountULKey")); 
				double enhancementFactorAmount = enhancementFactorFromMap * issueTotalFaceAmount;
				// The lower of the enhanced amount and the cap is taken, then raised to at least
				// the fund value. For example, with factor 1.5 and issue total 200000 the enhanced
				// amount is 300000. With a cap of 260000, min gives 260000, and max with fund
				// 30000 keeps 260000. Adding term 100000 and subtracting loans 10000 and ACB 5000
				// gives 345000.
				double minEnhanceOrMaxFA = AsHelper.MinOf(enhancementFactorAmount, maxFaceAmount);
				double maxMinEnhanceOrMaxFA_FundValue = AsHelper.MaxOf(minEnhanceOrMaxFA, fundValueKey);
				calcValue = maxMinEnhanceOrMaxFA_FundValue + totalTermFaceAmount - outstandingLoansKey - policyACB;
			}

			// Overwrites any earlier value under "PolicyCDAKey", so the latest call for the
			// scenario wins.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyCDAKey", (object) calcValue); 
			// A fresh dictionary is built on each call, recording the components behind calcValue.
			// CappedPolicyACB holds the zero-clamped ACB rather than the raw key value.
			Dictionary<String, Object> cda_collection = new Dictionary<String, Object>();
			AsHelper.CollectionSetValue(cda_collection, "FaceAmountUL", (object) faceAmountUL); 
			AsHelper.CollectionSetValue(cda_collection, "FundValue", (object) fundValueKey); 
			AsHelper.CollectionSetValue(cda_collection, "TotalTermFaceAmount", (object) totalTermFaceAmount); 
			AsHelper.CollectionSetValue(cda_collection, "OutstandingLoans", (object) outstandingLoansKey); 
			AsHelper.CollectionSetValue(cda_collection, "CappedPolicyACB", (object) policyACB); 
			AsHelper.CollectionSetValue(ScenarioDataCollection, "DEBUG_CDACollection", (object) cda_collection); 
			// The same instance the caller passed is returned, now carrying "PolicyCDAKey" and
			// "DEBUG_CDACollection".
			return ScenarioDataCollection;
		}
	}
}
