using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	/// <summary>
	/// Builds the per-year net single premium rate factors for the base segment and stores them in
	/// the input collection under NSPRateArrayKey. Every per-year array here is sized to
	/// YearsToIllustrate plus fifteen extension years.
	/// </summary>
	public static class Function_ULIllustrationCalcNSPFactors
	{
        /// <summary>
        /// The helper is resolved once from the Ninject kernel when the class is first used, so the
        /// kernel binding must exist before any call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
        /// <summary>
        /// Reads segment, mortality and product rule data from the given collection, writes
        /// NSPRateArrayKey back into that same collection and returns it.
        /// </summary>
        public static Dictionary<String, Object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<String, Object> IllustrationInputDataCollection)
        {
            Double LC_Infinity = AsHelper.ToDouble(999999999999L); // <PARAM type="PARM_COMPUTATION" id="SysParmLCINFINITY" />
            Int32 LC_One = AsHelper.ToInt(1); // <PARAM type="PARM_COMPUTATION" id="SysParmLCONE" />
            Double LC_OneDollar = AsHelper.ToDouble(1); // <PARAM type="PARM_COMPUTATION" id="SysParmLCONEDLR" />
            Double LC_Zero = AsHelper.ToDouble(0); // <PARAM type="PARM_COMPUTATION" id="SysParmLCZERO" />
            Int32 LC_Zero_Int = AsHelper.ToInt(0); // <PARAM type="PARM_COMPUTATION" id="SysParmLCZEROINT" />
            Int32 LC_NegativeOne_Int = AsHelper.ToInt(-1); // <PARAM type="PARM_COMPUTATION" id="SysParmLCMINUSONEINT" />
            Double LC_NegativeOne = AsHelper.ToDouble(-1.0); // <PARAM type="PARM_COMPUTATION" id="SysParmLCMINUSONE" />
            String LC_Checked = Convert.ToString("CHECKED"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCCHECKED" />
            String LC_UnChecked = Convert.ToString("UNCHECKED"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCUNCHECKED" />
            Boolean LC_BooleanTrue = AsHelper.ToBool(true); // <PARAM type="PARM_COMPUTATION" id="SysParmLCTRUE" />
            Boolean LC_BooleanFalse = AsHelper.ToBool(false); // <PARAM type="PARM_COMPUTATION" id="SysParmLCFALSE" />
            String LC_YES = Convert.ToString("01"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCRIDERSPEC_YES" />
            String LC_NO = Convert.ToString("00"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCRIDERSPEC_NO" />
            Int32 LC_BaseSegment = AsHelper.ToInt(1); // <PARAM type="PARM_COMPUTATION" id="SysParmLCBASESEG" />
            Int32 LC_Zero1 = AsHelper.ToInt(0); // <PARAM type="PARM_COMPUTATION" id="SysParmLCZERO1" />
            String LC_NA = Convert.ToString("NA"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCNA" />
            Double LC_3_14_159_264 = AsHelper.ToDouble(3.141592); // <PARAM type="PARM_COMPUTATION" id="SysParmLC3_14_159_264" />
            Int32 LC_Two_Int = AsHelper.ToInt(2); // <PARAM type="PARM_COMPUTATION" id="SysParmLCTWOINT" />
			// <PARAM type="STRUCTURE_REF" id="SegmentsDataCollectionKey" name="SegmentsDataCollection" ref="IllustrationContext.InForceData.SegmentsDataCollection">
			Dictionary<String,Object> SegmentsDataCollection = (Dictionary<String,Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");
			// </PARAM>
			// <PARAM type="STRUCTURE" id="MortalityDataCollectionKey" name="MortalityDataCollection">
			Dictionary<String,Object> MortalityDataCollection = (Dictionary<String,Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MortalityDataCollectionKey");
			// </PARAM>
			// <PARAM type="STRUCTURE" id="NPRCalculationRulesMapKey" name="NPRCalculationRulesMap">
			Dictionary<String,Object> NPRCalculationRulesMap = (Dictionary<String,Object>)AsHelper.ItemAtIndex(MortalityDataCollection, "NPRCalculationRulesMapKey");
			// </PARAM>
			// <PARAM type="STRUCTURE" id="ULProductCalculationRulesMapKey" name="ULProductCalculationRulesMap">
			Dictionary<String,Object> ULProductCalculationRulesMap = (Dictionary<String,Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");
			// </PARAM>
			// <PARAM type="ATTRIBUTE" id="MortalityTableDescriptionFromMapKey" name="MortalityTableDescriptionFromMap">
			String MortalityTableDescriptionFromMap = Convert.ToString((Object)AsHelper.ItemAtIndex(NPRCalculationRulesMap, "MortalityTableDescriptionFromMap"));
			// </PARAM>
			// <PARAM type="ATTRIBUTE" id="InterestRateFromMapKey" name="InterestRateFromMap">
			Double InterestRateFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(NPRCalculationRulesMap, "InterestRateFromMap"));
			// </PARAM>
			// <PARAM type="ATTRIBUTE" id="YearsToIllustrateKey" name="YearsToIllustrate">
			Int32 YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
			// </PARAM>
			// <PARAM type="ARRAY" id="yearDurationYearlyArrayKey" name="yearDurationYearlyArray">
			List<Nullable<Int32>> yearDurationYearlyArray = new List<Nullable<Int32>>(AsHelper.ToInt(0));
			// Repeating zero items adds nothing, so this list is empty until the assignment below
			// replaces it.
			yearDurationYearlyArray.AddRange(Enumerable.Repeat<Nullable<Int32>>(0, AsHelper.ToInt(0)));
			// </PARAM>
			// <BLOCK type="ASSIGNMENT">
			yearDurationYearlyArray = (List<Nullable<Int32>>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearDurationYearlyArrayKey");
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			List<Nullable<Int32>> yearDurationYearlyArrayExt = AsHelper.DeepClone(yearDurationYearlyArray);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			Int32 LC_ExtArrLen = 15;
			// </BLOCK>
			// <BLOCK type="FOR">
			for (Int32 LC_Idx = 0; LC_Idx < LC_ExtArrLen; LC_Idx++)
			// </BLOCK>
			{
				// <BLOCK type="ASSIGNMENT">
				Int32 LC_Idx2 = LC_Idx;
				// </BLOCK>
				// <BLOCK type="ASSIGNMENT">
				Int32 LC_Idx3 = (LC_Idx2 + 1);
				// </BLOCK>
				// <BLOCK type="ASSIGNMENT">
				yearDurationYearlyArrayExt.Add(YearsToIllustrate + LC_Idx3);
				// </BLOCK>
			} // FOR
			// <PARAM type="ARRAY" id="baseSegmentsGUIDArrayKey" name="baseSegmentsGUIDArray">
			List<String> baseSegmentsGUIDArray = new List<String>(AsHelper.ToInt(0));
			// Repeating zero items adds nothing; the list is replaced by the base segment GUIDs
			// below, and only the first GUID is used.
			baseSegmentsGUIDArray.AddRange(Enumerable.Repeat<String>(Convert.ToString(""), AsHelper.ToInt(0)));
			// </PARAM>

			// <BLOCK type="ASSIGNMENT">
			baseSegmentsGUIDArray = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			String LC_BSGUID = Convert.ToString((Object)AsHelper.ItemAtIndex((System.Collections.IList)baseSegmentsGUIDArray, LC_Zero_Int));
			// </BLOCK>
			// <PARAM type="ENDOWMENT_TYPE" id="EffIssueAgeKey" name="EffIssueAge">
			String LC_EFFISSUEAGETEXT = Convert.ToString("EffIssueAge_" + LC_BSGUID);
			// Per-segment values are keyed by the base segment GUID, for example "EffIssueAge_"
			// followed by the GUID.
			Int32 EffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, LC_EFFISSUEAGETEXT));
			// </PARAM>
			// <PARAM type="ENDOWMENT_TYPE" id="EffGenderKey" name="EffGender">
			String LC_EFFGENDERTEXT = Convert.ToString("EffGender_" + LC_BSGUID);
			// Gender and tobacco basis together choose the mortality table collection, as in
			// "MortalityTableCollection_" + gender + "_" + basis.
			String EffGender = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, LC_EFFGENDERTEXT));
			// </PARAM>
			// <PARAM type="ENDOWMENT_TYPE" id="EffTobaccoClassificationKey" name="EffTobaccoClassification">
			String LC_EFFTOBACCOPREMIUMBASIS = Convert.ToString("EffTobaccoPremiumBasis_" + LC_BSGUID);
			// This basis is used unless the issue age is below the juvenile limit, in which case
			// the early years come from the juvenile table instead.
			String EffTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, LC_EFFTOBACCOPREMIUMBASIS));
			// </PARAM>
			// <BLOCK type="ASSIGNMENT">
			Int32 YearsToCalc = YearsToIllustrate + LC_ExtArrLen;
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			String LC_MortalityGenderWithBasis = Convert.ToString("MortalityTableCollection_" + EffGender + "_" + EffTobaccoPremiumBasis);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			Dictionary<String,Object> MortalityTableCollectionMap = (Dictionary<String,Object>)AsHelper.ItemAtIndex(MortalityDataCollection, LC_MortalityGenderWithBasis);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			List<Nullable<Double>> mortalityRateArray = new List<Nullable<Double>>(AsHelper.ToInt(YearsToCalc));
			// The array is filled with YearsToCalc zeros so the rate calculation can write any
			// index up to YearsToCalc - 1.
			mortalityRateArray.AddRange(Enumerable.Repeat<Nullable<Double>>(LC_Zero, (AsHelper.ToInt(YearsToCalc))));
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			String LC_CalculationMessage = Function_ULIllustrationCalcMortalityRateArray.Execute(illusCtx,  
				MortalityTableDescriptionFromMap,  
				YearsToCalc,  
				EffIssueAge,  
				MortalityTableCollectionMap,  
				ref mortalityRateArray);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			Int32 LC_JuvenileIssueAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
			// </BLOCK>
			// <BLOCK type="IF">
			if (EffIssueAge < LC_JuvenileIssueAgeLimit)
			// </BLOCK>
			{
				// <PARAM type="ENDOWMENT_TYPE" id="BaseJuvenileTobaccoForNPRKey" name="BaseJuvenileTobaccoForNPR">
				String BaseJuvenileTobaccoForNPR = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey"));
				// </PARAM>
				// <PARAM type="ENDOWMENT_TYPE" id="BaseJuvenileAttainedAgeLimitForNPRKey" name="BaseJuvenileAttainedAgeLimitForNPR">
				Int32 BaseJuvenileAttainedAgeLimitForNPR = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForNPRKey"));
				// </PARAM>
				// <BLOCK type="ASSIGNMENT">
				LC_MortalityGenderWithBasis = Convert.ToString("MortalityTableCollection_" + EffGender + "_" + BaseJuvenileTobaccoForNPR);
				// </BLOCK>
				// <BLOCK type="ASSIGNMENT">
				MortalityTableCollectionMap = (Dictionary<String,Object>)AsHelper.ItemAtIndex(MortalityDataCollection, LC_MortalityGenderWithBasis);
				// </BLOCK>
				// <BLOCK type="ASSIGNMENT">
				List<Nullable<Double>> mortalityRateArrayJuv = new List<Nullable<Double>>(AsHelper.ToInt(YearsToCalc));
				// The juvenile table is computed for the full length, but only the first
				// NumOfPeriodsToSubstitute entries are copied across.
				mortalityRateArrayJuv.AddRange(Enumerable.Repeat<Nullable<Double>>(LC_Zero, (AsHelper.ToInt(YearsToCalc))));
				// </BLOCK>
				// <BLOCK type="ASSIGNMENT">
				LC_CalculationMessage = Function_ULIllustrationCalcMortalityRateArray.Execute(illusCtx,  
					MortalityTableDescriptionFromMap,  
					YearsToCalc,  
					EffIssueAge,  
					MortalityTableCollectionMap,  
					ref mortalityRateArrayJuv);
				// </BLOCK>
				// <BLOCK type="ASSIGNMENT">
				Int32 NumOfPeriodsToSubstitute = BaseJuvenileAttainedAgeLimitForNPR - EffIssueAge - 1;
				// </BLOCK>
				// <BLOCK type="FOR">
				for (Int32 Idx1 = 0; Idx1 < NumOfPeriodsToSubstitute; Idx1++)
				// </BLOCK>
				{
					// <BLOCK type="ASSIGNMENT">
					Int32 Period = Idx1;
					// </BLOCK>
					// <BLOCK type="ASSIGNMENT">
					Double Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)mortalityRateArrayJuv, Period));
					// </BLOCK>
					// <BLOCK type="ASSIGNMENT">
					mortalityRateArray[Period] = Rate;
					// </BLOCK>
				} // FOR
			}
			// <PARAM type="ENDOWMENT_TYPE" id="EffPermTableRatingKey" name="EffPermTableRating">
			String LC_EFFPERMTABLERATING = Convert.ToString("EffPermTableRating_" + LC_BSGUID);
			// A rating above 1 multiplies rates up and then keeps each one at least as large as
			// its unrated value. A rating below 1 only scales rates down. A rating of exactly 1
			// leaves the rates as they are. Rated rates are capped at 999.99, which the NSP rate
			// step treats as a terminal rate.
			Double EffPermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, LC_EFFPERMTABLERATING));
			// </PARAM>
			// <BLOCK type="IF">
			if ((EffPermTableRating > LC_OneDollar))
			// </BLOCK>
			{
				// <BLOCK type="ASSIGNMENT">
				List<Nullable<Double>> cloneMortalityRateArray = AsHelper.DeepClone((List<Nullable<Double>>)mortalityRateArray);
				// </BLOCK>
				// <BLOCK type="RESIZE">
				AsHelper.Resize(ref mortalityRateArray, AsHelper.GetMinLength(new System.Collections.IList[]{mortalityRateArray}));
				// </BLOCK>
				// <BLOCK type="FOREACH">
				for (Int32 Idx = 0; Idx < mortalityRateArray.Count; Idx++) // LC_MIN
				// </BLOCK>
				{
					// <BLOCK type="ASSIGNMENT">
					mortalityRateArray[Idx] = AsHelper.MinOf(999.99, EffPermTableRating * (Double)(mortalityRateArray[Idx]));
					// </BLOCK>
				} // <BLOCK type="FOREACH">
				// <BLOCK type="RESIZE">
				AsHelper.Resize(ref mortalityRateArray, AsHelper.GetMinLength(new System.Collections.IList[]{mortalityRateArray, cloneMortalityRateArray}));
				// </BLOCK>
				// <BLOCK type="FOREACH">
				for (Int32 Idx = 0; Idx < mortalityRateArray.Count; Idx++) // LC_MAX
				// </BLOCK>
				{
					// <BLOCK type="ASSIGNMENT">
					mortalityRateArray[Idx] = AsHelper.MaxOf((Double)(mortalityRateArray[Idx]), (Double)(cloneMortalityRateArray[Idx]));
					// </BLOCK>
				} // <BLOCK type="FOREACH">
			}
			// <BLOCK type="IF">
			if ((EffPermTableRating < LC_OneDollar))
			// </BLOCK>
			{
				// <BLOCK type="RESIZE">
				AsHelper.Resize(ref mortalityRateArray, AsHelper.GetMinLength(new System.Collections.IList[]{mortalityRateArray}));
				// </BLOCK>
				// <BLOCK type="FOREACH">
				for (Int32 Idx = 0; Idx < mortalityRateArray.Count; Idx++) // LC_MIN
				// </BLOCK>
				{
					// <BLOCK type="ASSIGNMENT">
					mortalityRateArray[Idx] = AsHelper.MinOf(999.99, EffPermTableRating * (Double)(mortalityRateArray[Idx]));
					// </BLOCK>
				} // <BLOCK type="FOREACH">
			}
			// <BLOCK type="ASSIGNMENT">
			List<Nullable<Double>> survivalRateArray = new List<Nullable<Double>>(AsHelper.ToInt(YearsToCalc));
			// Survival rates are derived from the mortality rates after juvenile substitution and
			// rating, so this step has to run after both.
			survivalRateArray.AddRange(Enumerable.Repeat<Nullable<Double>>(LC_Zero, (AsHelper.ToInt(YearsToCalc))));
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			LC_CalculationMessage = Function_ULIllustrationCalcSurvivalRateArray.Execute(illusCtx,  
				YearsToCalc,  
				mortalityRateArray,  
				ref survivalRateArray);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			List<Nullable<Double>> presentValFactorArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
			// This list starts empty and is resized to the extended duration array, giving one
			// discount factor per duration.
			presentValFactorArray.AddRange(Enumerable.Repeat<Nullable<Double>>(0.0, (AsHelper.ToInt(0))));
			// </BLOCK>
			// <BLOCK type="RESIZE">
			AsHelper.Resize(ref presentValFactorArray, AsHelper.GetMinLength(new System.Collections.IList[]{yearDurationYearlyArrayExt}));
			// </BLOCK>
			// <BLOCK type="FOREACH">
			for (Int32 Idx = 0; Idx < presentValFactorArray.Count; Idx++) // LC_MIN
			// </BLOCK>
			{
				// <BLOCK type="ASSIGNMENT">
				presentValFactorArray[Idx] = AsHelper.Pow(LC_OneDollar + InterestRateFromMap, (Double)(-yearDurationYearlyArrayExt[Idx].Value));
				// </BLOCK>
			} // <BLOCK type="FOREACH">
			// <BLOCK type="ASSIGNMENT">
			List<Nullable<Double>> presentValBenefitArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
			// Each benefit value is mortality rate times survival rate times discount factor for
			// the same year. The length is the shortest of the three arrays.
			presentValBenefitArray.AddRange(Enumerable.Repeat<Nullable<Double>>(0.0, (AsHelper.ToInt(0))));
			// </BLOCK>
			// <BLOCK type="RESIZE">
			AsHelper.Resize(ref presentValBenefitArray, AsHelper.GetMinLength(new System.Collections.IList[]{mortalityRateArray, survivalRateArray, presentValFactorArray}));
			// </BLOCK>
			// <BLOCK type="FOREACH">
			for (Int32 Idx = 0; Idx < presentValBenefitArray.Count; Idx++) // LC_MIN
			// </BLOCK>
			{
				// <BLOCK type="ASSIGNMENT">
				presentValBenefitArray[Idx] = (Double)(mortalityRateArray[Idx]) * (Double)(survivalRateArray[Idx]) * (Double)(presentValFactorArray[Idx]);
				// </BLOCK>
			} // <BLOCK type="FOREACH">
			// <BLOCK type="ASSIGNMENT">
			List<Nullable<Double>> NSPRateArrayLcl = new List<Nullable<Double>>(AsHelper.ToInt(YearsToCalc));
			// The NSP step rebuilds this list itself, so this prefill only fixes the starting
			// length.
			NSPRateArrayLcl.AddRange(Enumerable.Repeat<Nullable<Double>>(0.0, (AsHelper.ToInt(YearsToCalc))));
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			LC_CalculationMessage = Function_ULIllustrationCalcNSPRateArray.Execute(illusCtx,  
				YearsToCalc,  
				NPRCalculationRulesMap,  
				mortalityRateArray,  
				survivalRateArray,  
				presentValFactorArray,  
				presentValBenefitArray,  
				ref NSPRateArrayLcl);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "NSPRateArrayKey", NSPRateArrayLcl);
			// </BLOCK>
			// <BLOCK type="RET">
			return IllustrationInputDataCollection;
			
		}
	}
}
