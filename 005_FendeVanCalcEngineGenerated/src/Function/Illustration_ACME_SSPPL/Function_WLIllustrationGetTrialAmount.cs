/*
 * Computes the next trial face amount for an iterative solve and applies it to the policy's
 * segments. The stage is chosen by how many entries sit in the two bound lists in
 * SolveForDataCollection. With none, the trial is a band's minimum amount. With only one list
 * filled, it is a band's maximum. With both filled, it is a secant step between the last two
 * trials, falling back to the midpoint of the bounds. The trial is appended to the stored trial
 * list, written as the base segment amount, and used to cap each adjustable rider segment.
 * SolveForDataCollection and SegmentsDataCollection are changed in place, and the caller must add
 * the matching trial results between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationGetTrialAmount
	{
		/// <summary>
		/// Resolved once, when the type is first used, from the shared Ninject kernel. Every
		/// conversion, lookup and collection write in Execute goes through this one instance.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		/// <summary>
		/// Expects SolveForDataCollection to hold the two bound lists, the trial amount and trial
		/// result lists, the band rules map and the coverage limits under the keys read below.
		/// SegmentsDataCollection must hold the base segment GUID and the adjustable segment GUID
		/// list. IterationIndex matters only in the first stage, where 0 picks the starting band
		/// and larger values step down one band. Returns a new dictionary holding both collections
		/// and the two capping flags.
		/// </summary>
		public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> PremiumsDataCollection, 
			System.Int32 IterationIndex, 
			Dictionary<string, object> SolveForDataCollection, 
			System.String DividendOption) 
        {
			double RuleMaximumCovFaceAmount;
			System.Int32 RuleMaximumIssueAge;
			double RuleMaximumTrialAmount;
			double RuleMinimumCovFaceAmount;
			System.Int32 RuleMinimumIssueAge;
			System.Int32 RuleRoundTrialAmountToDigit;
			double RuleRoundTrialAmountToNearest;
			System.String RuleTrialMode;
			System.String RuleTrialValue;
			System.Boolean _b_Result1;
			System.Boolean _b_Result2;
			System.String _c0;
			System.String _c1;
			System.Double _d_Result1;
			System.String _s_Result10;
			System.String _s_Result11;
			System.String _s_Result12;
			System.String _s_Result13;
			System.String _s_Result14;
			System.String _s_Result15;
			System.String _s_Result16;
			System.String _s_Result17;
			System.String _s_Result18;
			System.String _s_Result19;
			System.String _s_Result20;
			System.String _s_Result21;
			System.String _s_Result6;
			System.String _s_Result7;
			System.String _s_Result8;
			System.String _s_Result9;
			System.Int32 RuleVarConst_1;
			System.Int32 RuleVarConst_10;
			System.Int32 RuleVarConst_11;
			System.Int32 RuleVarConst_12;
			System.Int32 RuleVarConst_13;
			System.Int32 RuleVarConst_14;
			System.Int32 RuleVarConst_15;
			System.Int32 RuleVarConst_16;
			System.Int32 RuleVarConst_17;
			System.Int32 RuleVarConst_18;
			System.Int32 RuleVarConst_19;
			System.Int32 RuleVarConst_2;
			System.Int32 RuleVarConst_20;
			System.Int32 RuleVarConst_3;
			System.Int32 RuleVarConst_4;
			System.Int32 RuleVarConst_5;
			System.Int32 RuleVarConst_6;
			System.Int32 RuleVarConst_7;
			System.Int32 RuleVarConst_8;
			System.Int32 RuleVarConst_9;
			System.String ADBProductCode;
			System.Boolean ADBSegmentAmountAdjusted;
			System.String BaseShortName;
			System.String BaseGender;
			System.Int32 BaseIssueAge;
			System.String BaseLivesType;
			System.String BaseTobacco;
			System.String CoverageCode;
			System.String EliminationPeriod;
			System.Double GIBForceRatio;
			System.Boolean GIBSegmentAmountAdjusted;
			System.Double GuaranteedCOIRate;
			System.Double MaximumEnhancementRatioFromMap;
			System.Double MinCovAmt;
			System.Int32 NbrOfHigherBoundtrialAmounts;
			System.Int32 NbrOfLowerBoundtrialAmounts;
			System.String OriginalBaseCoverageProductType;
			System.String PolicyTypeCode;
			System.String PremiumRatesMapKey;
			System.String ProductShortName;
			System.String SegmentStatus;
			System.String LivesType;
			System.Double SegmentAmount;
			System.String SolveBandCode = string.Empty;
			List<Double?> SolveForUpperBoundTrialAmountArray;
			List<Double?> SolveForLowerBoundTrialAmountArray;
			System.Double ExitTolerance;
			double _local14;
			System.Double _local15;
			System.Double _local16;
			List<Double?> WIP_TrialResultArray;
			List<Double?> WIP_TrialAmountArray;
			System.Int32 ArraySize;
			double p10;
			double p11;
			double p12;
			System.String SegmentIndex;
			System.String SegmentAmountName;
			List<System.String> AdjustableSegments;
			System.Int32 NbrOfSegments;
			System.Int32 k;
			System.Int32 SegmentArrayIndex;
			double RPUFactor;
			double NSFactor;
			double TermInterestRate;
			double OriginalSegmentAmount;
			System.String OriginalSegmentAmountName;
			System.String SegmentProductCode;
			System.Double MaximumAmount;
			System.String MaximumAmountName;
			System.String BaseSegmentGUID;
			System.Double MaxCovAmt;
			System.Double UpperBoundTrialAmount;
			System.Double LowerBoundTrialAmount;
			Dictionary<string, object> SegmentBandsRulesMap;
			System.String BandMaximumAmountFromMapIndex;
			System.String BandMinimumAmountFromMapIndex;
			System.String BasemortalityRating;
			System.String BaseSegmentAmountName;
			System.Double BaseSegmentAmount;
			Dictionary<string, object> SegmentsRules;
			System.Boolean ApplyMaximumEnhancementRatioFromMap;
			List<Double?> RolePermTableRating_Arraykey;
			System.Double BaseratingpairsJoint = 0;
			System.String COITypeFromMap;
			DateTime? IllustrationEffectiveDate;
			System.String lookupstring;
			System.String Map_LevelTerm10Rule;
			System.String LevelTerm10RulesMapName;
			System.String Map_LevelTerm15Rule;
			System.String Map_LevelTerm20Rule;
			System.String Map_LevelTerm30Rule;
			System.String Map_DBO1;
			System.String Map_DBO2;
			System.String Map_DBO3;
			System.String BaseProductType;
			System.String ADBProductType;
			System.String GIBProductType;
			System.String GIPProductType;
			System.String Map_WLLimitPayoutBaseRule;
			System.String Map_GRSP_Basic_Life;
			System.String Map_GRSP_Term;
			System.String Map_TRM_Term;
			System.String Map_GRSP_Under_age_1_or_3_PayorTestRider;
			System.String Map_DZD;
			System.String Map_TRM_Age6190;
			System.String Map_TRM_Under25;
			System.String Map_TRW25_To_Age70;
			System.String Map_TRW_To_Age80;
			System.String Map_TRM_OneYear;
			System.String Map_TRM_15_NotRenewable;
			System.String Map_WHOLELIFE;
			System.String Map_WL100;
			System.String Map_LevelTermProductTypeCoverageGroup;
			System.Double RuleBaseOfPercentage100;
			System.String SegmentAmountMapKey_Limpay10;
			System.String SegmentAmountMapKey_Limpay15;
			System.String SegmentAmountMapKey_Limpay20;
			System.String SegmentAmountMapKey_YRT;
			System.String SegmentStatus_ANCHOR;
			System.String DBO1;
			System.String DBO2;
			System.String DBO3;
			System.String IssueAgeBasedOnNearestAge_Yes;
			System.String IssueAgeBasedOnNearestAge_No;
			System.String RuleDividendOption;
			System.Double SolveForResultAmount;
			System.String TempSolveBandCode;
			System.String CashValueTableName;
			System.String MortalityTableName;
			System.String PlanCode;
			System.String NCPITableName;
			System.String NCPIBlendedTableName;
			System.String NPRTableName;
			System.String JointRatingTableName;
			System.String SingleRatingTableName;
			System.String RPUTableName;
			System.String RPUNSPTableName;
			System.String RPURFTableName;
			System.Int32 RoundToDigit;
			System.Double MinimumSGSOSV;
			System.Double MinimumLTGSOSV;
			System.Double MinimumGIBIncrease = 0;
			System.Double MinimumRiderAmount;
			System.Double RateFactor;
			Dictionary<string, object> UpdatedSolveForDataCollection;
			RuleMaximumTrialAmount = AsHelper.ToDouble(999999999999L);
			RuleMaximumIssueAge = AsHelper.ToInt(1);
			RuleMaximumCovFaceAmount = AsHelper.ToDouble(1);
			// RuleMinimumCovFaceAmount (0) serves below as the zero that GIBForceRatio starts from
			// and is reset to. RuleMaximumCovFaceAmount (1) is subtracted from the single-life
			// rating factor before it becomes a percentage.
			RuleMinimumCovFaceAmount = AsHelper.ToDouble(0);
			RuleMinimumIssueAge = AsHelper.ToInt(0);
			RuleRoundTrialAmountToDigit = AsHelper.ToInt(-1);
			RuleRoundTrialAmountToNearest = AsHelper.ToDouble(-1);
			RuleTrialMode = System.Convert.ToString("CHECKED");
			RuleTrialValue = System.Convert.ToString("UNCHECKED");
			// _b_Result1 and _b_Result2 are the true and false values that the flag checks and the
			// ExitSolveForLoopKey writes compare against.
			_b_Result1 = AsHelper.ToBool(true);
			_b_Result2 = AsHelper.ToBool(false);
			_c0 = System.Convert.ToString("01");
			_c1 = System.Convert.ToString("00");
			RuleVarConst_1 = AsHelper.ToInt(1);
			RuleVarConst_2 = AsHelper.ToInt(0);
			_s_Result6 = System.Convert.ToString("NA");
			_d_Result1 = AsHelper.ToDouble(3.141592);
			// RuleVarConst_3 (2) is the multiplier applied to limit plus trial when capping
			// Map_TRM_Under25 segments.
			RuleVarConst_3 = AsHelper.ToInt(2);
			PolicyTypeCode = System.Convert.ToString("01");
			LivesType = System.Convert.ToString("02");
			CoverageCode = System.Convert.ToString("01");
			OriginalBaseCoverageProductType = System.Convert.ToString("03");
			EliminationPeriod = System.Convert.ToString("01");
			ADBProductCode = System.Convert.ToString("12");
			SegmentStatus = System.Convert.ToString("99");
			Map_LevelTerm10Rule = System.Convert.ToString("T10");
			LevelTerm10RulesMapName = System.Convert.ToString("T10RPB");
			Map_LevelTerm15Rule = System.Convert.ToString("T15");
			Map_LevelTerm20Rule = System.Convert.ToString("T20");
			Map_LevelTerm30Rule = System.Convert.ToString("T30");
			Map_DBO1 = System.Convert.ToString("01");
			Map_DBO2 = System.Convert.ToString("02");
			Map_DBO3 = System.Convert.ToString("03");
			BaseProductType = System.Convert.ToString("01");
			ADBProductType = System.Convert.ToString("03");
			GIBProductType = System.Convert.ToString("02");
			GIPProductType = System.Convert.ToString("04");
			Map_WLLimitPayoutBaseRule = System.Convert.ToString("00");
			RuleVarConst_4 = AsHelper.ToInt(100);
			RuleVarConst_5 = AsHelper.ToInt(85);
			RuleVarConst_6 = AsHelper.ToInt(70);
			RuleVarConst_7 = AsHelper.ToInt(70);
			RuleVarConst_8 = AsHelper.ToInt(20);
			RuleVarConst_9 = AsHelper.ToInt(55);
			RuleVarConst_10 = AsHelper.ToInt(10);
			RuleVarConst_11 = AsHelper.ToInt(60);
			RuleVarConst_12 = AsHelper.ToInt(60);
			RuleVarConst_13 = AsHelper.ToInt(70);
			RuleVarConst_14 = AsHelper.ToInt(70);
			RuleVarConst_15 = AsHelper.ToInt(25);
			RuleVarConst_16 = AsHelper.ToInt(17);
			RuleVarConst_17 = AsHelper.ToInt(18);
			RuleVarConst_18 = AsHelper.ToInt(16);
			RuleVarConst_19 = AsHelper.ToInt(9);
			RuleVarConst_20 = AsHelper.ToInt(8);
			_d_Result1 = AsHelper.ToDouble(1.035);
			_d_Result1 = AsHelper.ToDouble(0.09);
			_s_Result7 = System.Convert.ToString("37");
			_s_Result8 = System.Convert.ToString("01");
			_s_Result9 = System.Convert.ToString("35");
			_s_Result10 = System.Convert.ToString("20");
			_s_Result11 = System.Convert.ToString("07");
			_s_Result12 = System.Convert.ToString("00");
			_s_Result13 = System.Convert.ToString("01");
			_s_Result14 = System.Convert.ToString("02");
			_s_Result15 = System.Convert.ToString("00");
			_s_Result16 = System.Convert.ToString("01");
			_s_Result17 = System.Convert.ToString("02");
			_s_Result18 = System.Convert.ToString("00");
			_s_Result19 = System.Convert.ToString("04");
			_s_Result20 = System.Convert.ToString("71");
			_s_Result21 = System.Convert.ToString("34");
			Map_GRSP_Basic_Life = System.Convert.ToString("01");
			Map_GRSP_Term = System.Convert.ToString("02");
			Map_TRM_Term = System.Convert.ToString("03");
			Map_GRSP_Under_age_1_or_3_PayorTestRider = System.Convert.ToString("04");
			Map_DZD = System.Convert.ToString("04");
			Map_TRM_Age6190 = System.Convert.ToString("22");
			// Map_TRM_Under25 and Map_TRW25_To_Age70 are the only two product codes that the
			// segment loop adjusts. Adjustable segments with any other code are left untouched.
			Map_TRM_Under25 = System.Convert.ToString("34");
			Map_TRW25_To_Age70 = System.Convert.ToString("75");
			Map_TRW_To_Age80 = System.Convert.ToString("76");
			Map_TRM_OneYear = System.Convert.ToString("77");
			Map_TRM_15_NotRenewable = System.Convert.ToString("78");
			Map_WHOLELIFE = System.Convert.ToString("08");
			Map_WL100 = System.Convert.ToString("80");
			Map_LevelTermProductTypeCoverageGroup = System.Convert.ToString("71");
			RuleBaseOfPercentage100 = AsHelper.ToDouble(100);
			SegmentAmountMapKey_Limpay10 = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
			SegmentAmountMapKey_Limpay15 = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
			SegmentAmountMapKey_Limpay20 = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
			SegmentAmountMapKey_YRT = System.Convert.ToString("SLF_SSPPL_BASE_YRT100");
			SegmentStatus_ANCHOR = System.Convert.ToString("ANCHOR");
			RuleBaseOfPercentage100 = AsHelper.ToDouble(100);
			DBO1 = System.Convert.ToString("01");
			DBO2 = System.Convert.ToString("02");
			DBO3 = System.Convert.ToString("03");
			// IssueAgeBasedOnNearestAge_Yes is compared with the SolveTypeKey value, and
			// RuleDividendOption with the DividendOption argument. The enhancement for
			// Map_TRW25_To_Age70 segments is added only when both match.
			IssueAgeBasedOnNearestAge_Yes = System.Convert.ToString("01");
			IssueAgeBasedOnNearestAge_No = System.Convert.ToString("02");
			RuleDividendOption = System.Convert.ToString("1618");
			// Stays 0 only if none of the three stage branches assigns it. That happens when
			// IterationIndex is negative in the first stage, because the band-minimum lookup then
			// still runs, but with an empty band code.
			SolveForResultAmount = AsHelper.ToDouble(0);
			SolveForUpperBoundTrialAmountArray = new List<Double?>(AsHelper.ToInt(0));
			SolveForUpperBoundTrialAmountArray.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
			// The list stored under LowerBoundTrialAmountArrayKey is what this method calls
			// SolveForUpperBoundTrialAmountArray. Its last entry is used below as
			// LowerBoundTrialAmount. The stored value must be a non-null List<double?>, because
			// Count is read from it next.
			SolveForUpperBoundTrialAmountArray = (List<Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");
			NbrOfHigherBoundtrialAmounts = SolveForUpperBoundTrialAmountArray.Count;
			SolveForLowerBoundTrialAmountArray = new List<Double?>(AsHelper.ToInt(0));
			SolveForLowerBoundTrialAmountArray.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
			// Likewise, the list under HigherBoundTrialAmountArrayKey is held as
			// SolveForLowerBoundTrialAmountArray, and its last entry becomes UpperBoundTrialAmount
			// in the final stage.
			SolveForLowerBoundTrialAmountArray = (List<Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
			NbrOfLowerBoundtrialAmounts = SolveForLowerBoundTrialAmountArray.Count;

			// initial solve for attempt
			if (NbrOfHigherBoundtrialAmounts == AsHelper.ToInt(0))
			{
				// The first call of the solve derives the band from the maximum coverage amount,
				// passing Map_DZD to Function_WLIllustrationGetBand.
				if (IterationIndex == AsHelper.ToInt(0))
				{
					MaxCovAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaxCovAmtKey"));
					TempSolveBandCode = Function_WLIllustrationGetBand.Execute(
						illusCtx, 
						Map_DZD, 
						MaxCovAmt);
					SolveBandCode = TempSolveBandCode;
				}
				// On later first-stage calls, the stored band code is stepped down by one, so each
				// retry starts from the next lower band's minimum.
				if (IterationIndex > AsHelper.ToInt(0))
				{
					SolveBandCode = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveBandCodeKey"));
					// The code is parsed as an integer, decremented and prefixed with "0". For
					// example, "05" becomes 4 and then "04". The "0" is added whatever the width,
					// so the result has two characters only when the decremented value is a single
					// digit.
					SolveBandCode = "0" + AsHelper.ToText(AsHelper.ToInteger(SolveBandCode) - AsHelper.ToInt(1));
				}
				// Stored so that the next call, in either the first or the second stage, reads the
				// same band back.
				AsHelper.CollectionSetValue(SolveForDataCollection, "SolveBandCodeKey", SolveBandCode);
				SegmentBandsRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SolveForDataCollection, "SegmentBandsRulesMapKey");
				// Band rule keys have the form BandMinimumAmount_<code>_FromMap. A band code of
				// "04" reads BandMinimumAmount_04_FromMap.
				BandMinimumAmountFromMapIndex = "BandMinimumAmount_" + SolveBandCode + "_FromMap";
				SolveForResultAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentBandsRulesMap, BandMinimumAmountFromMapIndex));
				MinCovAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MinCovAmtKey"));
				// The band minimum is raised to MinCovAmt and rounded to whole units. For example,
				// a band minimum of 250000 with MinCovAmt 100000 gives 250000, while a band
				// minimum of 50000 gives 100000.
				SolveForResultAmount = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(MinCovAmt, SolveForResultAmount), AsHelper.ToInt(0)));
			}

			// subsequent solve for attempt
			if (NbrOfHigherBoundtrialAmounts > AsHelper.ToInt(0) && NbrOfLowerBoundtrialAmounts == AsHelper.ToInt(0))
			{
				// The band code is the one saved by the first stage, so the second trial tries the
				// top of that same band.
				SolveBandCode = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveBandCodeKey"));
				SegmentBandsRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SolveForDataCollection, "SegmentBandsRulesMapKey");
				BandMaximumAmountFromMapIndex = "BandMaximumAmount_" + SolveBandCode + "_FromMap";
				SolveForResultAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentBandsRulesMap, BandMaximumAmountFromMapIndex));
				MaxCovAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaxCovAmtKey"));
				// The band maximum is capped at MaxCovAmt and rounded. A band maximum of 1000000
				// with MaxCovAmt 750000 gives 750000.
				SolveForResultAmount = AsHelper.ToDouble(AsHelper.Round(AsHelper.MinOf(MaxCovAmt, SolveForResultAmount), AsHelper.ToInt(0)));
				// The last entry of the first bound list is the most recent bound recorded on this
				// side.
				LowerBoundTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForUpperBoundTrialAmountArray, NbrOfHigherBoundtrialAmounts - AsHelper.ToInt(1)));
				// If the band's capped maximum equals that bound, there is no wider amount left to
				// try, so the caller is told to stop looping. The trial is still appended and
				// applied below.
				if (SolveForResultAmount == LowerBoundTrialAmount)
				{
					AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", _b_Result1);
				}
			}

			// (NbrOfHigherBoundtrialAmounts > 0 and > 0)
			if (NbrOfHigherBoundtrialAmounts > AsHelper.ToInt(0) && NbrOfLowerBoundtrialAmounts > AsHelper.ToInt(0))
			{
				// Each bound is the last entry of its list, so the caller controls which bracket
				// is used by what it appends.
				UpperBoundTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForLowerBoundTrialAmountArray, NbrOfLowerBoundtrialAmounts - AsHelper.ToInt(1)));
				LowerBoundTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForUpperBoundTrialAmountArray, NbrOfHigherBoundtrialAmounts - AsHelper.ToInt(1)));
				// The tolerance is read from the key QualaTroleranceKey exactly as spelled. It
				// sets both the exit gap and the nudge distance used below.
				ExitTolerance = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "QualaTroleranceKey"));
				// For example, with bounds 100000 and 130000 the gap is 30000. With a tolerance of
				// 1 the loop keeps narrowing.
				_local14 = UpperBoundTrialAmount - LowerBoundTrialAmount;
				// The loop exits here when the gap is at most the tolerance, and then the lower
				// bound becomes the answer.
				if (_local14 <= ExitTolerance)
				{
					// Only this exit rounds the lower bound. The tolerance nudges further down are
					// not rounded.
					SolveForResultAmount = AsHelper.ToDouble(AsHelper.Round(LowerBoundTrialAmount, AsHelper.ToInt(0)));
					AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", _b_Result1);
				}
				// Narrowing only runs while the gap is wider than the tolerance. A smaller gap is
				// settled by the branch above.
				if (_local14 > ExitTolerance)
				{
					WIP_TrialAmountArray = new List<Double?>(AsHelper.ToInt(0));
					WIP_TrialAmountArray.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
					WIP_TrialAmountArray = (List<Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountArrayKey");
					WIP_TrialResultArray = new List<Double?>(AsHelper.ToInt(0));
					WIP_TrialResultArray.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
					WIP_TrialResultArray = (List<Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");
					// Indexes ArraySize-1 and ArraySize-2 of both lists are read. So the trial
					// amount list needs at least two entries, and the result list needs at least
					// as many entries as the amount list.
					ArraySize = WIP_TrialAmountArray.Count;
					_local15 = AsHelper.ToDouble(AsHelper.ItemAtIndex(WIP_TrialAmountArray, ArraySize - AsHelper.ToInt(1)));
					_local16 = AsHelper.ToDouble(AsHelper.ItemAtIndex(WIP_TrialResultArray, ArraySize - AsHelper.ToInt(1)));
					p10 = AsHelper.ToDouble(AsHelper.ItemAtIndex(WIP_TrialAmountArray, ArraySize - AsHelper.ToInt(2)));
					p11 = AsHelper.ToDouble(AsHelper.ItemAtIndex(WIP_TrialResultArray, ArraySize - AsHelper.ToInt(2)));
					// Equal results would make the slope's denominator zero, so the secant step is
					// skipped and the midpoint branch below supplies the amount.
					if (_local16 != p11)
					{
						// This is the inverse slope between the last two trial points. For
						// example, amounts 100000 and 120000 with results -500 and 300 give
						// (120000-100000)/(300-(-500)) = 25.
						p12 = (_local15 - p10) / (_local16 - p11);
						// The secant step aims for a result of zero. Continuing the example,
						// 120000 - 25 * 300 = 112500, which lies inside bounds 100000 to 130000
						// and is kept.
						SolveForResultAmount = AsHelper.ToDouble(AsHelper.Round(_local15 - p12 * _local16, AsHelper.ToInt(0)));
					}

					// safeguard against dividing by zero or exceeding high band; faster convergence
					if ((_local16 == p11 || SolveForResultAmount < LowerBoundTrialAmount) || SolveForResultAmount > UpperBoundTrialAmount)
					{
						// Bisection is used when the secant step is unusable or lands outside the
						// bracket. Bounds 100000 and 130000 give round(0.5 * 230000) = 115000.
						SolveForResultAmount = AsHelper.ToDouble(AsHelper.Round(AsHelper.ToDouble(0.5 *(LowerBoundTrialAmount + UpperBoundTrialAmount)), AsHelper.ToInt(0)));
					}
					// A latest result of exactly zero, or a step landing on the lower bound, moves
					// the trial to lower bound plus tolerance. This applies even if the secant
					// step had produced a different amount.
					if (_local16 == AsHelper.ToDouble(0) || SolveForResultAmount == LowerBoundTrialAmount)
					{
						SolveForResultAmount = LowerBoundTrialAmount + ExitTolerance;
					}
					// A trial equal to the upper bound is pulled one tolerance inside, so the next
					// call does not repeat that bound.
					if (SolveForResultAmount == UpperBoundTrialAmount)
					{
						SolveForResultAmount = UpperBoundTrialAmount - ExitTolerance;
					}
				}
			}

			WIP_TrialAmountArray = new List<Double?>(AsHelper.ToInt(0));
			WIP_TrialAmountArray.AddRange(Enumerable.Repeat(new Double?(AsHelper.ToDouble(0)), AsHelper.ToInt(0)));
			// The stored list is taken and appended to directly. Every stage, including ones that
			// just signalled exit, adds its trial here.
			WIP_TrialAmountArray = (List<Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountArrayKey");
			WIP_TrialAmountArray.Add(SolveForResultAmount);
			// TrialAmountKey holds only the latest trial, while the list keeps the full history
			// that the secant step reads.
			AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", SolveForResultAmount);
			AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey", WIP_TrialAmountArray);
			BaseSegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentGUIDKey"));
			SegmentAmountName = "SegmentAmount_" + BaseSegmentGUID;
			// The base segment amount becomes the trial. The Map_TRW25_To_Age70 branch reads it
			// back below as BaseSegmentAmount.
			AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentAmountName, SolveForResultAmount);
			// The flags start from their stored values, so a flag raised on an earlier call stays
			// true. This method only ever sets them from false to true.
			ADBSegmentAmountAdjusted = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "ADBSegmentAmountAdjustedKey"));
			GIBSegmentAmountAdjusted = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "GIBSegmentAmountAdjustedKey"));
			AdjustableSegments = new List<System.String>(AsHelper.ToInt(0));
			AdjustableSegments.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
			// This must be a non-null List<string> of segment GUIDs, since its Count bounds the
			// loop.
			AdjustableSegments = (List<System.String>)AsHelper.ItemAtIndex(SegmentsDataCollection, "AdjustableSegmentsGUIDArrayKey");
			NbrOfSegments = AdjustableSegments.Count;
			k = AsHelper.ToInt(0);
			for (; k < NbrOfSegments; k++)
			{
				SegmentArrayIndex = k;
				// Per-segment values are keyed by name plus GUID: SegmentProductCode_,
				// OriginalSegmentAmount_, SegmentAmountLimit_ and SegmentAmount_.
				SegmentIndex = System.Convert.ToString(AsHelper.ItemAtIndex(AdjustableSegments, SegmentArrayIndex));
				SegmentProductCode = "SegmentProductCode_" + SegmentIndex;
				SegmentProductCode = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCode));
				OriginalSegmentAmountName = "OriginalSegmentAmount_" + SegmentIndex;
				// The original amount is always the starting point, so a segment's current amount
				// is recomputed from it on every trial rather than from the previous trial's
				// capped value.
				OriginalSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, OriginalSegmentAmountName));
				MaximumAmountName = "SegmentAmountLimit_" + SegmentIndex;
				MaximumAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, MaximumAmountName));
				if (SegmentProductCode == Map_TRM_Under25)
				{
					// The cap is twice the limit plus the trial. A limit of 50000 with a trial of
					// 200000 gives 2 * 250000 = 500000.
					MaximumAmount = RuleVarConst_3 *(MaximumAmount + SolveForResultAmount);

					// adb
					if (OriginalSegmentAmount > MaximumAmount)
					{
						// Raised on the first capping only. An original of 600000 against the
						// 500000 cap sets the flag, and the stored key is updated as well.
						if (ADBSegmentAmountAdjusted == _b_Result2)
						{
							ADBSegmentAmountAdjusted = _b_Result1;
							AsHelper.CollectionSetValue(SolveForDataCollection, "ADBSegmentAmountAdjustedKey", ADBSegmentAmountAdjusted);
						}
					}
					// The segment keeps the smaller of its original amount and the cap, for
					// example min(600000, 500000) = 500000.
					SegmentAmount = AsHelper.MinOf(OriginalSegmentAmount, MaximumAmount);
					SegmentAmountName = "SegmentAmount_" + SegmentIndex;
					AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentAmountName, SegmentAmount);
				}
				if (SegmentProductCode == Map_TRW25_To_Age70)
				{
					// SolveTypeKey and the base life details come from PremiumsDataCollection, not
					// from SolveForDataCollection.
					PremiumRatesMapKey = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "SolveTypeKey"));
					// The enhancement is zero unless both conditions on the next line hold. In
					// that case the segment cap is just limit plus trial.
					GIBForceRatio = RuleMinimumCovFaceAmount;
					if (PremiumRatesMapKey == IssueAgeBasedOnNearestAge_Yes && DividendOption == RuleDividendOption)
					{
						BaseShortName = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseShortNameKey"));
						SegmentsRules = Function_WLIllustrationGetSegmentsRules.Execute(
							illusCtx, 
							BaseShortName);
						BaseSegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentGUIDKey"));
						BaseSegmentAmountName = "SegmentAmount_" + BaseSegmentGUID;
						// The base segment amount is read back after the trial was written to it
						// above, so the enhancement scales with the current trial.
						BaseSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, BaseSegmentAmountName));
						ApplyMaximumEnhancementRatioFromMap = AsHelper.ToBool(AsHelper.ItemAtIndex(SegmentsRules, "ApplyMaximumEnhancementRatioFromMap"));

						if (ApplyMaximumEnhancementRatioFromMap == _b_Result1)
						{
							MaximumEnhancementRatioFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsRules, "MaximumEnhancementRatioFromMap"));
							// Map-driven enhancement is the base amount times the map ratio,
							// rounded. For example, 200000 * 0.25 gives 50000.
							GIBForceRatio = AsHelper.ToDouble(AsHelper.Round(BaseSegmentAmount * MaximumEnhancementRatioFromMap, AsHelper.ToInt(0)));
						}

						if (ApplyMaximumEnhancementRatioFromMap == _b_Result2)
						{
							BaseGender = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
							BaseTobacco = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
							BaseLivesType = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
							BaseIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));

							// When BaseLivesType equals BaseProductType, the rating factor is the
							// first entry of RolePermTableRating_ArrayKey minus 1. Otherwise it is
							// JointRatingPercentKey taken as is.
							if (BaseLivesType == BaseProductType)
							{
								RolePermTableRating_Arraykey = new List<Double?>(AsHelper.ToInt(0));
								RolePermTableRating_Arraykey.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
								RolePermTableRating_Arraykey = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey");
								BaseratingpairsJoint = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolePermTableRating_Arraykey, 0));
								BaseratingpairsJoint -= RuleMaximumCovFaceAmount;
							}

							if (BaseLivesType != BaseProductType)
							{
								BaseratingpairsJoint = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
							}
							// The rating factor is scaled by 100 into the text criterion for the
							// rate lookup. A stored 1.5 becomes 0.5 and then "50".
							BasemortalityRating = AsHelper.ToText(AsHelper.ToInteger(BaseratingpairsJoint * AsHelper.ToDouble(100)));
							COITypeFromMap = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsRules, "COITypeFromMap"));
							// The effective date is used as both dates of the rate request. If the
							// conversion yields null, the .Value calls below throw
							// InvalidOperationException.
							IllustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(SolveForDataCollection, "IllustrationEffectiveDateKey"));
							lookupstring = System.Convert.ToString("SLF_PAR_MEA");
							// The using block releases the request once the rate has been read.
							using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(lookupstring, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
							{
								rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", BaseGender);
								rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", BaseTobacco);
								rateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", BaseLivesType);
								rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COITypeFromMap);
								rateRequest.RateCriteria.SetCriteriaFromMapping("Mortality", BasemortalityRating);
								rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", BaseIssueAge);
								GuaranteedCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
							}
							// The rate is applied per thousand of base amount. A base of 200000 at
							// a rate of 12.5 gives round(200 * 12.5) = 2500.
							GIBForceRatio = AsHelper.ToDouble(AsHelper.Round(BaseSegmentAmount * AsHelper.ToDouble(0.001) * GuaranteedCOIRate, AsHelper.ToInt(0)));
							MaxCovAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "MaxCovAmtKey"));
							// The enhancement may not push total coverage past MaxCovAmt. With
							// MaxCovAmt 1000000 and a base of 990000, 2500 is cut to 10000 at most
							// and stays 2500. A base above MaxCovAmt makes it negative.
							GIBForceRatio = AsHelper.MinOf(GIBForceRatio, MaxCovAmt - BaseSegmentAmount);
							// Of the values set by the two product blocks, only MinimumGIBIncrease
							// is read later in this method.
							ProductShortName = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
							if (ProductShortName == "SLF_SSPPL")
							{
								CashValueTableName = System.Convert.ToString("SLF_SSPPL_CV");
								MortalityTableName = System.Convert.ToString("SLF_SSPPL_MORT_RATE");
								PlanCode = System.Convert.ToString("SSPPL");
								NCPITableName = System.Convert.ToString("SLF_SSPPL_NCPI_RATE");
								NCPIBlendedTableName = System.Convert.ToString("SLF_WL_NCPI_BLENDED");
								NPRTableName = System.Convert.ToString("SLF_SSPPL_NPR_RATE");
								JointRatingTableName = System.Convert.ToString("SLF_SSPPL_JOINT_RATING");
								SingleRatingTableName = System.Convert.ToString("SLF_SSPPL_SINGLE_RATING");
								RPUTableName = System.Convert.ToString("SLF_SSPPL_RPU");
								TermInterestRate = AsHelper.ToDouble(0.065);
								RoundToDigit = AsHelper.ToInt(4);
							}
							// SLF_PAR sets MinimumGIBIncrease to 1000. Under SLF_SSPPL, or any
							// other product name, it keeps its initial 0.
							if (ProductShortName == "SLF_PAR")
							{
								CashValueTableName = System.Convert.ToString("SLF_PAR_GCSV");
								MortalityTableName = System.Convert.ToString("SLF_PAR_MORT");
								PlanCode = System.Convert.ToString("SPAR");
								NCPITableName = System.Convert.ToString("SLF_PAR_NCPI");
								NCPIBlendedTableName = System.Convert.ToString("SLF_WL_NCPI_BLENDED");
								NPRTableName = System.Convert.ToString("SLF_SSPPL_NPR_RATE");
								JointRatingTableName = System.Convert.ToString("SLF_PAR_JOINT_RATING");
								SingleRatingTableName = System.Convert.ToString("SLF_PAR_SINGLE_RATING");
								RPUNSPTableName = System.Convert.ToString("SLF_PAR_RPU_NSP");
								RPURFTableName = System.Convert.ToString("SLF_PAR_RPU_RF");
								NSFactor = AsHelper.ToDouble(0.035);
								RPUFactor = AsHelper.ToDouble(0.0225);
								TermInterestRate = AsHelper.ToDouble(0.025);
								MinimumSGSOSV = AsHelper.ToDouble(250);
								MinimumLTGSOSV = AsHelper.ToDouble(250);
								MinimumGIBIncrease = AsHelper.ToDouble(1000);
								MinimumRiderAmount = AsHelper.ToDouble(1000);
								RoundToDigit = AsHelper.ToInt(0);
								RateFactor = AsHelper.ToDouble(0.1);
							}
							// An enhancement below the product minimum is dropped to zero. Under
							// SLF_PAR, 800 becomes 0 while 2500 is kept. With the minimum at 0,
							// only a negative value is dropped.
							if (GIBForceRatio < MinimumGIBIncrease)
							{
								GIBForceRatio = RuleMinimumCovFaceAmount;
							}
						}
						// The enhancement is added to the limit read for this segment, before the
						// trial is added on the next step.
						MaximumAmount += GIBForceRatio;
					}
					// The trial is added whether or not an enhancement applied. A limit of 10000
					// with an enhancement of 2500 and a trial of 200000 gives a cap of 212500.
					MaximumAmount += SolveForResultAmount;

					// gib
					if (OriginalSegmentAmount > MaximumAmount && GIBSegmentAmountAdjusted == _b_Result2)
					{
						// As with the ADB flag, this is raised once, on the first segment whose
						// original amount exceeds its cap. The stored key is updated too.
						GIBSegmentAmountAdjusted = _b_Result1;
						AsHelper.CollectionSetValue(SolveForDataCollection, "GIBSegmentAmountAdjustedKey", GIBSegmentAmountAdjusted);
					}
					// An original of 300000 against a cap of 212500 stores 212500. An original of
					// 150000 stays 150000.
					SegmentAmount = AsHelper.MinOf(OriginalSegmentAmount, MaximumAmount);
					SegmentAmountName = "SegmentAmount_" + SegmentIndex;
					AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentAmountName, SegmentAmount);
				}
			}

			// for k
			UpdatedSolveForDataCollection = new Dictionary<string, object>();
			// The returned dictionary only groups the two collections and the final flag values.
			// The same changes were also made in place in the collections passed in.
			AsHelper.CollectionSetValue(UpdatedSolveForDataCollection, "SolveForDataCollectionKey", SolveForDataCollection);
			AsHelper.CollectionSetValue(UpdatedSolveForDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollection);
			AsHelper.CollectionSetValue(UpdatedSolveForDataCollection, "ADBSegmentAmountAdjustedKey", ADBSegmentAmountAdjusted);
			AsHelper.CollectionSetValue(UpdatedSolveForDataCollection, "GIBSegmentAmountAdjustedKey", GIBSegmentAmountAdjusted);
			return UpdatedSolveForDataCollection;
		}
	}
}
