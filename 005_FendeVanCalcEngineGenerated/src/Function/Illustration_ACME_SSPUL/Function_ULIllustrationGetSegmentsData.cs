/*
 * Builds the per-segment working data for an illustration run. For each segment whose PolicyGUID
 * matches the policy, Execute writes amounts, band codes, monthly trigger arrays, maturity dates,
 * COI rate arrays, and level and exempt rate arrays into the segments data collection, each under
 * a key made of a prefix plus the segment GUID. Helper functions supply flat extras, additional
 * COI, table ratings, bands and trigger arrays, and the rate cache supplies rates through
 * disposable rate requests. Several locals declared outside the segment loop carry values from one
 * segment to the next, so segment order can change results. The EffIssueAge_, EffGender_ and
 * EffTobaccoPremiumBasis_ entries are read but never written here, so they must already be in the
 * collection.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{

	/// <summary>
	/// Static holder for one entry point; it keeps no state of its own beyond the shared helper
	/// below.
	/// </summary>
	public static class Function_ULIllustrationGetSegmentsData
	{
		/// <summary>
		/// Resolved from the Ninject kernel once, when the class is first initialised, and shared
		/// by every call. All conversions, dictionary reads and writes, list appends, date
		/// arithmetic, cloning and rounding in Execute go through it.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Reads inputs from IllustrationInputDataCollection, fills its segments data collection
		/// and a few top-level keys, and returns that same dictionary object, so the argument and
		/// the return value refer to one dictionary.
		/// </summary>
		public static Dictionary<string,Object> Execute(IllustrationContext illusCtx, Dictionary<string,Object> IllustrationInputDataCollection)
		{
			// Segments are kept only when their PolicyGUID text equals this value exactly. A
			// segment whose GUID differs in any way is skipped and gets no entries at all.
			string PolicyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy,"PolicyGUID"));
			// Named codes used in place of literals in later comparisons and helper calls, for
			// example CommissionPeriod12 and UsedWhereComCodeFieldIsRequired as trigger codes, and
			// RenewalSwitch and InitialSwitch as the Init_Renew rate criterion. Changing a value
			// here changes every test or call that uses that name, including the product-code
			// tests made through the GenShortName constants.
			double DefaultMaxCOI = AsHelper.ToDouble(999999999999L);
			int BaseSegmentRole = AsHelper.ToInt(1);
			double OneAmount = AsHelper.ToDouble(1);
			double ZeroAmount = AsHelper.ToDouble(0);
			int ZeroInteger = AsHelper.ToInt(0);
			int MinusOneInteger = AsHelper.ToInt(-1);
			double MinusOneAmount = AsHelper.ToDouble(-1);
			string ChoiceChecked = Convert.ToString("CHECKED");
			string ChoiceUnChecked = Convert.ToString("UNCHECKED");
			bool True = AsHelper.ToBool(true);
			bool False = AsHelper.ToBool(false);
			string Applies = Convert.ToString("01");
			string DoesNotApply = Convert.ToString("00");
			int OneInteger = AsHelper.ToInt(1);
			int ZeroCount = AsHelper.ToInt(0);
			string NotApplicable = Convert.ToString("NA");
			double Pi = AsHelper.ToDouble(3.141592);
			int TwoInteger = AsHelper.ToInt(2);
			string RenewalSwitch = Convert.ToString("01");
			string InitialSwitch = Convert.ToString("02");
			string COICalculationTypeARate = Convert.ToString("01");
			string COICalculationTypeARateSegmentCode = Convert.ToString("02");
			string COICalculationTypeCOIRate = Convert.ToString("01");
			string COICalculationTypeBlendedCOIRate = Convert.ToString("03");
			string UsedWhereComCodeFieldIsRequired = Convert.ToString("01");
			string CommissionPeriod12 = Convert.ToString("12");
			string TenPayType = Convert.ToString("T10");
			string TenPayRPBType = Convert.ToString("T10RPB");
			string FifteenPayType = Convert.ToString("T15");
			string TwentyPayType = Convert.ToString("T20");
			string ThirtyPayType = Convert.ToString("T30");
			string DeathBenefitCodeLevel = Convert.ToString("01");
			string DeathBenefitCodeIncreasing = Convert.ToString("02");
			string DeathBenefitCodeDecreasing = Convert.ToString("03");
			string TobaccoPremiumBasisPreferredNonTobacco = Convert.ToString("01");
			string TobaccoPremiumBasisTobacco = Convert.ToString("03");
			string TobaccoPremiumBasisPreferredTobacco = Convert.ToString("02");
			string SegmentStatusCodeActive = Convert.ToString("04");
			string SegmentSubTypeTermRider = Convert.ToString("37");
			string SegmentStatusCodeInforce = Convert.ToString("01");
			string SegmentSubTypeBase = Convert.ToString("35");
			string SegmentSubTypeInitialTermRider = Convert.ToString("20");
			string SegmentSubTypeCOIRider = Convert.ToString("07");
			string NoRider = Convert.ToString("00");
			string CashValueCodeDoesNotApply = Convert.ToString("01");
			string CashValueCodeAppliesLowCashValue = Convert.ToString("02");
			string PrimarySecondaryCodePrimary = Convert.ToString("01");
			string PrimarySecondaryCodeSecondary = Convert.ToString("02");
			string OtherInsuredRiderAllowedNo = Convert.ToString("00");
			string IndexedProductCode = Convert.ToString("11");
			string ParticipatingOption1ProductCode = Convert.ToString("10");
			string UniversalLifeProductCode = Convert.ToString("79");
			string WholeLifeProductCode = Convert.ToString("01");
			string LifePremierPlus35ProductCode = Convert.ToString("04");
			string LifePremierPlus32ProductCode = Convert.ToString("71");
			string ULPlus25ProductCode = Convert.ToString("34");
			string ConversionCode10Year = Convert.ToString("01");
			string ConversionCode15Year = Convert.ToString("02");
			string ConversionCode20Year = Convert.ToString("03");
			string ConversionCode30Year = Convert.ToString("04");
			string CashValueDefinitionGeneralUse = Convert.ToString("01");
			string CashValueDefinitionClaims = Convert.ToString("02");
			string GenShortName34 = Convert.ToString("34");
			string GenShortName300 = Convert.ToString("300");
			string GenShortName341 = Convert.ToString("341");
			string GenShortName301 = Convert.ToString("301");
			string GenShortName340 = Convert.ToString("340");
			string GenShortName701 = Convert.ToString("701");
			string GenShortName700 = Convert.ToString("700");
			string GenShortName3401 = Convert.ToString("3401");
			string GenShortName3402 = Convert.ToString("3402");
			string GenShortName3403 = Convert.ToString("3403");
			string GenShortName131 = Convert.ToString("131");
			string GenShortName137 = Convert.ToString("137");
			string GenShortName520 = Convert.ToString("520");
			string GenShortName530 = Convert.ToString("530");
			string SegmentStatus01 = Convert.ToString("01");
			string SegmentStatus02 = Convert.ToString("02");
			string PriSecSwitch01 = Convert.ToString("01");
			string PriSecSwitch02 = Convert.ToString("02");
			string PriSecSwitch03 = Convert.ToString("03");
			string RenewSwitchAROnly = Convert.ToString("01");
			string RenewSwitchCOIOnly = Convert.ToString("02");
			string RespectLimitedPayFlag01 = Convert.ToString("01");
			string RespectLimitedPayFlag02 = Convert.ToString("02");
			string RespectLimitedPayFlag03 = Convert.ToString("03");
			string RespectLimitedPayFlag04 = Convert.ToString("04");
			string RespectLimitedPayFlag05 = Convert.ToString("05");
			string OnLevelGender01 = Convert.ToString("01");
			string OnLevelGender02 = Convert.ToString("02");
			string OnLevelGender03 = Convert.ToString("03");
			string OnLevelGender04 = Convert.ToString("04");
			string GenShortName22 = Convert.ToString("22");
			string GenShortName75 = Convert.ToString("75");
			string GenShortName76 = Convert.ToString("76");
			string GenShortName77 = Convert.ToString("77");
			string GenShortName78 = Convert.ToString("78");
			string GenShortName08 = Convert.ToString("08");
			string GenShortName80 = Convert.ToString("80");
			string MonthlyDataRecordFrequencyMVMonthly01 = Convert.ToString("01");
			string MonthlyDataRecordFrequencyMVMonthly02 = Convert.ToString("02");
			int IllusYearsModifier = AsHelper.ToInt(3);
			int IllusModifierHigh = AsHelper.ToInt(1);
			int IllusModifierLow = AsHelper.ToInt(2);
			string DefaultModalARateSegmentCode = Convert.ToString("01");
			string DefaultModalARateSegmentCodeRenewalSwitchARR = Convert.ToString("02");
			string DefaultModalARateSegmentCodeRenewalSwitchCOIR = Convert.ToString("03");
			string DefaultModalARateSegmentCodeRenewalSwitchModeCode = Convert.ToString("04");
			string DefaultModalARateSegmentCodeRenewalSwitchModalFactor = Convert.ToString("05");
			int JuvenileCOICalcDuration = AsHelper.ToInt(0);
			int JuvenileCOIBasedOnAttainedAgeLimit = AsHelper.ToInt(11);
			string BlendFormatIncludeWithTheBlend = Convert.ToString("01");
			string BlendFormatNotForInclusionInTheBlend = Convert.ToString("02");
			string LimitedPayFlagAppliesToYes = Convert.ToString("01");
			string LimitedPayFlagAppliesToNo = Convert.ToString("02");

			// Input scalars are read by key from the input collection. The effective and start
			// dates are nullable. Wherever a rate request is built below, the effective date must
			// have a value, because calling .Value on an empty DateTime? throws
			// InvalidOperationException.
			string LocalProductCode = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"ProductShortNameKey"));
			DateTime? LocalIllustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"IllustrationEffectiveDateKey"));
			DateTime? LocalIllustrationStartDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"IllustrationStartDateKey"));
			int LocalYearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"YearsToIllustrateKey"));
			int LocalMonthsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"MonthsToIllustrateKey"));
			// These are direct casts, so an entry of any other type throws InvalidCastException
			// instead of yielding null.
			Dictionary<string,Object> LocalULProductCalculationRulesMap = (Dictionary<string,Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"ULProductCalculationRulesMapKey");
			Dictionary<string,Object> LocalInputArraysCollection = (Dictionary<string,Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"InputArraysCollectionKey");
			// A trigger equal to OneInteger turns on target-solve handling. Any other value leaves
			// the solve key, solve collection and solve type empty, and LocalBaseSegmentGUID stays
			// NotApplicable.
			int LocalSolveForTargetTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalInputArraysCollection,"SolveForTargetTriggerKey"));
			string LocalBaseSegmentGUID = NotApplicable;
			string LocalSolveForDataKey = "";
			Dictionary<string,Object> LocalSolveForDataCollection = new Dictionary<string,Object>();
			string LocalTargetSolveType = "";
			if (LocalSolveForTargetTrigger == OneInteger)
			{
				List<string> LocalSolveForDataGUIDArray = new List<string>(AsHelper.ToInt(0));
				LocalSolveForDataGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(0)));
				// The empty list built just above is replaced by the stored GUID list. Only its
				// first GUID is used, and the solve data is looked up under the prefix plus that
				// GUID; for example, GUID abc gives the key SolveForDataCollection_abc.
				LocalSolveForDataGUIDArray = (List<string>)AsHelper.ItemAtIndex(LocalInputArraysCollection,"SolveForDataGUIDArrayKey");
				string LocalSolveForDataGUID = Convert.ToString(AsHelper.ItemAtIndex(LocalSolveForDataGUIDArray,ZeroInteger));
				LocalSolveForDataKey = Convert.ToString("SolveForDataCollection_") + LocalSolveForDataGUID;
				LocalSolveForDataCollection = (Dictionary<string,Object>)AsHelper.ItemAtIndex(LocalInputArraysCollection,LocalSolveForDataKey);
				LocalTargetSolveType = Convert.ToString(AsHelper.ItemAtIndex(LocalSolveForDataCollection,"TargetSolveTypeKey"));
				// Only the solve types held in GenShortName700 and GenShortName701 name a base
				// segment. For any other type, LocalBaseSegmentGUID stays NotApplicable, so no
				// real segment GUID matches it in the loop.
				if (LocalTargetSolveType == GenShortName701 || LocalTargetSolveType == GenShortName700)
				{
					LocalBaseSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(LocalSolveForDataCollection,"TargetSolveBaseSegmentGUIDKey"));
				}
			}
			// The new dictionary is replaced at once by the input's segments collection. Every
			// per-segment entry below is written into it, and it is stored back under
			// SegmentsDataCollectionKey just before returning.
			Dictionary<string,Object> LocalSegmentsDataCollection = new Dictionary<string,Object>();
			LocalSegmentsDataCollection = (Dictionary<string,Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"SegmentsDataCollectionKey");
			// The base lives type applies to the whole policy. It decides membership in the
			// main-insured term list and whether guaranteed cash value rates are fetched.
			string LocalBaseLivesType = Convert.ToString(AsHelper.ItemAtIndex(LocalSegmentsDataCollection,"BaseLivesTypeKey"));
			// Four GUID lists are filled in the loop: base segments, every other segment, term
			// segments, and main-insured term segments. Enumerable.Repeat with a count of zero
			// adds nothing, so each list starts empty.
			List<string> LocalBaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
			LocalBaseSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(0)));
			List<string> LocalMainInsuredTermSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
			LocalMainInsuredTermSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(0)));
			List<string> LocalTermSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
			LocalTermSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(0)));
			List<string> LocalCovOptionsSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
			LocalCovOptionsSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(0)));
			// These accumulate across base segments, which are those whose product code equals
			// LifePremierPlus35ProductCode. MainInsuredBaseSegments and
			// SecondaryInsuredBaseSegments both rise by one per base segment, and
			// IssueTotalFaceAmountUL sums their face amounts. The default COI pairs keep 0 and
			// NotApplicable when no first or second base segment exists.
			int MainInsuredBaseSegments = ZeroInteger;
			double IssueTotalFaceAmountUL = ZeroAmount;
			int SecondaryInsuredBaseSegments = ZeroInteger;
			string LocalPrimaryBaseDefaultCOICoverageID = NotApplicable;
			double LocalPrimaryBaseDefaultCOI = ZeroAmount;
			string LocalSecondaryBaseDefaultCOICoverageID = NotApplicable;
			double LocalSecondaryBaseDefaultCOI = ZeroAmount;
			// Declared outside the loop. A segment that does not fetch its own band rules but
			// still computes a band uses the map from the most recent segment that did, or an
			// empty dictionary if none has yet.
			Dictionary<string,Object> LocalSegmentBandsCalculationRulesMap = new Dictionary<string,Object>();
			// Also outside the loop. It is only reassigned for the IE source and for listed
			// product codes under the second recognised source. Otherwise the trigger arrays use
			// the previous segment's maturity date, or DateTime.MinValue for the first segment
			// processed.
			DateTime? LocalSegmentMaturityDate = new DateTime?(DateTime.MinValue);
			// These hold the latest COI arrays and juvenile level rate. A segment whose COI
			// calculation type matches neither rate path keeps the previous segment's arrays, and
			// those arrays then feed the default COI and level copies below.
			List<double?> LocalCOIRateArray = new List<double?>();
			List<double?> LocalJuvenileCOIRateArray = new List<double?>();
			double LocalJuvenileLevelCOIRate = ZeroAmount;
			// Loops over every segment on the policy by index, in list order. That order matters
			// for coverage-ID overwrites, carried-over locals, and which base segment counts as
			// primary or secondary.
			List<SegmentDcl> LS_1 = illusCtx.Policy.Segments;
			for(int segmentCount = 0; segmentCount < LS_1.Count; segmentCount++)
			{
				var LPolicyious = LS_1[segmentCount];
				string policy = Convert.ToString(AsHelper.GetProperty(LPolicyious, "PolicyGUID"));
				if (policy == PolicyGUID)
				{
					// Each per-segment entry is keyed by a prefix plus this GUID. Lookups in this
					// method, such as the EffIssueAge_ reads, rebuild the same text, so the prefix
					// and the GUID must match exactly.
					string LocalSegmentGUID = Convert.ToString(AsHelper.GetProperty(LPolicyious, "SegmentGUID"));
					string LocalULSegmentCalculationRulesMapKey = Convert.ToString("ULSegmentCalculationRulesMap_") + LocalSegmentGUID;
					Dictionary<string,Object> LocalULSegmentCalculationRulesMap = (Dictionary<string,Object>)AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalULSegmentCalculationRulesMapKey);
					string LocalOriginalULSegmentCalculationRulesMapKey = Convert.ToString("OriginalULSegmentCalculationRulesMap_") + LocalSegmentGUID;
					// The rules map is stored a second time under the
					// OriginalULSegmentCalculationRulesMap_ key. This method never writes to that
					// Original entry again.
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalOriginalULSegmentCalculationRulesMapKey,LocalULSegmentCalculationRulesMap);
					string LocalProductCodeValue = Convert.ToString(AsHelper.GetProperty(LPolicyious, "ProductCode"));
					string LocalSegmentProductCodeKey = Convert.ToString("SegmentProductCode_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentProductCodeKey,LocalProductCodeValue);
					string LocalSegmentLivesTypeValue = Convert.ToString(AsHelper.GetProperty(LPolicyious, "LivesType"));
					string LocalSegmentLivesTypeKey = Convert.ToString("SegmentLivesType_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentLivesTypeKey,LocalSegmentLivesTypeValue);
					string LocalSegmentShortNameValue = Convert.ToString(AsHelper.GetProperty(LPolicyious, "SegmentShortName"));
					string LocalSegmentShortNameKey = Convert.ToString("SegmentShortName_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentShortNameKey,LocalSegmentShortNameValue);
					string LocalOriginalSegmentShortNameKey = Convert.ToString("OriginalSegmentShortName_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalOriginalSegmentShortNameKey,LocalSegmentShortNameValue);
					// Reverse index from coverage ID to segment GUID. If two segments share a
					// coverage ID, the later segment in the list overwrites the earlier entry.
					string LocalSegmentCoverageIDValue = Convert.ToString(AsHelper.GetProperty(LPolicyious, "CoverageID"));
					string LocalSegmentGUIDByCoverageIDKey = Convert.ToString("SegmentGUIDByCoverageID_") + LocalSegmentCoverageIDValue;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentGUIDByCoverageIDKey,LocalSegmentGUID);
					string LocalSegmentStatusCodeValue = Convert.ToString(AsHelper.GetProperty(LPolicyious, "SegmentStatusCode"));
					string LocalSegmentStatusCodeKey = Convert.ToString("SegmentStatusCode_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentStatusCodeKey,LocalSegmentStatusCodeValue);
					// SegmentAmount_ and OriginalSegmentAmount_ start equal. Only SegmentAmount_
					// is replaced when this segment is the target-solve base, so the Original
					// entry keeps the amount read from the segment.
					double LocalSegmentAmount = AsHelper.ToDouble(AsHelper.GetProperty(LPolicyious, "SegmentAmount"));
					string LocalSegmentAmountKey = Convert.ToString("SegmentAmount_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentAmountKey,LocalSegmentAmount);
					string LocalOriginalSegmentAmountKey = Convert.ToString("OriginalSegmentAmount_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalOriginalSegmentAmountKey,LocalSegmentAmount);
					string LocalSegmentRolesGUIDArrayKey = Convert.ToString("SegmentRolesGUIDArray_") + LocalSegmentGUID;
					List<string> LocalSegmentRolesGUIDArray = new List<string>(AsHelper.ToInt(0));
					LocalSegmentRolesGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
					LocalSegmentRolesGUIDArray = (List<string>)AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalSegmentRolesGUIDArrayKey);
					string LocalSegmentRolesDataCollectionKey = Convert.ToString("SegmentRolesDataCollection_") + LocalSegmentGUID;
					Dictionary<string,Object> LocalSegmentRolesDataCollection = (Dictionary<string,Object>)AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalSegmentRolesDataCollectionKey);
					// One zero per illustrated year, passed by ref along with the start date and
					// month count. Function_ULIllustrationCalcEffTempFlatExtraAmt can fill or
					// replace the list, and whichever list comes back is stored.
					List<double?> LocalEffTempFlatExtraAmtArray = new List<double?>(AsHelper.ToInt(LocalYearsToIllustrate));
					LocalEffTempFlatExtraAmtArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalYearsToIllustrate)));
					string LocalFunctionStatusEffTempFlatExtraAmt_Key = Function_ULIllustrationCalcEffTempFlatExtraAmt.Execute(illusCtx,LocalIllustrationStartDate,LocalMonthsToIllustrate,LocalSegmentRolesGUIDArray,LocalSegmentRolesDataCollection,ref LocalEffTempFlatExtraAmtArray);
					string LocalEffTempFlatExtraArrayKey = Convert.ToString("EffTempFlatExtraArray_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalEffTempFlatExtraArrayKey,LocalEffTempFlatExtraAmtArray);
					// Both flags are compared against the Applies and DoesNotApply codes. A flag
					// holding any other value counts as neither.
					string LocalBandStructureAppliesFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"BandStructureAppliesFromMap"));
					string LocalSameBandStructureFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"SameBandStructureAsBaseFromMap"));
					// Band rules are fetched only when the band structure applies and the segment
					// either has its own band structure or is a base segment. A segment that
					// shares the base's band structure skips the fetch and falls back on the map
					// left by an earlier segment.
					if (LocalBandStructureAppliesFromMap == Applies && (LocalSameBandStructureFromMap == DoesNotApply || LocalProductCodeValue == LifePremierPlus35ProductCode))
					{
						string LocalGenericShortName = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"GenericShortNameFromMap"));
						LocalSegmentBandsCalculationRulesMap = Function_ULIllustrationGetSegmentBandsRules.Execute(illusCtx,LocalGenericShortName);
						string LocalSegmentBandsCalculationRulesMapKey = Convert.ToString("SegmentBandsCalculationRulesMap_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentBandsCalculationRulesMapKey,LocalSegmentBandsCalculationRulesMap);
					}
					// The band code defaults to NotApplicable and is computed from the segment
					// amount only when the band structure applies. It may be replaced for the
					// solve base, is then stored, and is passed as the Band criterion to every COI
					// and level rate request below.
					string LocalSegmentBandCode = NotApplicable;
					if (LocalBandStructureAppliesFromMap == Applies)
					{
						LocalSegmentBandCode = Function_CalculateBand.Execute(illusCtx,LocalSegmentAmount,LocalSegmentBandsCalculationRulesMap);
					}
					// This runs only for the segment named as the target-solve base. It copies the
					// effective date, rule maps and coverage limits into the solve data, then may
					// swap the segment amount for a band boundary used as the first trial amount.
					if (LocalSegmentGUID == LocalBaseSegmentGUID)
					{
						AsHelper.CollectionSetValue(LocalSolveForDataCollection,"IllustrationEffectiveDateKey",LocalIllustrationEffectiveDate);
						AsHelper.CollectionSetValue(LocalSolveForDataCollection,"ULProductCalculationRulesMapKey",LocalULProductCalculationRulesMap);
						AsHelper.CollectionSetValue(LocalSolveForDataCollection,"ULSegmentCalculationRulesMapKey",LocalULSegmentCalculationRulesMap);
						AsHelper.CollectionSetValue(LocalSolveForDataCollection,"SegmentBandsCalculationRulesMapKey",LocalSegmentBandsCalculationRulesMap);
						// Minimum and maximum coverage come from the segment itself and are stored
						// in the solve data as MinCovAmtKey and MaxCovAmtKey. They also choose the
						// band for the two solve types below.
						double LocalMaxCovAmt = AsHelper.ToDouble(AsHelper.GetProperty(LPolicyious, "MaxCovAmt"));
						double LocalMinCovAmt = AsHelper.ToDouble(AsHelper.GetProperty(LPolicyious, "MinCovAmt"));
						AsHelper.CollectionSetValue(LocalSolveForDataCollection,"MaxCovAmtKey",LocalMaxCovAmt);
						AsHelper.CollectionSetValue(LocalSolveForDataCollection,"MinCovAmtKey",LocalMinCovAmt);
						LocalSegmentAmountKey = Convert.ToString("SegmentAmount_") + LocalSegmentGUID;
						// The amount read back is the one written under SegmentAmount_ earlier in
						// this iteration, so it equals the segment's own amount at this point.
						LocalSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalSegmentAmountKey));
						// For GenShortName700, the band is taken from the maximum coverage and the
						// amount becomes that band's minimum. For example, if the maximum falls in
						// band 03, the amount is read from the key BandMinimumAmount_03_FromMap
						// and stored both as SegmentAmount_ and as TrialAmountKey.
						if (LocalTargetSolveType == GenShortName700)
						{
							LocalSegmentBandCode = Function_CalculateBand.Execute(illusCtx,LocalMaxCovAmt,LocalSegmentBandsCalculationRulesMap);
							AsHelper.CollectionSetValue(LocalSolveForDataCollection,"TargetSolveBandCodeKey",LocalSegmentBandCode);
							string LocalBandMinimumAmountBandCodeFromMap = Convert.ToString("BandMinimumAmount_") + LocalSegmentBandCode + Convert.ToString("_FromMap");
							LocalSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(LocalSegmentBandsCalculationRulesMap,LocalBandMinimumAmountBandCodeFromMap));
							AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentAmountKey,LocalSegmentAmount);
							AsHelper.CollectionSetValue(LocalSolveForDataCollection,"TrialAmountKey",LocalSegmentAmount);
						}
						// For GenShortName701, the mirror case applies: the band is taken from the
						// minimum coverage and the amount becomes that band's maximum. Both tests
						// run in sequence, but the type holds one value, so at most one applies.
						if (LocalTargetSolveType == GenShortName701)
						{
							LocalSegmentBandCode = Function_CalculateBand.Execute(illusCtx,LocalMinCovAmt,LocalSegmentBandsCalculationRulesMap);
							AsHelper.CollectionSetValue(LocalSolveForDataCollection,"TargetSolveBandCodeKey",LocalSegmentBandCode);
							string LocalBandMaximumAmountBandCodeFromMap = Convert.ToString("BandMaximumAmount_") + LocalSegmentBandCode + Convert.ToString("_FromMap");
							LocalSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(LocalSegmentBandsCalculationRulesMap,LocalBandMaximumAmountBandCodeFromMap));
							AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentAmountKey,LocalSegmentAmount);
							AsHelper.CollectionSetValue(LocalSolveForDataCollection,"TrialAmountKey",LocalSegmentAmount);
						}
						// The updated solve collection is written back into the input arrays under
						// its original key, and the arrays back into the input. The trial amount
						// and band code are then reachable through
						// IllustrationInputDataCollection.
						AsHelper.CollectionSetValue(LocalInputArraysCollection, LocalSolveForDataKey, LocalSolveForDataCollection);		
						AsHelper.CollectionSetValue(IllustrationInputDataCollection, "InputArraysCollectionKey", LocalInputArraysCollection);
					}
					string LocalSegmentBandCodeKey = Convert.ToString("SegmentBandCode_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentBandCodeKey,LocalSegmentBandCode);
					// OneAmount is the default for segments that are not base segments. For base
					// segments the helper computes the value from the segment roles. The top-level
					// EffAdditionalCOIKey is overwritten by each base segment, so the last one
					// processed wins.
					double LocalEffAdditionalCOI = OneAmount;
					if (LocalProductCodeValue == LifePremierPlus35ProductCode)
					{
						LocalEffAdditionalCOI = Function_ULIllustrationCalcEffAdditionalCOI.Execute(illusCtx,LocalSegmentRolesGUIDArray,LocalSegmentRolesDataCollection,IllustrationInputDataCollection,LocalSegmentsDataCollection,LocalSegmentGUID);
					}
					string LocalEffAdditionalCOIKey = Convert.ToString("EffAdditionalCOI_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalEffAdditionalCOIKey,LocalEffAdditionalCOI);
					if (LocalProductCodeValue == LifePremierPlus35ProductCode)
					{
						AsHelper.CollectionSetValue(IllustrationInputDataCollection,"EffAdditionalCOIKey",LocalEffAdditionalCOI);
					}
					// The table rating is computed for every segment, unlike the additional COI.
					// The top-level EffPermTableRatingKey again ends up holding the value of the
					// last base segment processed.
					double LocalEffPermTableRating = Function_ULIllustrationCalcEffPermTableRating.Execute(illusCtx,LocalSegmentRolesGUIDArray,LocalSegmentRolesDataCollection,LocalSegmentsDataCollection,LocalSegmentGUID);
					string LocalEffPermTableRatingKey = Convert.ToString("EffPermTableRating_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalEffPermTableRatingKey,LocalEffPermTableRating);
					if (LocalProductCodeValue == LifePremierPlus35ProductCode)
					{
						AsHelper.CollectionSetValue(IllustrationInputDataCollection,"EffPermTableRatingKey",LocalEffPermTableRating);
					}
					// Keyed by COI calculation type, not by GUID, and a fresh empty dictionary is
					// stored each time. Segments sharing a calculation type therefore leave only
					// the dictionary stored by the last of them.
					Dictionary<string,Object> LocalAdditionalCOICollection = new Dictionary<string,Object>();
					string LocalCOICalculationTypeFromMap01 = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"COICalculationTypeFromMap"));
					string LocalAdditionalCOICollectionKey = Convert.ToString("AdditionalCOICollection_") + LocalCOICalculationTypeFromMap01;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalAdditionalCOICollectionKey,LocalAdditionalCOICollection);
					// The segment year is copied through unchanged, and the issue date read next
					// anchors the activation, renewal-end, anniversary and renewal calculations.
					int LocalSegmentYear = AsHelper.ToInt(AsHelper.GetProperty(LPolicyious, "SegmentYear"));
					string LocalSegmentYearKey = Convert.ToString("SegmentYear_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentYearKey,LocalSegmentYear);
					DateTime? LocalSegmentIssueDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(LPolicyious, "SegmentIssueDate"));
					// One int per illustrated month, zero-filled, then built by
					// Function_CreateTriggerArray with the issue date as both the start and the
					// end date and CommissionPeriod12 for both code arguments.
					List<int?> LocalSegmentActivationTriggerArray = new List<int?>(AsHelper.ToInt(LocalMonthsToIllustrate));
					LocalSegmentActivationTriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(ZeroInteger), AsHelper.ToInt(LocalMonthsToIllustrate)));
					string LocalFunctionStatusCreateTriggerArray_Key = Function_CreateTriggerArray.Execute(illusCtx,LocalSegmentIssueDate,LocalSegmentIssueDate,LocalIllustrationStartDate,CommissionPeriod12,LocalMonthsToIllustrate,CommissionPeriod12,ref LocalSegmentActivationTriggerArray);
					string LocalSegmentActivationTriggerArrayKey = Convert.ToString("SegmentActivationTriggerArray_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentActivationTriggerArrayKey,LocalSegmentActivationTriggerArray);
					// Read again on every iteration. The IE source takes maturity from the
					// segment's expiry date. The second recognised source computes it from product
					// rules, and any other source leaves the carried-over maturity date in place.
					string LocalDataSource01 = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy,"IllustrationSource"));
					if (LocalDataSource01 == Convert.ToString("IE"))
					{
						LocalSegmentMaturityDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(LPolicyious, "SegmentExpiryDate"));
					}
					// Each product test is a separate if, not an else-if. A positive add value
					// later sets maturity to the issue date plus the add value minus the effective
					// issue age in years; for example, add value 85 with issue age 40 gives 45
					// years.
					if (LocalDataSource01 == Convert.ToString("PEGA"))
					{
						int LocalMaturityAgeAddValue = ZeroInteger;
						if (LocalProductCodeValue == LifePremierPlus35ProductCode)
						{
							LocalMaturityAgeAddValue = AsHelper.ToInt(100);
						}
						if (LocalProductCodeValue == GenShortName34)
						{
							LocalMaturityAgeAddValue = AsHelper.ToInt(70);
						}
						if (LocalProductCodeValue == GenShortName76)
						{
							LocalMaturityAgeAddValue = AsHelper.ToInt(60);
						}
						if (LocalProductCodeValue == GenShortName75)
						{
							LocalMaturityAgeAddValue = AsHelper.ToInt(55);
						}
						if (LocalProductCodeValue == GenShortName08)
						{
							LocalMaturityAgeAddValue = AsHelper.ToInt(85);
						}
						if (LocalProductCodeValue == GenShortName80)
						{
							LocalMaturityAgeAddValue = AsHelper.ToInt(85);
						}
						// GenShortName22 gets a term of 70 minus the issue age, capped at 20 and
						// floored at 0. Issue age 55 gives min(20, 15) = 15 years, and age 75
						// gives max(0, -5) = 0, which makes maturity the issue date itself.
						if (LocalProductCodeValue == GenShortName22)
						{
							string LocalEffIssueAgeKey = Convert.ToString("EffIssueAge_") + LocalSegmentGUID;
							int LocalIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalEffIssueAgeKey));
							int LocalMaturityTermYears = AsHelper.MaxOf(ZeroInteger, AsHelper.MinOf(20, 70 - LocalIssueAge));
							LocalSegmentMaturityDate = AsHelper.YearsAdd(LocalSegmentIssueDate,LocalMaturityTermYears);
						}
						// GenShortName77 first scans the policy's base segments.
						// LocalTenPayMaturityAge, starting at 100, becomes the youngest base
						// effective issue age, and the flag records whether any base segment was
						// issued at 18 or over.
						if (LocalProductCodeValue == GenShortName77)
						{
							int LocalTenPayMaturityAge = AsHelper.ToInt(100);
							bool LocalMainInsuredIssueAgeOver18 = False;
							List<SegmentDcl> LS_2 = illusCtx.Policy.Segments;
							for(int loopCount = 0; loopCount < LS_2.Count; loopCount++)
							{
								var LPolicy = LS_2[loopCount];
								string loopPolicyGUID = Convert.ToString(AsHelper.GetProperty(LPolicy, "PolicyGUID"));
								if (loopPolicyGUID == PolicyGUID)
								{
									string loopProductCodeValue = Convert.ToString(AsHelper.GetProperty(LPolicy, "ProductCode"));
									if (loopProductCodeValue == LifePremierPlus35ProductCode)
									{
										string loopSegmentGUID = Convert.ToString(AsHelper.GetProperty(LPolicy, "SegmentGUID"));
										string loopSegmentEffIssueAgeKey = Convert.ToString("EffIssueAge_") + loopSegmentGUID;
										int loopSegmentEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalSegmentsDataCollection,loopSegmentEffIssueAgeKey));
										LocalTenPayMaturityAge = AsHelper.MinOf(LocalTenPayMaturityAge, loopSegmentEffIssueAge);
										if (loopSegmentEffIssueAge >= 18)
										{
											LocalMainInsuredIssueAgeOver18 = True;
										}
									}
								}
							}
							// If no base segment is 18 or over, maturity is the sooner of 60 minus
							// this segment's issue age and 25 minus the youngest base issue age.
							// For example, own age 30 and youngest base age 10 give min(30, 15) =
							// 15 years. The add value stays 0, so the generic step below leaves
							// this result alone.
							if (LocalMainInsuredIssueAgeOver18 == False)
							{
								string LocalEffIssueAgeKey = Convert.ToString("EffIssueAge_") + LocalSegmentGUID;
								int LocalIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalEffIssueAgeKey));
								int LocalOtherInsuredMaturity = 60 - LocalIssueAge;
								int LocalTenPayDurationBasedOnMainInsuredAge = 25 - LocalTenPayMaturityAge;
								LocalSegmentMaturityDate = AsHelper.YearsAdd(LocalSegmentIssueDate,AsHelper.MinOf(LocalOtherInsuredMaturity, LocalTenPayDurationBasedOnMainInsuredAge));
							}
							// If a base segment is 18 or over, the add value 60 makes the generic
							// step compute 60 minus this segment's issue age instead.
							if (LocalMainInsuredIssueAgeOver18 == True)
							{
								LocalMaturityAgeAddValue = AsHelper.ToInt(60);
							}
						}
						// GenShortName78 matures exactly 10 years after issue. Its add value stays
						// 0, so nothing later in this block changes that.
						if (LocalProductCodeValue == GenShortName78)
						{
							LocalSegmentMaturityDate = AsHelper.YearsAdd(LocalSegmentIssueDate,10);
						}
						// The generic age-based maturity applies to every product given a positive
						// add value above. For example, add 100 with issue age 35 gives maturity
						// 65 years after issue.
						if (LocalMaturityAgeAddValue > ZeroInteger)
						{
							string LocalEffIssueAgeKey = Convert.ToString("EffIssueAge_") + LocalSegmentGUID;
							int LocalIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalEffIssueAgeKey));
							int LocalMaturityYear = LocalMaturityAgeAddValue - LocalIssueAge;
							LocalSegmentMaturityDate = AsHelper.YearsAdd(LocalSegmentIssueDate,LocalMaturityYear);
						}
					}
					// Monthly maturity trigger array, built with the maturity date as both start
					// and end. The level COI loop below reads it at month 12 times year to stop
					// level rates.
					List<int?> LocalSegmentMaturityTriggerArray = new List<int?>(AsHelper.ToInt(LocalMonthsToIllustrate));
					LocalSegmentMaturityTriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(ZeroInteger), AsHelper.ToInt(LocalMonthsToIllustrate)));
					string LocalFunctionStatusCreateTriggerArray_Key_01 = Function_CreateTriggerArray.Execute(illusCtx,LocalSegmentMaturityDate,LocalSegmentMaturityDate,LocalIllustrationStartDate,CommissionPeriod12,LocalMonthsToIllustrate,CommissionPeriod12,ref LocalSegmentMaturityTriggerArray);
					string LocalSegmentMaturityTriggerArrayKey = Convert.ToString("SegmentMaturityTriggerArray_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentMaturityTriggerArrayKey,LocalSegmentMaturityTriggerArray);
					int LocalMaturityYears = ZeroInteger;
					// By default, renewal ends one year before maturity. For GenShortName08 or
					// GenShortName80 it is recomputed from age 85. For example, issue age 45 gives
					// LocalMaturityYears 40 and a renewal end 39 years after issue.
					DateTime? LocalRenewalEndDate = AsHelper.YearsAdd(LocalSegmentMaturityDate,-1);
					if (LocalProductCodeValue == GenShortName08 || LocalProductCodeValue == GenShortName80)
					{
						int LocalMaturityAgeValue = AsHelper.ToInt(85);
						string LocalEffIssueAgeKey = Convert.ToString("EffIssueAge_") + LocalSegmentGUID;
						int LocalIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalEffIssueAgeKey));
						LocalMaturityYears = LocalMaturityAgeValue - LocalIssueAge;
						LocalRenewalEndDate = AsHelper.YearsAdd(LocalSegmentIssueDate,LocalMaturityYears - 1);
					}
					// The active trigger runs from the issue date to the renewal end. It uses the
					// UsedWhereComCodeFieldIsRequired code for both code arguments and passes
					// LocalYearsToIllustrate as the count, while the list was pre-filled with one
					// zero per month.
					List<int?> LocalSegmentActiveTriggerArray = new List<int?>(AsHelper.ToInt(LocalMonthsToIllustrate));
					LocalSegmentActiveTriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(ZeroInteger), AsHelper.ToInt(LocalMonthsToIllustrate)));
					string LocalFunctionStatusCreateTriggerArray_Key_02 = Function_CreateTriggerArray.Execute(illusCtx,LocalSegmentIssueDate,LocalRenewalEndDate,LocalIllustrationStartDate,UsedWhereComCodeFieldIsRequired,LocalYearsToIllustrate,UsedWhereComCodeFieldIsRequired,ref LocalSegmentActiveTriggerArray);
					// For GenShortName08 or GenShortName80, a 1 is appended for each year by which
					// LocalMaturityYears exceeds the illustrated years. For example, 30
					// illustrated years and 40 maturity years append 10 entries of 1 after
					// whatever the helper returned.
					if (LocalProductCodeValue == GenShortName08 || LocalProductCodeValue == GenShortName80)
					{
						if (LocalYearsToIllustrate < LocalMaturityYears)
						{
							int LocalFillFactor = OneInteger;
							int LocalFillMonths = LocalMaturityYears - LocalYearsToIllustrate;
							for (int LocalFillCount = ZeroInteger; LocalFillCount < LocalFillMonths; LocalFillCount++)
							{
								LocalSegmentActiveTriggerArray.Add(new int?(LocalFillFactor));
							}
						}
					}
					string LocalSegmentActiveTriggerArrayKey = Convert.ToString("SegmentActiveTriggerArray_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentActiveTriggerArrayKey,LocalSegmentActiveTriggerArray);
					// Paid-up trigger, built like the maturity trigger but from the segment's
					// paid-up date. The level COI loop stops at the first year whose start month
					// is flagged in either array.
					DateTime? LocalSegmentPaidUpDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(LPolicyious, "SegmentPaidUpDate"));
					List<int?> LocalSegmentPaidUpTriggerArray = new List<int?>(AsHelper.ToInt(LocalMonthsToIllustrate));
					LocalSegmentPaidUpTriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(ZeroInteger), AsHelper.ToInt(LocalMonthsToIllustrate)));
					string LocalFunctionStatusCreateTriggerArray_Key_03 = Function_CreateTriggerArray.Execute(illusCtx,LocalSegmentPaidUpDate,LocalSegmentPaidUpDate,LocalIllustrationStartDate,CommissionPeriod12,LocalMonthsToIllustrate,CommissionPeriod12,ref LocalSegmentPaidUpTriggerArray);
					string LocalSegmentPaidUpTriggerArrayKey = Convert.ToString("SegmentPaidUpTriggerArray_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentPaidUpTriggerArrayKey,LocalSegmentPaidUpTriggerArray);
					// Anniversary array spanning issue to maturity, with
					// UsedWhereComCodeFieldIsRequired as the first code and CommissionPeriod12 as
					// the second.
					List<int?> LocalSegmentAnniversaryArray = new List<int?>(AsHelper.ToInt(LocalMonthsToIllustrate));
					LocalSegmentAnniversaryArray.AddRange(Enumerable.Repeat<int?>(new int?(ZeroInteger), AsHelper.ToInt(LocalMonthsToIllustrate)));
					string LocalFunctionStatusCreateTriggerArray_Key_04 = Function_CreateTriggerArray.Execute(illusCtx,LocalSegmentIssueDate,LocalSegmentMaturityDate,LocalIllustrationStartDate,UsedWhereComCodeFieldIsRequired,LocalMonthsToIllustrate,CommissionPeriod12,ref LocalSegmentAnniversaryArray);
					string LocalSegmentAnniversaryArrayKey = Convert.ToString("SegmentAnniversaryArray_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentAnniversaryArrayKey,LocalSegmentAnniversaryArray);
					// Renewal triggers are built only when automatic renewal applies, and the
					// segment's COI structure is passed as the code. Otherwise the stored array is
					// all zeros, one per month.
					List<int?> LocalSegmentRenewalTriggerArray = new List<int?>(AsHelper.ToInt(LocalMonthsToIllustrate));
					LocalSegmentRenewalTriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(ZeroInteger), AsHelper.ToInt(LocalMonthsToIllustrate)));
					string LocalAutomaticRenewalFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"AutomaticRenewalFromMap"));
					if (LocalAutomaticRenewalFromMap == Applies)
					{
						string LocalCOIStructureFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"COIStructureFromMap"));
						string LocalFunctionStatusCreateTriggerArray_Key_05 = Function_CreateTriggerArray.Execute(illusCtx,LocalSegmentIssueDate,LocalSegmentMaturityDate,LocalIllustrationStartDate,LocalCOIStructureFromMap,LocalMonthsToIllustrate,CommissionPeriod12,ref LocalSegmentRenewalTriggerArray);
						// After the helper runs, the first illustrated month is forced to 0, so a
						// renewal flag at month zero is cleared.
						LocalSegmentRenewalTriggerArray[ZeroInteger] = new int?(ZeroCount);
					}
					string LocalSegmentRenewalTriggerArrayKey = Convert.ToString("SegmentRenewalTriggerArray_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentRenewalTriggerArrayKey,LocalSegmentRenewalTriggerArray);
					// Segment COI and full-year COI start at zero for every segment.
					string LocalSegmentCOIKey = Convert.ToString("SegmentCOI_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentCOIKey,ZeroAmount);
					string LocalFullYearSegmentCOIKey = Convert.ToString("FullYearSegmentCOI_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalFullYearSegmentCOIKey,ZeroAmount);
					// Base-segment setup. The face amount, a zero NPR rate, a zero blended COI
					// rate and eight empty layer lists (indexed and exempt face amounts, running
					// NPR rates, issue ages and durations) are stored, and the segment is counted.
					if (LocalProductCodeValue == LifePremierPlus35ProductCode)
					{
						MainInsuredBaseSegments++;
						// The face amount is LocalSegmentAmount, which for the solve base is
						// already the band boundary trial amount rather than the policy amount.
						// IssueTotalFaceAmountUL sums these values across base segments.
						string LocalIssueFaceAmountKey = Convert.ToString("IssueFaceAmount_") + LocalSegmentGUID;
						double LocalIssueFaceAmountValue = LocalSegmentAmount;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalIssueFaceAmountKey,LocalIssueFaceAmountValue);
						IssueTotalFaceAmountUL = IssueTotalFaceAmountUL + LocalIssueFaceAmountValue;
						string LocalIssueLayerNPRRateKey = Convert.ToString("IssueLayerNPRRate_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalIssueLayerNPRRateKey,ZeroAmount);
						// ZeroCount is 0, so each layer list is stored empty.
						string LocalIndexedLayersFaceAmountArrayKey = Convert.ToString("IndexedLayersFaceAmountArray_") + LocalSegmentGUID;
						List<double?> LocalIndexedLayersFaceAmountArray = new List<double?>(AsHelper.ToInt(ZeroCount));
						LocalIndexedLayersFaceAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(ZeroCount)));
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalIndexedLayersFaceAmountArrayKey,LocalIndexedLayersFaceAmountArray);
						string LocalIndexedLayersRunningNPRRateArrayKey = Convert.ToString("IndexedLayersRunningNPRRateArray_") + LocalSegmentGUID;
						List<double?> LocalIndexedLayersRunningNPRRateArray = new List<double?>(AsHelper.ToInt(ZeroCount));
						LocalIndexedLayersRunningNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(ZeroCount)));
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalIndexedLayersRunningNPRRateArrayKey,LocalIndexedLayersRunningNPRRateArray);
						string LocalIndexedLayersIssueAgeArrayKey = Convert.ToString("IndexedLayersIssueAgeArray_") + LocalSegmentGUID;
						List<int?> LocalIndexedLayersIssueAgeArray = new List<int?>(AsHelper.ToInt(ZeroCount));
						LocalIndexedLayersIssueAgeArray.AddRange(Enumerable.Repeat<int?>(new int?(ZeroInteger), AsHelper.ToInt(ZeroCount)));
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalIndexedLayersIssueAgeArrayKey,LocalIndexedLayersIssueAgeArray);
						string LocalIndexedLayersDurationArrayKey = Convert.ToString("IndexedLayersDurationArray_") + LocalSegmentGUID;
						List<int?> LocalIndexedLayersDurationArray = new List<int?>(AsHelper.ToInt(ZeroCount));
						LocalIndexedLayersDurationArray.AddRange(Enumerable.Repeat<int?>(new int?(ZeroInteger), AsHelper.ToInt(ZeroCount)));
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalIndexedLayersDurationArrayKey,LocalIndexedLayersDurationArray);
						string LocalExemptLayersFaceAmountArrayKey = Convert.ToString("ExemptLayersFaceAmountArray_") + LocalSegmentGUID;
						List<double?> LocalExemptLayersFaceAmountArray = new List<double?>(AsHelper.ToInt(ZeroCount));
						LocalExemptLayersFaceAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroInteger), AsHelper.ToInt(ZeroCount)));
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalExemptLayersFaceAmountArrayKey,LocalExemptLayersFaceAmountArray);
						string LocalExemptLayersRunningNPRRateArrayKey = Convert.ToString("ExemptLayersRunningNPRRateArray_") + LocalSegmentGUID;
						List<double?> LocalExemptLayersRunningNPRRateArray = new List<double?>(AsHelper.ToInt(ZeroCount));
						LocalExemptLayersRunningNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(ZeroCount)));
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalExemptLayersRunningNPRRateArrayKey,LocalExemptLayersRunningNPRRateArray);
						string LocalExemptLayersIssueAgeArrayKey = Convert.ToString("ExemptLayersIssueAgeArray_") + LocalSegmentGUID;
						List<int?> LocalExemptLayersIssueAgeArray = new List<int?>(AsHelper.ToInt(ZeroCount));
						LocalExemptLayersIssueAgeArray.AddRange(Enumerable.Repeat<int?>(new int?(ZeroInteger), AsHelper.ToInt(ZeroCount)));
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalExemptLayersIssueAgeArrayKey,LocalExemptLayersIssueAgeArray);
						string LocalExemptLayersDurationArrayKey = Convert.ToString("ExemptLayersDurationArray_") + LocalSegmentGUID;
						List<int?> LocalExemptLayersDurationArray = new List<int?>(AsHelper.ToInt(ZeroCount));
						LocalExemptLayersDurationArray.AddRange(Enumerable.Repeat<int?>(new int?(ZeroInteger), AsHelper.ToInt(ZeroCount)));
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalExemptLayersDurationArrayKey,LocalExemptLayersDurationArray);
						string LocalSegmentBlendedCOIRateKey = Convert.ToString("SegmentBlendedCOIRate_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSegmentBlendedCOIRateKey,ZeroAmount);
					}
					// Base and coverage-option membership are exclusive: every matched segment
					// lands in exactly one of the two lists.
					if (LocalProductCodeValue == LifePremierPlus35ProductCode)
					{
						AsHelper.AppendTo(ref LocalBaseSegmentsGUIDArray, (object)LocalSegmentGUID);
					}
					if (LocalProductCodeValue != LifePremierPlus35ProductCode)
					{
						AsHelper.AppendTo(ref LocalCovOptionsSegmentsGUIDArray, (object)LocalSegmentGUID);
					}
					// The main-insured term list takes GenShortName08 segments only when the
					// policy's base lives type equals the value in
					// TobaccoPremiumBasisPreferredNonTobacco.
					if (LocalProductCodeValue == GenShortName08 && LocalBaseLivesType == TobaccoPremiumBasisPreferredNonTobacco)
					{
						AsHelper.AppendTo(ref LocalMainInsuredTermSegmentsGUIDArray, (object)LocalSegmentGUID);
					}
					// Term segments are also coverage-option segments, so one GUID can appear in
					// both lists.
					if (LocalProductCodeValue == GenShortName08 || LocalProductCodeValue == GenShortName80)
					{
						AsHelper.AppendTo(ref LocalTermSegmentsGUIDArray, (object)LocalSegmentGUID);
					}
					// Gender, tobacco basis and issue age come from entries this method does not
					// write. They are the main rate-lookup criteria for every COI, guaranteed cash
					// value and exempt rate request below.
					string LocalEffGenderKey = Convert.ToString("EffGender_") + LocalSegmentGUID;
					string LocalEffGender = Convert.ToString(AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalEffGenderKey));
					string LocalEffTobaccoPremiumBasisKey = Convert.ToString("EffTobaccoPremiumBasis_") + LocalSegmentGUID;
					string LocalEffTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalEffTobaccoPremiumBasisKey));
					string LocalEffIssueAgeKey_01 = Convert.ToString("EffIssueAge_") + LocalSegmentGUID;
					int LocalEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalEffIssueAgeKey_01));
					string LocalEffIssueAge01 = AsHelper.ToText(LocalEffIssueAge);
					string LocalEffPermTableRatingKey_01 = Convert.ToString("EffPermTableRating_") + LocalSegmentGUID;
					// The rating is read back from the entry written earlier in this iteration, so
					// it equals the helper result.
					LocalEffPermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalEffPermTableRatingKey_01));
					// Text form of the table rating times 100, converted with AsHelper.ToInteger;
					// for example, 1.5 becomes "150".
					string LocalEffPermTableRating01 = AsHelper.ToText(AsHelper.ToInteger((LocalEffPermTableRating * 100)));
					string LocalCOIStructureFromMap_01 = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"COIStructureFromMap"));
					// The juvenile flag is set when the effective issue age is below the product's
					// juvenile issue-age limit; for example, limit 18 and age 10 set it, and age
					// 18 does not.
					bool LocalJuvenileCOIFlag = False;
					int LocalJuvenileIssueAgeLimitFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalULProductCalculationRulesMap,"JuvenileIssueAgeLimitFromMap"));
					if (LocalEffIssueAge < LocalJuvenileIssueAgeLimitFromMap)
					{
						LocalJuvenileCOIFlag = True;
					}
					// If the juvenile tobacco code equals the segment's own tobacco basis, it is
					// reset to NotApplicable. Every juvenile-specific lookup below is then skipped
					// and the juvenile arrays reuse the main rates.
					string LocalJuvenileTobaccoForCOIFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"JuvenileTobaccoForCOIFromMap"));
					if (LocalJuvenileTobaccoForCOIFromMap == LocalEffTobaccoPremiumBasis)
					{
						LocalJuvenileTobaccoForCOIFromMap = NotApplicable;
					}
					string LocalCOICalculationTypeFromMap_01 = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"COICalculationTypeFromMap"));
					// First rate path. A single issue rate, an optional secondary rate and an
					// optional juvenile rate are fetched, then projected year by year into COI
					// arrays using payable-from age, duration design, renewal and paid-up age
					// rules.
					if (LocalCOICalculationTypeFromMap_01 == COICalculationTypeARate)
					{
						string LocalSegmentSubTypeFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"SegmentSubTypeFromMap"));
						LocalCOIStructureFromMap_01 = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"COIStructureFromMap"));
						string LocalRateDescriptionPrefixFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"RateDescriptionPrefixFromMap"));
						double LocalRate;
						// Each request is disposed by its using block after GetRate returns. The
						// criteria are gender, tobacco, issue age, band, COI structure, the
						// RenewalSwitch code, the segment subtype and the segment lives type.
						using(RateRequest LocalARateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalRateDescriptionPrefixFromMap,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
						{
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalEffTobaccoPremiumBasis);
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",LocalEffIssueAge);
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("Band",LocalSegmentBandCode);
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure",LocalCOIStructureFromMap_01);
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew",RenewalSwitch);
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType",LocalSegmentSubTypeFromMap);
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType",LocalSegmentLivesTypeValue);
							LocalRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(LocalARateRequest);
						}
						// The secondary rate stays 0 unless the map names a secondary segment
						// subtype. In that case the same request is repeated with that subtype as
						// OwnerWaiverType.
						double LocalSecondaryRate = ZeroAmount;
						string LocalSecondarySegmentSubTypeFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"SecondarySegmentSubTypeFromMap"));
						if (LocalSecondarySegmentSubTypeFromMap != NotApplicable)
						{
							using(RateRequest LocalSecondaryARateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalRateDescriptionPrefixFromMap,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
							{
								LocalSecondaryARateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
								LocalSecondaryARateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalEffTobaccoPremiumBasis);
								LocalSecondaryARateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",LocalEffIssueAge);
								LocalSecondaryARateRequest.RateCriteria.SetCriteriaFromMapping("Band",LocalSegmentBandCode);
								LocalSecondaryARateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure",LocalCOIStructureFromMap_01);
								LocalSecondaryARateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew",RenewalSwitch);
								LocalSecondaryARateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType",LocalSecondarySegmentSubTypeFromMap);
								LocalSecondaryARateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType",LocalSegmentLivesTypeValue);
								LocalSecondaryRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(LocalSecondaryARateRequest);
							}
						}
						// The juvenile rate starts as the main rate. It is replaced only when the
						// juvenile flag is set and a distinct juvenile tobacco code remains.
						double LocalJuvenileRate = LocalRate;
						if (LocalJuvenileCOIFlag == True && LocalJuvenileTobaccoForCOIFromMap != NotApplicable)
						{
							using(RateRequest LocalJuvenileRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalRateDescriptionPrefixFromMap,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
							{
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalJuvenileTobaccoForCOIFromMap);
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",LocalEffIssueAge);
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Band",LocalSegmentBandCode);
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure",LocalCOIStructureFromMap_01);
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew",RenewalSwitch);
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType",LocalSegmentSubTypeFromMap);
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType",LocalSegmentLivesTypeValue);
								LocalJuvenileRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(LocalJuvenileRateRequest);
							}
						}
						// Read again from the map. The value equals the one read for the renewal
						// trigger earlier in this iteration.
						LocalAutomaticRenewalFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"AutomaticRenewalFromMap"));
						int LocalCOIDurationDesignFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"COIDurationDesignFromMap"));
						List<double?> LocalRenewalARateArray = new List<double?>();
						List<double?> LocalRenewalJuvenileARateArray = new List<double?>();
						// When renewal applies, a rate array is fetched for positions 0 to 99 with
						// the InitialSwitch code and no IssueAge criterion. The projection loop
						// indexes it directly by attained age, so position 50 holds the rate used
						// at age 50.
						if (LocalAutomaticRenewalFromMap == Applies)
						{
							int LocalMaxHighRiskAgeOutPutTableYears = AsHelper.ToInt(99);
							LocalRenewalARateArray = new List<double?>(AsHelper.ToInt(LocalMaxHighRiskAgeOutPutTableYears));
							LocalRenewalARateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalMaxHighRiskAgeOutPutTableYears)));
							using(RateRequest LocalARateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalRateDescriptionPrefixFromMap,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
							{
								LocalARateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
								LocalARateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalEffTobaccoPremiumBasis);
								LocalARateRequest.RateCriteria.SetCriteriaFromMapping("Band",LocalSegmentBandCode);
								LocalARateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure",LocalCOIStructureFromMap_01);
								LocalARateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew",InitialSwitch);
								LocalARateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType",LocalSegmentSubTypeFromMap);
								LocalARateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType",LocalSegmentLivesTypeValue);
								LocalRenewalARateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(LocalARateRequest,ZeroInteger,LocalMaxHighRiskAgeOutPutTableYears);
							}
							string LocalRenewalCOIRateArrayKey = Convert.ToString("RenewalCOIRateArray_") + LocalSegmentGUID;
							AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalRenewalCOIRateArrayKey,LocalRenewalARateArray);
							// The juvenile renewal array starts as a deep clone, so replacing or
							// editing one list does not affect the other. It is refetched with the
							// juvenile tobacco code only when that code is distinct.
							LocalRenewalJuvenileARateArray = AsHelper.DeepClone<double?>(LocalRenewalARateArray);
							if (LocalJuvenileCOIFlag == True && LocalJuvenileTobaccoForCOIFromMap != NotApplicable)
							{
								using(RateRequest LocalJuvenileRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalRateDescriptionPrefixFromMap,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
								{
									LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
									LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalJuvenileTobaccoForCOIFromMap);
									LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Band",LocalSegmentBandCode);
									LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure",LocalCOIStructureFromMap_01);
									LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew",InitialSwitch);
									LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType",LocalSegmentSubTypeFromMap);
									LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType",LocalSegmentLivesTypeValue);
									LocalRenewalJuvenileARateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(LocalJuvenileRateRequest,ZeroInteger,LocalMaxHighRiskAgeOutPutTableYears);
								}
							}
							string LocalRenewalJuvenileCOIRateArrayKey = Convert.ToString("RenewalJuvenileCOIRateArray_") + LocalSegmentGUID;
							AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalRenewalJuvenileCOIRateArrayKey,LocalRenewalJuvenileARateArray);
						}
						// The projection length is the illustrated years, or maturity age minus
						// issue age for GenShortName80 and GenShortName08. For example, maturity
						// age 85 and issue age 45 give 40 entries.
						int LocalProjectedRateArrayCount = LocalYearsToIllustrate;
						if (LocalProductCodeValue == GenShortName80 || LocalProductCodeValue == GenShortName08)
						{
							int LocalMaturityAge = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalULProductCalculationRulesMap,"MaturityAgeFromMap"));
							LocalProjectedRateArrayCount = LocalMaturityAge - LocalEffIssueAge;
						}
						LocalCOIRateArray = new List<double?>(AsHelper.ToInt(LocalProjectedRateArrayCount));
						LocalCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalProjectedRateArrayCount)));
						LocalJuvenileCOIRateArray = new List<double?>(AsHelper.ToInt(LocalProjectedRateArrayCount));
						LocalJuvenileCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalProjectedRateArrayCount)));
						List<double?> LocalSecondaryCOIRateArray = new List<double?>(AsHelper.ToInt(LocalProjectedRateArrayCount));
						LocalSecondaryCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalProjectedRateArrayCount)));
						// EffIssueAgeKey is read from the top-level input, not from this segment.
						// It drives the juvenile paid-up cut-off below, alongside the segment's
						// own payable-from, renewal-limit and paid-up ages.
						int LocalBaseIssueAgeKey = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"EffIssueAgeKey"));
						int LocalPayableFromAgeFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"PayableFromAgeFromMap"));
						int LocalRenewalLimitAgeValue = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"COIRenewalLimitAgeFromMap"));
						int LocalMaximumPaidUpAgeFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"MaximumPaidUpAgeFromMap"));
						int LocalSecondaryMaximumPaidUpAgeFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"SecondaryMaximumPaidUpAgeFromMap"));
						int LocalJuvenileMaximumPaidUpAgeFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"JuvenileMaximumPaidUpAgeFromMap"));
						double LocalCOIRate = ZeroAmount;
						double LocalSecondaryCOIRate = ZeroAmount;
						double LocalJuvenileCOIRate = ZeroAmount;
						int LocalProjectedRateArrayCounter = ZeroInteger;
						bool LocalCOIIssueFlag = True;
						// Each pass is one policy year at attained age issue age plus the year.
						// Rates are zero until the payable-from age, then take the issue rates and
						// change only on renewal or cut-off. For example, issue age 40, duration
						// design 10 and renewal limit 70 give the issue rate for ages 40 to 49,
						// renewal rates at ages 50, 60 and 70, and 0 from age 80.
						for (int LocalCount = ZeroInteger; LocalCount < LocalProjectedRateArrayCount; LocalCount++)
						{
							int LocalSegmentCounter = LocalCount;
							LocalProjectedRateArrayCounter++;
							int LocalAge = LocalEffIssueAge + LocalSegmentCounter;
							// The issue rates are switched in only once, at the first year that
							// reaches the payable-from age. Earlier years keep the starting value
							// of 0.
							if (LocalAge >= LocalPayableFromAgeFromMap && LocalCOIIssueFlag == True)
							{
								LocalCOIIssueFlag = False;
								LocalCOIRate = LocalRate;
								LocalSecondaryCOIRate = LocalSecondaryRate;
								LocalJuvenileCOIRate = LocalJuvenileRate;
							}
							// The counter reaches design duration plus 1 at the start of each new
							// period and resets to 1. The rate becomes the renewal array entry at
							// the current age, or 0 once the age exceeds the renewal limit. The
							// secondary rate is not renewed.
							if (LocalAutomaticRenewalFromMap == Applies && LocalProjectedRateArrayCounter > LocalCOIDurationDesignFromMap)
							{
								LocalProjectedRateArrayCounter = OneInteger;
								if (LocalAge <= LocalRenewalLimitAgeValue)
								{
									LocalCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(LocalRenewalARateArray,LocalAge));
									LocalJuvenileCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(LocalRenewalJuvenileARateArray,LocalAge));
								}
								if (LocalAge > LocalRenewalLimitAgeValue)
								{
									LocalCOIRate = ZeroAmount;
									LocalJuvenileCOIRate = ZeroAmount;
								}
							}
							// Without renewal, the counter keeps growing past the design duration,
							// so every year after the first period is set to 0.
							if (LocalAutomaticRenewalFromMap == DoesNotApply && LocalProjectedRateArrayCounter > LocalCOIDurationDesignFromMap)
							{
								LocalCOIRate = ZeroAmount;
								LocalJuvenileCOIRate = ZeroAmount;
							}
							// These checks run every year, so once a paid-up age is reached, all
							// later years stay at 0 even if a renewal would have set a rate.
							if (LocalAge >= LocalMaximumPaidUpAgeFromMap)
							{
								LocalCOIRate = ZeroAmount;
								LocalJuvenileCOIRate = ZeroAmount;
							}
							if (LocalAge >= LocalSecondaryMaximumPaidUpAgeFromMap)
							{
								LocalSecondaryCOIRate = ZeroAmount;
							}
							// This applies only when the top-level issue age is at or below the
							// juvenile limit and the juvenile paid-up age is below 100. The age
							// tested is the top-level issue age plus the year, and all three rates
							// are cut to 0 from that age on.
							if (LocalBaseIssueAgeKey <= LocalJuvenileIssueAgeLimitFromMap && LocalJuvenileMaximumPaidUpAgeFromMap < 100)
							{
								int LocalWorksheetAge = LocalBaseIssueAgeKey + LocalSegmentCounter;
								if (LocalWorksheetAge >= LocalJuvenileMaximumPaidUpAgeFromMap)
								{
									LocalCOIRate = ZeroAmount;
									LocalSecondaryCOIRate = ZeroAmount;
									LocalJuvenileCOIRate = ZeroAmount;
								}
							}
							// Each array has exactly the projection length, so every index written
							// here exists.
							LocalCOIRateArray[LocalSegmentCounter] = new double?(LocalCOIRate);
							LocalSecondaryCOIRateArray[LocalSegmentCounter] = new double?(LocalSecondaryCOIRate);
							LocalJuvenileCOIRateArray[LocalSegmentCounter] = new double?(LocalJuvenileCOIRate);
						}
						// The same arrays are stored under both the working and the Original keys.
						string LocalCOIRateArrayKey = Convert.ToString("COIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalCOIRateArrayKey,LocalCOIRateArray);
						string LocalOriginalCOIRateArrayKey = Convert.ToString("OriginalCOIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalOriginalCOIRateArrayKey,LocalCOIRateArray);
						string LocalSecondaryCOIRateArrayKey = Convert.ToString("SecondaryCOIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalSecondaryCOIRateArrayKey,LocalSecondaryCOIRateArray);
						string LocalJuvenileCOIRateArrayKey = Convert.ToString("JuvenileCOIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalJuvenileCOIRateArrayKey,LocalJuvenileCOIRateArray);
						string LocalOriginalJuvenileCOIRateArrayKey = Convert.ToString("OriginalJuvenileCOIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalOriginalJuvenileCOIRateArrayKey,LocalJuvenileCOIRateArray);
					}
					// Second rate path. The whole year-by-year array comes from the rate cache for
					// durations 1 to the illustrated years, with no issue-rate projection, renewal
					// or paid-up logic applied here.
					if (LocalCOICalculationTypeFromMap_01 == COICalculationTypeARateSegmentCode)
					{
						string LocalRateDescriptionPrefixFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"RateDescriptionPrefixFromMap"));
						int LocalProjectedRateArrayCount = LocalYearsToIllustrate;
						LocalCOIRateArray = new List<double?>(AsHelper.ToInt(LocalProjectedRateArrayCount));
						LocalCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalProjectedRateArrayCount)));
						using(RateRequest LocalARateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalRateDescriptionPrefixFromMap,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
						{
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalEffTobaccoPremiumBasis);
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("Band",LocalSegmentBandCode);
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType",LocalSegmentLivesTypeValue);
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure",LocalCOIStructureFromMap_01);
							// Here IssueAge is passed as text, while the juvenile request below
							// passes the integer age.
							LocalARateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",LocalEffIssueAge01);
							LocalCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(LocalARateRequest,OneInteger,LocalProjectedRateArrayCount);
						}
						string LocalCOIRateArrayKey = Convert.ToString("COIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalCOIRateArrayKey,LocalCOIRateArray);
						string LocalOriginalCOIRateArrayKey = Convert.ToString("OriginalCOIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalOriginalCOIRateArrayKey,LocalCOIRateArray);
						// The juvenile array starts as a deep clone of the main array. It is
						// refetched with the juvenile tobacco code only when the flag is set and
						// the code is distinct.
						LocalJuvenileCOIRateArray = AsHelper.DeepClone<double?>(LocalCOIRateArray);
						if (LocalJuvenileCOIFlag == True && LocalJuvenileTobaccoForCOIFromMap != NotApplicable)
						{
							using(RateRequest LocalJuvenileRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalRateDescriptionPrefixFromMap,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
							{
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalJuvenileTobaccoForCOIFromMap);
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Band",LocalSegmentBandCode);
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType",LocalSegmentLivesTypeValue);
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure",LocalCOIStructureFromMap_01);
								LocalJuvenileRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",LocalEffIssueAge);
								LocalJuvenileCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(LocalJuvenileRateRequest,OneInteger,LocalProjectedRateArrayCount);
							}
						}
						string LocalJuvenileCOIRateArrayKey = Convert.ToString("JuvenileCOIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalJuvenileCOIRateArrayKey,LocalJuvenileCOIRateArray);
						string LocalOriginalJuvenileCOIRateArrayKey = Convert.ToString("OriginalJuvenileCOIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalOriginalJuvenileCOIRateArrayKey,LocalJuvenileCOIRateArray);
					}
					// The base default COI is element 0 of the current COI array, or of the
					// juvenile array for juvenile segments. A base segment whose calculation type
					// matches neither path uses the arrays left from the previous segment.
					if (LocalProductCodeValue == LifePremierPlus35ProductCode)
					{
						SecondaryInsuredBaseSegments++;
						double LocalBaseDefaultCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(LocalCOIRateArray,ZeroInteger));
						if (LocalJuvenileCOIFlag == True)
						{
							LocalBaseDefaultCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(LocalJuvenileCOIRateArray,ZeroInteger));
						}
						// The first base segment becomes primary and the second becomes secondary,
						// each rounded to two places by AsHelper.Round; for example, 1.23456
						// becomes 1.23. A third or later base segment changes neither.
						if (SecondaryInsuredBaseSegments == OneInteger)
						{
							LocalPrimaryBaseDefaultCOI = AsHelper.ToDouble(AsHelper.Round(LocalBaseDefaultCOI, 2));
							LocalPrimaryBaseDefaultCOICoverageID = LocalSegmentGUID;
						}
						if (SecondaryInsuredBaseSegments == TwoInteger)
						{
							LocalSecondaryBaseDefaultCOI = AsHelper.ToDouble(AsHelper.Round(LocalBaseDefaultCOI, 2));
							LocalSecondaryBaseDefaultCOICoverageID = LocalSegmentGUID;
						}
					}
					// Written on every iteration, including coverage-option segments. After the
					// loop, the top-level keys hold the primary and secondary values, or 0 and
					// NotApplicable if none exist.
					AsHelper.CollectionSetValue(IllustrationInputDataCollection,"PrimaryBaseDefaultCOIKey",LocalPrimaryBaseDefaultCOI);
					AsHelper.CollectionSetValue(IllustrationInputDataCollection,"PrimaryBaseCoverageIDKey",LocalPrimaryBaseDefaultCOICoverageID);
					AsHelper.CollectionSetValue(IllustrationInputDataCollection,"SecondaryBaseDefaultCOIKey",LocalSecondaryBaseDefaultCOI);
					AsHelper.CollectionSetValue(IllustrationInputDataCollection,"SecondaryBaseCoverageIDKey",LocalSecondaryBaseDefaultCOICoverageID);
					// The guaranteed cash value array defaults to one zero per illustrated year.
					string LocalCalculateGCSVFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"CalculateGCSVFromMap"));
					List<double?> LocalGuaranteedCSVRateArray = new List<double?>(AsHelper.ToInt(LocalYearsToIllustrate));
					LocalGuaranteedCSVRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalYearsToIllustrate)));
					// Rates are fetched for durations 1 to the illustrated years only when the map
					// asks for guaranteed cash values and the policy's base lives type differs
					// from the value in SegmentStatusCodeActive. The request uses a fixed rate
					// description and no tobacco or band criterion.
					if (LocalCalculateGCSVFromMap == Applies && LocalBaseLivesType != SegmentStatusCodeActive)
					{
						string LocalGCSVRateDescription = Convert.ToString("SLF_SUL_GCSV");
						int LocalGCSVStartDuration = OneInteger;
						int LocalGCSVEndDuration = LocalYearsToIllustrate;
						using(RateRequest LocalGCSVRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalGCSVRateDescription,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
						{
							LocalGCSVRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure",LocalCOIStructureFromMap_01);
							LocalGCSVRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType",LocalBaseLivesType);
							LocalGCSVRateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
							LocalGCSVRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",LocalEffIssueAge01);
							LocalGuaranteedCSVRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(LocalGCSVRateRequest,LocalGCSVStartDuration,LocalGCSVEndDuration);
						}
					}
					string LocalGuaranteedCSVRateArrayKey = Convert.ToString("GuaranteedCSVRateArray_") + LocalSegmentGUID;
					AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalGuaranteedCSVRateArrayKey,LocalGuaranteedCSVRateArray);
					// Base segments also get level COI arrays. These stay all zeros unless the
					// product applies surrender charges.
					if (LocalProductCodeValue == LifePremierPlus35ProductCode)
					{
						List<double?> LocalLevelCOIRateArray = new List<double?>(AsHelper.ToInt(LocalYearsToIllustrate));
						LocalLevelCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalYearsToIllustrate)));
						List<double?> LocalJuvenileLevelCOIRateArray = new List<double?>(AsHelper.ToInt(LocalYearsToIllustrate));
						LocalJuvenileLevelCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalYearsToIllustrate)));
						string LocalApplySurrenderChargesFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULProductCalculationRulesMap,"ApplySurrenderChargesFromMap"));
						LocalCOIStructureFromMap_01 = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"COIStructureFromMap"));
						// If the segment's own COI structure is already LVL, the level arrays are
						// deep clones of the COI arrays just stored.
						if (LocalApplySurrenderChargesFromMap == Applies && LocalCOIStructureFromMap_01 == "LVL")
						{
							LocalLevelCOIRateArray = AsHelper.DeepClone<double?>(LocalCOIRateArray);
							LocalJuvenileLevelCOIRateArray = AsHelper.DeepClone<double?>(LocalJuvenileCOIRateArray);
						}
						// Otherwise, a single level rate is fetched with the COI structure forced
						// to LVL and the RenewalSwitch code, then spread across the years up to
						// paid-up age or the first maturity or paid-up trigger.
						if (LocalApplySurrenderChargesFromMap == Applies && LocalCOIStructureFromMap_01 != "LVL")
						{
							string LocalBaseRateDescriptionPrefixFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"RateDescriptionPrefixFromMap"));
							double LocalLevelCOIRate = ZeroAmount;
							string LocalLevelCOIStructure = Convert.ToString("LVL");
							string LocalLevelRateDescription = "";
							// For the two fixed base descriptions, the level rate uses a fixed
							// level description, and the juvenile level rate is simply set equal
							// to it, with no juvenile lookup.
							if (LocalBaseRateDescriptionPrefixFromMap == "SLF_SULP_BASE_YRT" || LocalBaseRateDescriptionPrefixFromMap == "SLF_SULP_BASE")
							{
								string LocalSegmentSubTypeFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"SegmentSubTypeFromMap"));
								LocalLevelRateDescription = Convert.ToString("SLF_SULP_BASE_LVL");
								using(RateRequest LocalLevelRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalLevelRateDescription,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
								{
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalEffTobaccoPremiumBasis);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",LocalEffIssueAge);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("Band",LocalSegmentBandCode);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure",LocalLevelCOIStructure);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew",RenewalSwitch);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType",LocalSegmentSubTypeFromMap);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType",LocalSegmentLivesTypeValue);
									LocalLevelCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(LocalLevelRateRequest);
								}
								LocalJuvenileLevelCOIRate = LocalLevelCOIRate;
							}
							// For any other description, the level description is the generic
							// short name plus "_LVL". A juvenile level rate is fetched only when
							// the flag is set and the juvenile tobacco code is distinct.
							if (LocalBaseRateDescriptionPrefixFromMap != "SLF_SULP_BASE_YRT" && LocalBaseRateDescriptionPrefixFromMap != "SLF_SULP_BASE")
							{
								string LocalSegmentSubTypeFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"SegmentSubTypeFromMap"));
								LocalLevelRateDescription = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"GenericShortNameFromMap"));
								LocalLevelRateDescription += "_LVL";
								using(RateRequest LocalLevelRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalLevelRateDescription,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
								{
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalEffTobaccoPremiumBasis);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",LocalEffIssueAge);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("Band",LocalSegmentBandCode);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure",LocalLevelCOIStructure);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew",RenewalSwitch);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType",LocalSegmentSubTypeFromMap);
									LocalLevelRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType",LocalSegmentLivesTypeValue);
									LocalLevelCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(LocalLevelRateRequest);
								}
								LocalJuvenileLevelCOIRate = LocalLevelCOIRate;
								if (LocalJuvenileCOIFlag == True && LocalJuvenileTobaccoForCOIFromMap != NotApplicable)
								{
									using(RateRequest LocalJuvenileLevelRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalLevelRateDescription,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
									{
										LocalJuvenileLevelRateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
										LocalJuvenileLevelRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalJuvenileTobaccoForCOIFromMap);
										LocalJuvenileLevelRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",LocalEffIssueAge);
										LocalJuvenileLevelRateRequest.RateCriteria.SetCriteriaFromMapping("Band",LocalSegmentBandCode);
										LocalJuvenileLevelRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure",LocalLevelCOIStructure);
										LocalJuvenileLevelRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew",RenewalSwitch);
										LocalJuvenileLevelRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType",LocalSegmentSubTypeFromMap);
										LocalJuvenileLevelRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType",LocalSegmentLivesTypeValue);
										LocalJuvenileLevelCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(LocalJuvenileLevelRateRequest);
									}
								}
							}
							// These locals get fresh zeroed lists. The lists already stored under
							// COIRateArray_ and JuvenileCOIRateArray_ are not affected by the
							// reassignment.
							LocalCOIRateArray = new List<double?>(AsHelper.ToInt(LocalYearsToIllustrate));
							LocalCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalYearsToIllustrate)));
							LocalJuvenileCOIRateArray = new List<double?>(AsHelper.ToInt(LocalYearsToIllustrate));
							LocalJuvenileCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalYearsToIllustrate)));
							double LocalLevelRate = LocalLevelCOIRate;
							double LocalJuvenileLevelRate = LocalJuvenileLevelCOIRate;
							int LocalLevelMaximumPaidUpAgeFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"MaximumPaidUpAgeFromMap"));
							// Once the attained age reaches the paid-up age, both rates become 0
							// and stay 0 for every later year of the loop.
							for (int LocalLevelCount = ZeroInteger; LocalLevelCount < LocalYearsToIllustrate; LocalLevelCount++)
							{
								int LocalLevelAge = LocalEffIssueAge + LocalLevelCount;
								if (LocalLevelAge >= LocalLevelMaximumPaidUpAgeFromMap)
								{
									LocalLevelRate = ZeroAmount;
									LocalJuvenileLevelRate = ZeroAmount;
								}
								// Trigger arrays are monthly, so year k reads month 12 times k;
								// for example, year 5 reads index 60. The trigger arrays must be
								// long enough for index 12 times (years minus 1).
								int LocalLevelMonth = 12 * LocalLevelCount;
								int LocalLevelMaturityTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalSegmentMaturityTriggerArray,LocalLevelMonth));
								int LocalLevelPaidUpTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(LocalSegmentPaidUpTriggerArray,LocalLevelMonth));
								// When the year's start month is flagged for maturity or paid-up,
								// the loop exits. That year and every later entry stay at their
								// initial 0.
								if (LocalLevelMaturityTrigger == OneInteger || LocalLevelPaidUpTrigger == OneInteger)
								{
									LocalLevelRate = ZeroAmount;
									LocalJuvenileLevelRate = ZeroAmount;
									break;
								}
								LocalLevelCOIRateArray[LocalLevelCount] = new double?(LocalLevelRate);
								LocalJuvenileLevelCOIRateArray[LocalLevelCount] = new double?(LocalJuvenileLevelRate);
							}
						}
						// Both level arrays are stored for every base segment, including the
						// all-zero case when surrender charges do not apply.
						string LocalLevelCOIRateArrayKey = Convert.ToString("LevelCOIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalLevelCOIRateArrayKey,LocalLevelCOIRateArray);
						string LocalJuvenileLevelCOIRateArrayKey = Convert.ToString("JuvenileLevelCOIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalJuvenileLevelCOIRateArrayKey,LocalJuvenileLevelCOIRateArray);
					}
					// Base segments also get exempt COI rates by attained age, plus a juvenile
					// variant.
					if (LocalProductCodeValue == LifePremierPlus35ProductCode)
					{
						string LocalETPRateDescriptionPrefixFromMap = Convert.ToString(AsHelper.ItemAtIndex(LocalULSegmentCalculationRulesMap,"RateDescriptionPrefixFromMap"));
						string LocalETPRateDescription = "";
						int LocalETPStartAge = ZeroInteger;
						int LocalETPEndAge = ZeroInteger;
						List<double?> LocalExemptCOIRateArray = new List<double?>();
						// The three base descriptions use one exempt rate description, and every
						// other description uses a second one. Both request the same age span with
						// gender, tobacco and lives type criteria.
						if (LocalETPRateDescriptionPrefixFromMap == "SLF_SULP_BASE_YRT" || LocalETPRateDescriptionPrefixFromMap == "SLF_SULP_BASE" || LocalETPRateDescriptionPrefixFromMap == "SLF_SULP_BASE_LVL")
						{
							LocalETPRateDescription = Convert.ToString("SLF_SULP_ETP_COI");
							// The span covers ages 100 minus the illustrated years through 99. For
							// example, 40 illustrated years request ages 60 to 99, which is 40
							// entries regardless of issue age.
							LocalETPStartAge = 100 - LocalYearsToIllustrate;
							LocalETPEndAge = 99;
							LocalExemptCOIRateArray = new List<double?>(AsHelper.ToInt(LocalYearsToIllustrate));
							LocalExemptCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalYearsToIllustrate)));
							using(RateRequest LocalETPRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalETPRateDescription,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
							{
								LocalETPRateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
								LocalETPRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalEffTobaccoPremiumBasis);
								LocalETPRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType",LocalSegmentLivesTypeValue);
								LocalExemptCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(LocalETPRateRequest,LocalETPStartAge,LocalETPEndAge);
							}
						}
						if (LocalETPRateDescriptionPrefixFromMap != "SLF_SULP_BASE_YRT" && LocalETPRateDescriptionPrefixFromMap != "SLF_SULP_BASE" && LocalETPRateDescriptionPrefixFromMap != "SLF_SULP_BASE_LVL")
						{
							LocalETPRateDescription = Convert.ToString("SLF_UL_ETP_COI");
							LocalETPStartAge = 100 - LocalYearsToIllustrate;
							LocalETPEndAge = 99;
							LocalExemptCOIRateArray = new List<double?>(AsHelper.ToInt(LocalYearsToIllustrate));
							LocalExemptCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroAmount), AsHelper.ToInt(LocalYearsToIllustrate)));
							using(RateRequest LocalETPRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalETPRateDescription,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
							{
								LocalETPRateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
								LocalETPRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalEffTobaccoPremiumBasis);
								LocalETPRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType",LocalSegmentLivesTypeValue);
								LocalExemptCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(LocalETPRateRequest,LocalETPStartAge,LocalETPEndAge);
							}
						}
						string LocalExemptCOIRateArrayKey = Convert.ToString("ExemptCOIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalExemptCOIRateArrayKey,LocalExemptCOIRateArray);
						// The juvenile exempt array starts as a deep clone and is refetched with
						// the juvenile tobacco code only when the flag is set and the code is
						// distinct.
						List<double?> LocalJuvenileExemptCOIRateArray = AsHelper.DeepClone<double?>(LocalExemptCOIRateArray);
						if (LocalJuvenileCOIFlag == True && LocalJuvenileTobaccoForCOIFromMap != NotApplicable)
						{
							using(RateRequest LocalJuvenileETPRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LocalETPRateDescription,LocalIllustrationEffectiveDate.Value,LocalIllustrationEffectiveDate.Value))
							{
								LocalJuvenileETPRateRequest.RateCriteria.SetCriteriaFromMapping("Gender",LocalEffGender);
								LocalJuvenileETPRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",LocalJuvenileTobaccoForCOIFromMap);
								LocalJuvenileETPRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType",LocalSegmentLivesTypeValue);
								LocalJuvenileExemptCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(LocalJuvenileETPRateRequest,LocalETPStartAge,LocalETPEndAge);
							}
						}
						string LocalJuvenileExemptCOIRateArrayKey = Convert.ToString("JuvenileExemptCOIRateArray_") + LocalSegmentGUID;
						AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalJuvenileExemptCOIRateArrayKey,LocalJuvenileExemptCOIRateArray);
					}
				}
			}
			// After the loop, every base segment is checked. LP10, LP15 and LP20 COI structures
			// set the limited-pay flag, and any other structure sets the non-limited flag, so both
			// flags true means a mix.
			bool LocalLimitedPayFlag = False;
			bool LocalNonLimPayFlag = False;
			int LocalBaseSegmentsCount = LocalBaseSegmentsGUIDArray.Count;
			for (int LocalBaseCount = ZeroInteger; LocalBaseCount < LocalBaseSegmentsCount; LocalBaseCount++)
			{
				string LocalBaseSegmentGUIDValue = Convert.ToString(AsHelper.ItemAtIndex(LocalBaseSegmentsGUIDArray,LocalBaseCount));
				string LocalBaseRulesMapKey = Convert.ToString("ULSegmentCalculationRulesMap_") + LocalBaseSegmentGUIDValue;
				Dictionary<string,Object> LocalBaseRulesMap = (Dictionary<string,Object>)AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalBaseRulesMapKey);
				string LocalBaseCOIStructure = Convert.ToString(AsHelper.ItemAtIndex(LocalBaseRulesMap,"COIStructureFromMap"));
				// This is exact, case-sensitive text matching against the three structure codes.
				if (LocalBaseCOIStructure == "LP10" || LocalBaseCOIStructure == "LP15" || LocalBaseCOIStructure == "LP20")
				{
					LocalLimitedPayFlag = True;
				}
				if (LocalBaseCOIStructure != "LP10" && LocalBaseCOIStructure != "LP15" && LocalBaseCOIStructure != "LP20")
				{
					LocalNonLimPayFlag = True;
				}
			}
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"LimitedPayFlagKey",LocalLimitedPayFlag);
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"NonLimPayFlagKey",LocalNonLimPayFlag);
			// When the base segments are not mixed, the juvenile tobacco codes and attained-age
			// limit come from the first base segment's rules. The same limit is stored under the
			// COI, ETP and NPR keys.
			if (LocalLimitedPayFlag == False || LocalNonLimPayFlag == False)
			{
				string LocalFirstBaseSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(LocalBaseSegmentsGUIDArray,ZeroInteger));
				string LocalFirstBaseRulesMapKey = Convert.ToString("ULSegmentCalculationRulesMap_") + LocalFirstBaseSegmentGUID;
				Dictionary<string,Object> LocalFirstBaseRulesMap = (Dictionary<string,Object>)AsHelper.ItemAtIndex(LocalSegmentsDataCollection,LocalFirstBaseRulesMapKey);
				string LocalBaseJuvenileTobaccoForCOI = Convert.ToString(AsHelper.ItemAtIndex(LocalFirstBaseRulesMap,"JuvenileTobaccoForCOIFromMap"));
				string LocalBaseJuvenileTobaccoForETP = Convert.ToString(AsHelper.ItemAtIndex(LocalFirstBaseRulesMap,"JuvenileTobaccoForETPFromMap"));
				string LocalBaseJuvenileTobaccoForNPR = Convert.ToString(AsHelper.ItemAtIndex(LocalFirstBaseRulesMap,"JuvenileTobaccoForNPRFromMap"));
				string LocalBaseJuvenileAttainedAgeLimit = Convert.ToString(AsHelper.ItemAtIndex(LocalFirstBaseRulesMap,"JuvenileAttainedAgeLimitFromMap"));
				AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseJuvenileTobaccoForCOIKey",LocalBaseJuvenileTobaccoForCOI);
				AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseJuvenileTobaccoForETPKey",LocalBaseJuvenileTobaccoForETP);
				AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseJuvenileTobaccoForNPRKey",LocalBaseJuvenileTobaccoForNPR);
				AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseJuvenileAttainedAgeLimitForCOIKey",LocalBaseJuvenileAttainedAgeLimit);
				AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseJuvenileAttainedAgeLimitForETPKey",LocalBaseJuvenileAttainedAgeLimit);
				AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseJuvenileAttainedAgeLimitForNPRKey",LocalBaseJuvenileAttainedAgeLimit);
			}
			// When limited-pay and other base segments are mixed, the six juvenile settings come
			// from the product-level Mixed entries instead. Each has its own attained-age limit.
			if (LocalLimitedPayFlag == True && LocalNonLimPayFlag == True)
			{
				string LocalMixedJuvenileTobaccoForCOI = Convert.ToString(AsHelper.ItemAtIndex(LocalULProductCalculationRulesMap,"MixedJuvenileTobaccoForCOIFromMap"));
				string LocalMixedJuvenileTobaccoForETP = Convert.ToString(AsHelper.ItemAtIndex(LocalULProductCalculationRulesMap,"MixedJuvenileTobaccoForETPFromMap"));
				string LocalMixedJuvenileTobaccoForNPR = Convert.ToString(AsHelper.ItemAtIndex(LocalULProductCalculationRulesMap,"MixedJuvenileTobaccoForNPRFromMap"));
				string LocalMixedJuvenileAttainedAgeLimitForCOI = Convert.ToString(AsHelper.ItemAtIndex(LocalULProductCalculationRulesMap,"MixedJuvenileAttainedAgeLimitForCOIFromMap"));
				string LocalMixedJuvenileAttainedAgeLimitForETP = Convert.ToString(AsHelper.ItemAtIndex(LocalULProductCalculationRulesMap,"MixedJuvenileAttainedAgeLimitForETPFromMap"));
				string LocalMixedJuvenileAttainedAgeLimitForNPR = Convert.ToString(AsHelper.ItemAtIndex(LocalULProductCalculationRulesMap,"MixedJuvenileAttainedAgeLimitForNPRFromMap"));
				AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseJuvenileTobaccoForCOIKey",LocalMixedJuvenileTobaccoForCOI);
				AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseJuvenileTobaccoForETPKey",LocalMixedJuvenileTobaccoForETP);
				AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseJuvenileTobaccoForNPRKey",LocalMixedJuvenileTobaccoForNPR);
				AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseJuvenileAttainedAgeLimitForCOIKey",LocalMixedJuvenileAttainedAgeLimitForCOI);
				AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseJuvenileAttainedAgeLimitForETPKey",LocalMixedJuvenileAttainedAgeLimitForETP);
				AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseJuvenileAttainedAgeLimitForNPRKey",LocalMixedJuvenileAttainedAgeLimitForNPR);
			}
			// The issue, current and uncapped face amount keys all start at the total base face
			// amount summed in the loop.
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"IssueTotalFaceAmountULKey",IssueTotalFaceAmountUL);
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"FaceAmountULKey",IssueTotalFaceAmountUL);
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"UncappedFaceAmountULKey",IssueTotalFaceAmountUL);
			// The four GUID lists are stored in the order their segments appeared on the policy.
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"CovOptionsSegmentsGUIDArrayKey",LocalCovOptionsSegmentsGUIDArray);
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"TermSegmentsGUIDArrayKey",LocalTermSegmentsGUIDArray);
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BaseSegmentsGUIDArrayKey",LocalBaseSegmentsGUIDArray);
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"MainInsuredTermSegmentsGUIDArrayKey",LocalMainInsuredTermSegmentsGUIDArray);

			// An empty collection is stored for base-layer ETP rates.
			Dictionary<string,Object> LocalBaseLayersETPRatesCollection = new Dictionary<string,Object>();
			string LocalBaseLayersETPRatesCollectionKey = Convert.ToString("BaseLayersETPRatesCollectionKey");
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,LocalBaseLayersETPRatesCollectionKey,LocalBaseLayersETPRatesCollection);
			// Fixed list of 15 full-year COI result key names: base, GIB, BVPB and OWB entries,
			// then primary and secondary term, additional term, ADB, TDW and CTB entries.
			List<string> LocalFullYearCOIArrayKeyArray = new List<string>(AsHelper.ToInt(0));
			LocalFullYearCOIArrayKeyArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearPrimaryBaseCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearSecondaryBaseCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearGIBCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearBVPBCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearOWBCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearPrimaryTermCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearPrimaryAdditionalTermCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearPrimaryADBCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearPrimaryTDWCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearPrimaryCTBCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearSecondaryTermCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearSecondaryAdditionalTermCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearSecondaryADBCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearSecondaryTDWCOIArrayKey");
			AsHelper.AppendTo(ref LocalFullYearCOIArrayKeyArray,(object)"FullYearSecondaryCTBCOIArrayKey");
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"FullYearCOIArrayKeyArrayKey",LocalFullYearCOIArrayKeyArray);
			// Fixed list of 15 total COI key names in the same order as the full-year list, so
			// position n in one matches position n in the other.
			List<string> LocalTotalCOIArrayKeyArray = new List<string>(AsHelper.ToInt(0));
			LocalTotalCOIArrayKeyArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalPrimaryBaseCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalSecondaryBaseCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalGIBCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalBVPBCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalOWBCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalPrimaryTermCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalPrimaryAdditionalTermCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalPrimaryADBCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalPrimaryTDWCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalPrimaryCTBCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalSecondaryTermCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalSecondaryAdditionalTermCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalSecondaryADBCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalSecondaryTDWCOIArrayKey");
			AsHelper.AppendTo(ref LocalTotalCOIArrayKeyArray,(object)"TotalSecondaryCTBCOIArrayKey");
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"TotalCOIArrayKeyArrayKey",LocalTotalCOIArrayKeyArray);
			// Fixed list of 6 benefit key names, in the order base, primary term, primary
			// additional term, secondary term, secondary additional term.
			List<string> LocalBenefitArrayKeyArray = new List<string>(AsHelper.ToInt(0));
			LocalBenefitArrayKeyArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
			AsHelper.AppendTo(ref LocalBenefitArrayKeyArray,(object)"PrimaryBaseBenefitArrayKey");
			AsHelper.AppendTo(ref LocalBenefitArrayKeyArray,(object)"SecondaryBaseBenefitArrayKey");
			AsHelper.AppendTo(ref LocalBenefitArrayKeyArray,(object)"PrimaryTermBenefitArrayKey");
			AsHelper.AppendTo(ref LocalBenefitArrayKeyArray,(object)"PrimaryAdditionalTermBenefitArrayKey");
			AsHelper.AppendTo(ref LocalBenefitArrayKeyArray,(object)"SecondaryTermBenefitArrayKey");
			AsHelper.AppendTo(ref LocalBenefitArrayKeyArray,(object)"SecondaryAdditionalTermBenefitArrayKey");
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"BenefitArrayKeyArrayKey",LocalBenefitArrayKeyArray);
			// Fixed list of 6 flat-extra key names. The order differs from the benefit list: both
			// term entries come before both additional-term entries.
			List<string> LocalFlatExtraArrayKeyArray = new List<string>(AsHelper.ToInt(0));
			LocalFlatExtraArrayKeyArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
			AsHelper.AppendTo(ref LocalFlatExtraArrayKeyArray,(object)"PrimaryBaseFlatExtraArrayKey");
			AsHelper.AppendTo(ref LocalFlatExtraArrayKeyArray,(object)"SecondaryBaseFlatExtraArrayKey");
			AsHelper.AppendTo(ref LocalFlatExtraArrayKeyArray,(object)"PrimaryTermFlatExtraArrayKey");
			AsHelper.AppendTo(ref LocalFlatExtraArrayKeyArray,(object)"SecondaryTermFlatExtraArrayKey");
			AsHelper.AppendTo(ref LocalFlatExtraArrayKeyArray,(object)"PrimaryAdditionalTermFlatExtraArrayKey");
			AsHelper.AppendTo(ref LocalFlatExtraArrayKeyArray,(object)"SecondaryAdditionalTermFlatExtraArrayKey");
			AsHelper.CollectionSetValue(LocalSegmentsDataCollection,"FlatExtraArrayKeyArrayKey",LocalFlatExtraArrayKeyArray);
			// The filled segments collection is stored back into the input, and the same input
			// dictionary is returned.
			AsHelper.CollectionSetValue(IllustrationInputDataCollection,"SegmentsDataCollectionKey",LocalSegmentsDataCollection);
			return IllustrationInputDataCollection;
		}
	}
}
