/*
 * Rebuilds the per-segment working data of an illustration in one shared string-keyed collection,
 * whose keys are a field name plus a segment, role or client GUID. A first pass over the policy's
 * segments writes each segment's amount. For the solve target segment on a qualifying iteration,
 * it swaps in the trial amount and recomputes the COI, juvenile and level rate arrays from the
 * rate cache. The first pass also copies stored originals back into the working arrays and rules
 * map, recalculates the band, clears per-segment COI and layer values, and sums the amounts of
 * "04" and "08" segments per client. The second pass needs those client totals complete before it
 * caps "34" and "75" segments against them. Totals and adjustment flags are written last, and the
 * same collection is returned.
 */
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers;
using Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Dcl;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	/// <summary>
	/// Static holder of a single entry point; its only state is the shared helper field.
	/// </summary>
	public static class Function_ULIllustrationResetSegmentsData
	{
		
	
	/// <summary>
	/// Resolved once from the Ninject kernel when the class is first used, then shared by every
	/// call; all conversions, keyed collection reads and writes, deep clones and by-name property
	/// reads go through it.
	/// </summary>
	private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	
	
        /// <summary>
        /// Changes SegmentsDataCollection in place and returns that same instance, while
        /// SolveForDataCollection is only read. The collection must already hold, per segment, the
        /// original amount, product code, rules maps, original rate arrays, role lists and trigger
        /// arrays. This method reads them by key and casts them directly to the expected list or
        /// dictionary types, so a value of another type makes the cast throw.
        /// </summary>
        public static Dictionary<string, object> Execute (IllustrationContext illusCtx, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> SolveForDataCollection)
        {
			// Code constants compared against collection values below; they are declared empty
			// here and get their real values right after the declarations.
			string PolicyGUIDKey = string.Empty;
			int MinIterCheckCostKey = 0;
			double CONSTInitializedValue = 0;
			int CONSTInitializedInteger = 0;
			bool CONSTInitializedBoolChecked = false;
			bool CONSTInitializedBoolUnchecked = false;
			string CONSTGMDB_FA = string.Empty;
			int CONSTinteger1 = 0;
			string CONSTStringNA = string.Empty;
			string CONST_GMBev5 = string.Empty;
			string CONST_GMBev4 = string.Empty;
			string CONST_NFEev4 = string.Empty;
			string CONST_NFE8 = string.Empty;
			string CONSTROP = string.Empty;
			string CONSTROC = string.Empty;
			string CONSTNonSmoker = string.Empty;
			string CONSTSmoker = string.Empty;
			string CONSTMASTERResidence = string.Empty;
			string CONSTCompany = string.Empty;

// Both passes skip any segment whose own PolicyGUID property differs from this policy-level value.
PolicyGUIDKey = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
// Holds 1; it is passed to GetRateArray and also sizes the trigger-array placeholders, which are
// replaced before they are read.
MinIterCheckCostKey = AsHelper.ToInt(1);
CONSTInitializedValue = AsHelper.ToDouble(((double)0));
CONSTInitializedInteger = AsHelper.ToInt(((int)0));
CONSTInitializedBoolChecked = AsHelper.ToBool(((bool)true));
CONSTInitializedBoolUnchecked = AsHelper.ToBool(((bool)false));
CONSTGMDB_FA = (string)("01");
CONSTinteger1 = AsHelper.ToInt(((int)1));
CONSTStringNA = (string)("NA");
CONST_GMBev5 = (string)("34");
CONST_GMBev4 = (string)("75");
CONST_NFEev4 = (string)("04");
CONST_NFE8 = (string)("08");
CONSTROP = (string)("02");
CONSTROC = (string)("01");
CONSTNonSmoker = (string)("01");
CONSTSmoker = (string)("02");
CONSTMASTERResidence = (string)("700");
CONSTCompany = (string)("701");
// Turned true in the second pass when any "34" or "75" segment amount is lowered by its client
// cap; both flags start false and are written out at the end.
bool ADBSegmentAmountAdjusted = false;
bool GIBSegmentAmountAdjusted = false;
// Running sum of the issue face amounts of "04" segments as reset in the first pass; it stays 0
// when the policy has none.
double ReCalculatedTotalIssueFaceAmount = AsHelper.ToDouble(((double)0));
// SolveForTargetTriggerKey must equal this value, 1, for the trial-amount path to run.
int SolveForDurationIteration = AsHelper.ToInt(((int)1));
// Local per-client accumulator keyed "ClientCovAmount_" plus the client GUID; it is filled in the
// first pass, read in the second, and never returned.
System.Collections.Generic.Dictionary<string,object> ULIllustrationResetSegments = (System.Collections.Generic.Dictionary<string,object>) (new System.Collections.Generic.Dictionary<string, object>());
string SegmentBandCode_SegmentGUIDKey = string.Empty;
string ULSegmentCalculationRulesMap_SegmentGUIDKey = string.Empty;
// For the trial segment this first holds the working rules map. For every segment it is later
// replaced by the map stored under the "Original" key, which the band step then reads.
System.Collections.Generic.Dictionary<string,object> ULSegmentCalculationRulesMap = null;
string OriginalCOIRateArray_SegmentGUIDKey = string.Empty;
string OriginalJuvenileCOIRateArray_SegmentGUIDKey = string.Empty;
System.Collections.Generic.List<double?> COIRateArray = new System.Collections.Generic.List<double?>();
System.Collections.Generic.List<double?> JuvenileCOIRateArray = new System.Collections.Generic.List<double?>();
// Set by exactly one of the two level-rate lookups in the non-level branch, before the level loop
// reads them.
double LevelStandardCost = 0;
double LevelJuvenileStandardCost = 0;
List<FendeVan.Engine.Library.Dcl.SegmentDcl> Segments = null;
Segments = illusCtx.Policy.Segments;
// First pass; it must finish before the second pass because the second pass caps amounts with
// client totals that are only complete once every "04" and "08" segment has been seen.
for (int Segments_Index = (0); Segments_Index < Segments.Count; Segments_Index++)
		{
		FendeVan.Engine.Library.Dcl.SegmentDcl Segments_Item = Segments[Segments_Index];
if(Convert.ToString(AsHelper.GetProperty(Segments_Item, "PolicyGUID")) == PolicyGUIDKey)
{
// Every per-segment key in this iteration is a field-name prefix joined to this GUID.
string SegmentGUIDKey = Convert.ToString(AsHelper.GetProperty(Segments_Item, "SegmentGUID"));
string SegmentShortName = Convert.ToString(AsHelper.GetProperty(Segments_Item, "SegmentShortName"));
string SegmentShortName_SegmentGUIDKey = "SegmentShortName_" + SegmentGUIDKey;
// SegmentShortName and SegmentStatusCode are copied from the segment object into the collection
// under per-segment keys.
AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentShortName_SegmentGUIDKey, SegmentShortName);
string SegmentStatusCode = Convert.ToString(AsHelper.GetProperty(Segments_Item, "SegmentStatusCode"));
string SegmentStatusCode_SegmentGUIDKey = "SegmentStatusCode_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentStatusCode_SegmentGUIDKey, SegmentStatusCode);
string OriginalSegmentAmount_SegmentGUIDKey = "OriginalSegmentAmount_" + SegmentGUIDKey;
// The stored original amount is the default, and only the trial path replaces it, so a segment
// that is not the solve target always has its original amount written back under SegmentAmount.
double OriginalSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, OriginalSegmentAmount_SegmentGUIDKey));
string SegmentAmount_SegmentGUIDKey = "SegmentAmount_" + SegmentGUIDKey;
double SegmentAmount = OriginalSegmentAmount;
// The trial path needs three things: the trigger equals 1, the target solve type is "700" or
// "701", and this segment is the target base segment.
int SolveForDurationIterationTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveForTargetTriggerKey"));
if(SolveForDurationIterationTrigger == SolveForDurationIteration)
{
string TargetSolveTypeKey = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
if(TargetSolveTypeKey == CONSTMASTERResidence || TargetSolveTypeKey == CONSTCompany)
{
string TargetBaseSegmentGUIDKey = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveBaseSegmentGUIDKey"));
if(TargetBaseSegmentGUIDKey == SegmentGUIDKey)
{
// The solver's trial amount replaces the original amount; it is what gets stored, added to client
// totals, banded and used as the issue face amount below.
SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));
bool StatutoryDefinitionExcessAmountStartPointFound_BandCodeFoundKey = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey"));
int StatutoryDefinitionExcessAmountStartPointFound_IterationIndexKey = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "IterationIndexKey"));
// Rate arrays are rebuilt only when BandCodeFoundKey is false and IterationIndexKey is above 0;
// otherwise only the amount changes, and the stored original rate arrays stay as they were.
if(StatutoryDefinitionExcessAmountStartPointFound_BandCodeFoundKey == CONSTInitializedBoolUnchecked && StatutoryDefinitionExcessAmountStartPointFound_IterationIndexKey > CONSTInitializedInteger)
{
// The solver's band code is the Band criterion of every rate lookup in this block. It is written
// under SegmentBandCode here, but the band step after the trial path overwrites that key with its
// own result.
string BandCode = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveBandCodeKey"));
SegmentBandCode_SegmentGUIDKey = "SegmentBandCode_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentBandCode_SegmentGUIDKey, BandCode);
ULSegmentCalculationRulesMap_SegmentGUIDKey = "ULSegmentCalculationRulesMap_" + SegmentGUIDKey;
// Reads the working rules map, before the reset further down puts the original map back under this
// key.
ULSegmentCalculationRulesMap = (System.Collections.Generic.Dictionary<string,object>) (AsHelper.ItemAtIndex(SegmentsDataCollection, ULSegmentCalculationRulesMap_SegmentGUIDKey));
string COICalculationType = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "COICalculationTypeFromMap"));
// Each rate request below reads RateDate.Value, so a date that converts to null throws
// InvalidOperationException there.
DateTime? RateDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(SolveForDataCollection, "IllustrationEffectiveDateKey"));
string EffGender_SegmentGUIDKey = "EffGender_" + SegmentGUIDKey;
string Gender = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, EffGender_SegmentGUIDKey));
string EffTobaccoPremiumBasis_SegmentGUIDKey = "EffTobaccoPremiumBasis_" + SegmentGUIDKey;
string Tobacco = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, EffTobaccoPremiumBasis_SegmentGUIDKey));
string EffIssueAge_SegmentGUIDKey = "EffIssueAge_" + SegmentGUIDKey;
string IssueAgeString = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAge_SegmentGUIDKey));
// The integer IssueAge is used for age arithmetic, while every rate criterion is given the
// unconverted IssueAgeString.
int IssueAge = AsHelper.ToInteger(IssueAgeString);
string SegmentLivesType_SegmentGUIDKey = "SegmentLivesType_" + SegmentGUIDKey;
string PolicyType = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentLivesType_SegmentGUIDKey));
int ProjectionLength = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "YearsToIllustrateKey"));
string COIStructure = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "COIStructureFromMap"));
// The code of CONSTROC builds the COI arrays from one rate spread over the durations, and the code
// of CONSTROP reads a whole rate array from the cache. Any other value leaves the stored original
// arrays untouched.
if(COICalculationType == CONSTROC)
{
string RateDescription = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "RateDescriptionPrefixFromMap"));
double OriginalStandardCost = 0;
// One rate is read with six criteria; the request is disposed when the using block ends.
using(var CreateRequest_Result_rt_1 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescription, RateDate.Value, RateDate.Value)) {
			CreateRequest_Result_rt_1.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
CreateRequest_Result_rt_1.RateCriteria.SetCriteriaFromMapping("Tobacco", Tobacco);
CreateRequest_Result_rt_1.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAgeString);
CreateRequest_Result_rt_1.RateCriteria.SetCriteriaFromMapping("Band", BandCode);
CreateRequest_Result_rt_1.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructure);
CreateRequest_Result_rt_1.RateCriteria.SetCriteriaFromMapping("PolicyType", PolicyType);
			OriginalStandardCost = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(CreateRequest_Result_rt_1);
	}
// The juvenile rate equals the standard rate unless the second lookup below replaces it.
double OriginalJuvenileStandardCost = OriginalStandardCost;
// Under age 18 with a tobacco code other than CONSTNonSmoker, a second rate is read with a
// substituted tobacco criterion: CONSTNonSmoker normally, but CONSTSmoker when COIStructure is
// LP10, LP15 or LP20.
if(IssueAge < AsHelper.ToInt((int)18) && Tobacco != CONSTNonSmoker)
{
string JuvenileSmokerStatus = CONSTNonSmoker;
if(COIStructure == "LP10" || COIStructure == "LP15" || COIStructure == "LP20")
{
JuvenileSmokerStatus = CONSTSmoker;
}
using(var CreateRequest_Result_rt_2 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescription, RateDate.Value, RateDate.Value)) {
			CreateRequest_Result_rt_2.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
CreateRequest_Result_rt_2.RateCriteria.SetCriteriaFromMapping("Tobacco", JuvenileSmokerStatus);
CreateRequest_Result_rt_2.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAgeString);
CreateRequest_Result_rt_2.RateCriteria.SetCriteriaFromMapping("Band", BandCode);
CreateRequest_Result_rt_2.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructure);
CreateRequest_Result_rt_2.RateCriteria.SetCriteriaFromMapping("PolicyType", PolicyType);
			OriginalJuvenileStandardCost = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(CreateRequest_Result_rt_2);
	}
}
		// These four map values bound the rate loop: the number of durations that may carry a
		// rate, the age at which rates start, and the ordinary and juvenile ages at which they
		// stop.
		int COIDurationDesignFrom = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "COIDurationDesignFromMap"));
		int ProjectionLength_1 = ProjectionLength;
		// Both arrays are zero-filled to ProjectionLength entries so the loop can assign by index;
		// 0 gives empty arrays, and a negative value makes the List constructor throw.
		COIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(ProjectionLength_1));
		for(int COIRateArray_Index = 0; COIRateArray_Index < ProjectionLength_1; COIRateArray_Index++) {
				COIRateArray.Add(AsHelper.ToDouble(CONSTInitializedValue));
}
		JuvenileCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(ProjectionLength_1));
		for(int JuvenileCOIRateArray_Index = 0; JuvenileCOIRateArray_Index < ProjectionLength_1; JuvenileCOIRateArray_Index++) {
				JuvenileCOIRateArray.Add(AsHelper.ToDouble(CONSTInitializedValue));
}
		// The running rates start at 0 and stay 0 until the attained age first reaches
		// PayableFromAge.
		double COIRate = CONSTInitializedValue;
		double JuvenileCOIRate = CONSTInitializedValue;
		int PayableFromAge = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "PayableFromAgeFromMap"));
		int MaximumPaidUpAge = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "MaximumPaidUpAgeFromMap"));
		int RateAge = IssueAge;
		int JuvenileMaximumPaidUpAge = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "JuvenileMaximumPaidUpAgeFromMap"));
		int DurationCounter = CONSTInitializedInteger;
		// Makes the switch to the looked-up rates happen only once; after that the rates can only
		// drop to 0, and a zeroed rate is never restored in a later duration.
		bool ApplyJuvenileSmokerStatus = CONSTInitializedBoolChecked;
		// Example with IssueAge 40, PayableFromAge 40, COIDurationDesignFrom 10, MaximumPaidUpAge
		// 100 and ProjectionLength 20: index 0 picks up the standard cost, indexes 0 to 9 (counter
		// 1 to 10) keep it, and from index 10 (counter 11) every entry is 0.
		for(int DurationIndex = 0; DurationIndex < ProjectionLength_1; DurationIndex++) {
				int Index = DurationIndex;
		DurationCounter = DurationCounter + 1;
		int AttainedAge = Index + IssueAge;
		if(AttainedAge >= PayableFromAge && ApplyJuvenileSmokerStatus)
		{
			ApplyJuvenileSmokerStatus = CONSTInitializedBoolUnchecked;
		COIRate = OriginalStandardCost;
		JuvenileCOIRate = OriginalJuvenileStandardCost;
	}
		// DurationCounter is 1-based and counts from index 0, whether or not a rate has started
		// yet.
		if(DurationCounter > COIDurationDesignFrom)
		{
		COIRate = CONSTInitializedValue;
		JuvenileCOIRate = CONSTInitializedValue;
	}
		// From the first duration whose attained age is at or above MaximumPaidUpAge, both rates
		// are 0.
		if(!(AttainedAge < MaximumPaidUpAge))
		{
		COIRate = CONSTInitializedValue;
		JuvenileCOIRate = CONSTInitializedValue;
	}
		// Applies only to issue ages under 18 and a JuvenileMaximumPaidUpAge below 100. RateAge
		// plus Index is the attained age, so IssueAge 10 with JuvenileMaximumPaidUpAge 65 zeroes
		// the rates from index 55.
		if(RateAge < AsHelper.ToInt((int)18) && RateAge + Index >= JuvenileMaximumPaidUpAge && JuvenileMaximumPaidUpAge < AsHelper.ToInt((int)100))
		{
		COIRate = CONSTInitializedValue;
		JuvenileCOIRate = CONSTInitializedValue;
	}
		COIRateArray[Index] = COIRate;
		JuvenileCOIRateArray[Index] = JuvenileCOIRate;
}
// The rebuilt arrays are stored as the originals; the reset step after the trial path then
// deep-clones them into the working arrays.
OriginalCOIRateArray_SegmentGUIDKey = "OriginalCOIRateArray_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, OriginalCOIRateArray_SegmentGUIDKey, COIRateArray);
OriginalJuvenileCOIRateArray_SegmentGUIDKey = "OriginalJuvenileCOIRateArray_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, OriginalJuvenileCOIRateArray_SegmentGUIDKey, JuvenileCOIRateArray);
}
if(COICalculationType == CONSTROP)
{
// No payable-from, duration or paid-up limits are applied in this branch; the array the cache
// returns is stored as is.
string RateDescription = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "RateDescriptionPrefixFromMap"));
int RateCalculationLength = ProjectionLength;
// Zero-filled placeholder that the cache result replaces.
COIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(RateCalculationLength));
for(int COIRateArray_Index = 0; COIRateArray_Index < RateCalculationLength; COIRateArray_Index++) {
				COIRateArray.Add(AsHelper.ToDouble(CONSTInitializedValue));
}
using(var LoadRateArray_Result_rt_3 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescription, RateDate.Value, RateDate.Value)) {
			LoadRateArray_Result_rt_3.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
LoadRateArray_Result_rt_3.RateCriteria.SetCriteriaFromMapping("Tobacco", Tobacco);
LoadRateArray_Result_rt_3.RateCriteria.SetCriteriaFromMapping("Band", BandCode);
LoadRateArray_Result_rt_3.RateCriteria.SetCriteriaFromMapping("PolicyType", PolicyType);
LoadRateArray_Result_rt_3.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructure);
LoadRateArray_Result_rt_3.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAgeString);
			// Passes 1 and ProjectionLength to GetRateArray; the returned list replaces the
			// zero-filled one.
			COIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(LoadRateArray_Result_rt_3, MinIterCheckCostKey, RateCalculationLength);
}
OriginalCOIRateArray_SegmentGUIDKey = "OriginalCOIRateArray_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, OriginalCOIRateArray_SegmentGUIDKey, COIRateArray);
// The juvenile array starts as a deep clone, so a later change to either list leaves the other
// intact. A second cache read replaces it when issue age is under 18 and the tobacco code is not
// CONSTNonSmoker.
JuvenileCOIRateArray = (System.Collections.Generic.List<double?>)(AsHelper.DeepClone(COIRateArray));
if(IssueAge < AsHelper.ToInt((int)18) && Tobacco != CONSTNonSmoker)
{
using(var LoadRateArray_Result_rt_4 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescription, RateDate.Value, RateDate.Value)) {
			LoadRateArray_Result_rt_4.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
// Unlike the single-rate branch, the substituted tobacco criterion here is always CONSTNonSmoker,
// with no LP10, LP15 or LP20 exception.
LoadRateArray_Result_rt_4.RateCriteria.SetCriteriaFromMapping("Tobacco", CONSTNonSmoker);
LoadRateArray_Result_rt_4.RateCriteria.SetCriteriaFromMapping("Band", BandCode);
LoadRateArray_Result_rt_4.RateCriteria.SetCriteriaFromMapping("PolicyType", PolicyType);
LoadRateArray_Result_rt_4.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructure);
LoadRateArray_Result_rt_4.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAgeString);
			JuvenileCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(LoadRateArray_Result_rt_4, MinIterCheckCostKey, RateCalculationLength);
}
}
OriginalJuvenileCOIRateArray_SegmentGUIDKey = "OriginalJuvenileCOIRateArray_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, OriginalJuvenileCOIRateArray_SegmentGUIDKey, JuvenileCOIRateArray);
}
// Level arrays start zero-filled and stay that way unless ApplySurrenderChargesFrom equals the
// CONSTGMDB_FA code.
System.Collections.Generic.List<double?> LevelCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(ProjectionLength));
for(int LevelCOIRateArray_Index = 0; LevelCOIRateArray_Index < ProjectionLength; LevelCOIRateArray_Index++) {
				LevelCOIRateArray.Add(AsHelper.ToDouble(CONSTInitializedValue));
}
System.Collections.Generic.List<double?> JuvenileLevelCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(ProjectionLength));
for(int JuvenileLevelCOIRateArray_Index = 0; JuvenileLevelCOIRateArray_Index < ProjectionLength; JuvenileLevelCOIRateArray_Index++) {
				JuvenileLevelCOIRateArray.Add(AsHelper.ToDouble(CONSTInitializedValue));
}
// The product rules map comes from the solve collection, not from the segment data.
System.Collections.Generic.Dictionary<string,object> ULProductCalculationRulesMapKey = (System.Collections.Generic.Dictionary<string,object>) (AsHelper.ItemAtIndex(SolveForDataCollection, "ULProductCalculationRulesMapKey"));
string ApplySurrenderChargesFrom = Convert.ToString(AsHelper.ItemAtIndex(ULProductCalculationRulesMapKey, "ApplySurrenderChargesFromMap"));
string COIStructureFrom = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "COIStructureFromMap"));
// With a "LVL" COI structure, the level arrays are deep clones of the COI and juvenile arrays, and
// no level lookup or level loop runs.
if(ApplySurrenderChargesFrom == CONSTGMDB_FA && COIStructureFrom == "LVL")
{
LevelCOIRateArray = (System.Collections.Generic.List<double?>)(AsHelper.DeepClone(COIRateArray));
JuvenileLevelCOIRateArray = (System.Collections.Generic.List<double?>)(AsHelper.DeepClone(JuvenileCOIRateArray));
}
// For any other structure, one level rate and one juvenile level rate are looked up, and the loop
// below spreads them over the durations.
if(ApplySurrenderChargesFrom == CONSTGMDB_FA && COIStructureFrom != "LVL")
{
string RateDescription = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "RateDescriptionPrefixFromMap"));
// These two descriptions use the fixed table "SLF_SULP_BASE_LVL". Every other description builds
// its table name from GenericShortNameFromMap, so exactly one of the two lookups runs.
if(RateDescription == "SLF_SULP_BASE_YRT" || RateDescription == "SLF_SULP_BASE")
{
string COIStructureFrom_Level = Convert.ToString("LVL");
string RateDescription_Level = Convert.ToString("SLF_SULP_BASE_LVL");
using(var LoadRateArray_Result_rt_5 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescription_Level, RateDate.Value, RateDate.Value)) {
			LoadRateArray_Result_rt_5.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
LoadRateArray_Result_rt_5.RateCriteria.SetCriteriaFromMapping("Tobacco", Tobacco);
LoadRateArray_Result_rt_5.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAgeString);
LoadRateArray_Result_rt_5.RateCriteria.SetCriteriaFromMapping("Band", BandCode);
LoadRateArray_Result_rt_5.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructureFrom_Level);
LoadRateArray_Result_rt_5.RateCriteria.SetCriteriaFromMapping("PolicyType", PolicyType);
			LevelStandardCost = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(LoadRateArray_Result_rt_5);
	}
LevelJuvenileStandardCost = LevelStandardCost;
// Under age 18 with a tobacco code other than CONSTNonSmoker, the juvenile level rate is read with
// CONSTNonSmoker as the tobacco criterion; otherwise it equals the level rate.
if(IssueAge < AsHelper.ToInt((int)18) && Tobacco != CONSTNonSmoker)
{
using(var CreateRequest_Result_rt_8 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescription_Level, RateDate.Value, RateDate.Value)) {
			CreateRequest_Result_rt_8.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
CreateRequest_Result_rt_8.RateCriteria.SetCriteriaFromMapping("Tobacco", CONSTNonSmoker);
CreateRequest_Result_rt_8.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAgeString);
CreateRequest_Result_rt_8.RateCriteria.SetCriteriaFromMapping("Band", BandCode);
CreateRequest_Result_rt_8.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructureFrom_Level);
CreateRequest_Result_rt_8.RateCriteria.SetCriteriaFromMapping("PolicyType", PolicyType);
			LevelJuvenileStandardCost = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(CreateRequest_Result_rt_8);
	}
}
}
if(RateDescription != "SLF_SULP_BASE_YRT" && RateDescription != "SLF_SULP_BASE")
{
string COIStructureFrom_Level = Convert.ToString("LVL");
string RateDescription_Level = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "GenericShortNameFromMap"));
// Example: a generic short name "ABC" gives the description "ABC_LVL".
RateDescription_Level = RateDescription_Level + "_LVL";
using(var CreateRequest_Result_rt_6 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescription_Level, RateDate.Value, RateDate.Value)) {
			CreateRequest_Result_rt_6.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
CreateRequest_Result_rt_6.RateCriteria.SetCriteriaFromMapping("Tobacco", Tobacco);
CreateRequest_Result_rt_6.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAgeString);
CreateRequest_Result_rt_6.RateCriteria.SetCriteriaFromMapping("Band", BandCode);
CreateRequest_Result_rt_6.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructureFrom_Level);
CreateRequest_Result_rt_6.RateCriteria.SetCriteriaFromMapping("PolicyType", PolicyType);
			LevelStandardCost = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(CreateRequest_Result_rt_6);
	}
LevelJuvenileStandardCost = LevelStandardCost;
if(IssueAge < AsHelper.ToInt((int)18) && Tobacco != CONSTNonSmoker)
{
using(var CreateRequest_Result_rt_7 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescription_Level, RateDate.Value, RateDate.Value)) {
			CreateRequest_Result_rt_7.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
CreateRequest_Result_rt_7.RateCriteria.SetCriteriaFromMapping("Tobacco", CONSTNonSmoker);
CreateRequest_Result_rt_7.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAgeString);
CreateRequest_Result_rt_7.RateCriteria.SetCriteriaFromMapping("Band", BandCode);
CreateRequest_Result_rt_7.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructureFrom_Level);
CreateRequest_Result_rt_7.RateCriteria.SetCriteriaFromMapping("PolicyType", PolicyType);
			LevelJuvenileStandardCost = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(CreateRequest_Result_rt_7);
	}
}
}
// Unlike the single-rate loop, the level rate applies from index 0, with no PayableFromAge or
// duration-count limit.
double COIRate = LevelStandardCost;
double JuvenileCOIRate = LevelJuvenileStandardCost;
int MaximumPaidUpAge = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "MaximumPaidUpAgeFromMap"));
string SegmentMaturityTriggerArray_SegmentGUIDKey = "SegmentMaturityTriggerArray_" + SegmentGUIDKey;
// Zero-filled placeholders that the trigger arrays stored for this segment replace.
System.Collections.Generic.List<int?> SegmentMaturityTriggerArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(MinIterCheckCostKey - 1));
for(int SegmentMaturityTriggerArray_Index = 0; SegmentMaturityTriggerArray_Index < MinIterCheckCostKey - 1; SegmentMaturityTriggerArray_Index++) {
				SegmentMaturityTriggerArray.Add(AsHelper.ToInt(0));
}
SegmentMaturityTriggerArray = (System.Collections.Generic.List<int?>)(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentMaturityTriggerArray_SegmentGUIDKey));
string SegmentPaidUpTriggerArray_SegmentGUIDKey = "SegmentPaidUpTriggerArray_" + SegmentGUIDKey;
System.Collections.Generic.List<int?> SegmentPaidUpTriggerArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(MinIterCheckCostKey - 1));
for(int SegmentPaidUpTriggerArray_Index = 0; SegmentPaidUpTriggerArray_Index < MinIterCheckCostKey - 1; SegmentPaidUpTriggerArray_Index++) {
				SegmentPaidUpTriggerArray.Add(AsHelper.ToInt(0));
}
SegmentPaidUpTriggerArray = (System.Collections.Generic.List<int?>)(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentPaidUpTriggerArray_SegmentGUIDKey));
// Each index gets the level rate until the attained age reaches MaximumPaidUpAge; from then on
// both rates are 0.
for(int DurationIndex = 0; DurationIndex < ProjectionLength; DurationIndex++) {
				int Index = DurationIndex;
		int AttainedAge = Index + IssueAge;
		if(!(AttainedAge < MaximumPaidUpAge))
		{
		COIRate = CONSTInitializedValue;
		JuvenileCOIRate = CONSTInitializedValue;
	}
		// The trigger arrays are read at month positions, twelve per year, so year index 3 reads
		// entry 36.
		int MonthTriggerIndex = AsHelper.ToInt(12) * Index;
		int MaturityTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentMaturityTriggerArray, MonthTriggerIndex));
		int PaidUpTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentPaidUpTriggerArray, MonthTriggerIndex));
		// A maturity or paid-up trigger of 1 ends the loop before this year is written, so this
		// year and every later entry keep their initial 0.
		if(MaturityTrigger == CONSTinteger1|| PaidUpTrigger == CONSTinteger1)
		{
		COIRate = CONSTInitializedValue;
		JuvenileCOIRate = CONSTInitializedValue;
		if(MaturityTrigger == CONSTinteger1 || PaidUpTrigger == CONSTinteger1)
		{
		break;
	}
	}
		LevelCOIRateArray[Index] = COIRate;
		JuvenileLevelCOIRateArray[Index] = JuvenileCOIRate;
}
}
// Stored whether or not any branch filled them, so a rebuilt trial segment always gets new level
// arrays in the collection.
string LevelCOIRateArray_SegmentGUIDKey = "LevelCOIRateArray_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, LevelCOIRateArray_SegmentGUIDKey, LevelCOIRateArray);
string JuvenileLevelCOIRateArray_SegmentGUIDKey = "JuvenileLevelCOIRateArray_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, JuvenileLevelCOIRateArray_SegmentGUIDKey, JuvenileLevelCOIRateArray);
}
}
}
}
// Written for every matching segment: the trial amount for the solve target on a qualifying
// iteration, otherwise the original amount.
AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentAmount_SegmentGUIDKey, SegmentAmount);
string SegmentProductCode_SegmentGUIDKey = "SegmentProductCode_" + SegmentGUIDKey;
string SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCode_SegmentGUIDKey));
// For "04" and "08" segments, the amount is added to the running total of each client holding a
// role on the segment. Example: a client with roles on two such segments of 100000 and 150000 ends
// with 250000.
if(SegmentProductCode == CONST_NFEev4 || SegmentProductCode == CONST_NFE8)
{
string SegmentRolesGUIDArray_SegmentGUIDKey = "SegmentRolesGUIDArray_" + SegmentGUIDKey;
List<string> SegmentRolesGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
for(int SegmentRolesGUIDArray_Index = 0; SegmentRolesGUIDArray_Index < 0; SegmentRolesGUIDArray_Index++) {
				SegmentRolesGUIDArray.Add(Convert.ToString(""));
}
SegmentRolesGUIDArray = (List<string>)(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentRolesGUIDArray_SegmentGUIDKey));
string SegmentRolesDataCollection_SegmentGUIDKey = "SegmentRolesDataCollection_" + SegmentGUIDKey;
System.Collections.Generic.Dictionary<string,object> SegmentRolesDataCollection = (System.Collections.Generic.Dictionary<string,object>) (AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentRolesDataCollection_SegmentGUIDKey));
int SegmentRolesGUIDArray_Loop_UpperBound = SegmentRolesGUIDArray.Count;
for(int SegmentRolesGUIDArray_Index = 0; SegmentRolesGUIDArray_Index < SegmentRolesGUIDArray_Loop_UpperBound; SegmentRolesGUIDArray_Index++) {
				int SegmentRolesGUIDArray_Counter = SegmentRolesGUIDArray_Index;
string SegmentRoleGUIDKey = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, SegmentRolesGUIDArray_Counter));
string RoleClientGUID_SegmentRoleGUIDKey = "RoleClientGUID_" + SegmentRoleGUIDKey;
string ClientGUIDKey = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesDataCollection, RoleClientGUID_SegmentRoleGUIDKey));
string ClientCovAmount_ClientGUIDKey = "ClientCovAmount_" + ClientGUIDKey;
double ClienCoveragetAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULIllustrationResetSegments, ClientCovAmount_ClientGUIDKey));
ClienCoveragetAmount = ClienCoveragetAmount + SegmentAmount;
AsHelper.CollectionSetValue(ULIllustrationResetSegments, ClientCovAmount_ClientGUIDKey, ClienCoveragetAmount);
}
}
// The rules map saved under the "Original" key becomes the working map again, and the band step
// below reads this restored map.
ULSegmentCalculationRulesMap_SegmentGUIDKey = (string)(Convert.ToString("OriginalULSegmentCalculationRulesMap_" + SegmentGUIDKey));
ULSegmentCalculationRulesMap = (System.Collections.Generic.Dictionary<string,object>) (AsHelper.ItemAtIndex(SegmentsDataCollection, ULSegmentCalculationRulesMap_SegmentGUIDKey));
ULSegmentCalculationRulesMap_SegmentGUIDKey = (string)(Convert.ToString("ULSegmentCalculationRulesMap_" + SegmentGUIDKey));
AsHelper.CollectionSetValue(SegmentsDataCollection, ULSegmentCalculationRulesMap_SegmentGUIDKey, ULSegmentCalculationRulesMap);
// The working COI and juvenile arrays become deep clones of the stored originals, so later edits
// to the working arrays cannot reach the originals. For a rebuilt trial segment, these originals
// are the arrays just computed.
OriginalCOIRateArray_SegmentGUIDKey = "OriginalCOIRateArray_" + SegmentGUIDKey;
System.Collections.Generic.List<double?> OriginalCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
for(int OriginalCOIRateArray_Index = 0; OriginalCOIRateArray_Index < 0; OriginalCOIRateArray_Index++) {
				OriginalCOIRateArray.Add(AsHelper.ToDouble(0));
}
OriginalCOIRateArray = (System.Collections.Generic.List<double?>)(AsHelper.ItemAtIndex(SegmentsDataCollection, OriginalCOIRateArray_SegmentGUIDKey));
COIRateArray = (System.Collections.Generic.List<double?>)(AsHelper.DeepClone(OriginalCOIRateArray));
string COIRateArray_SegmentGUIDKey = "COIRateArray_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, COIRateArray_SegmentGUIDKey, COIRateArray);
OriginalJuvenileCOIRateArray_SegmentGUIDKey = "OriginalJuvenileCOIRateArray_" + SegmentGUIDKey;
System.Collections.Generic.List<double?> OriginalJuvenileCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
for(int OriginalJuvenileCOIRateArray_Index = 0; OriginalJuvenileCOIRateArray_Index < 0; OriginalJuvenileCOIRateArray_Index++) {
				OriginalJuvenileCOIRateArray.Add(AsHelper.ToDouble(0));
}
OriginalJuvenileCOIRateArray = (System.Collections.Generic.List<double?>)(AsHelper.ItemAtIndex(SegmentsDataCollection, OriginalJuvenileCOIRateArray_SegmentGUIDKey));
JuvenileCOIRateArray = (System.Collections.Generic.List<double?>)(AsHelper.DeepClone(OriginalJuvenileCOIRateArray));
string JuvenileCOIRateArray_SegmentGUIDKey = "JuvenileCOIRateArray_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, JuvenileCOIRateArray_SegmentGUIDKey, JuvenileCOIRateArray);
SegmentProductCode_SegmentGUIDKey = "SegmentProductCode_" + SegmentGUIDKey;
SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCode_SegmentGUIDKey));
// Only "04" segments also reset their IssueNPRRateArray from the stored original.
if(SegmentProductCode == CONST_NFEev4)
{
string OriginalIssueNPRRateArray_SegmentGUIDKey = "OriginalIssueNPRRateArray_" + SegmentGUIDKey;
System.Collections.Generic.List<double?> OriginalIssueNPRRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
for(int OriginalIssueNPRRateArray_Index = 0; OriginalIssueNPRRateArray_Index < 0; OriginalIssueNPRRateArray_Index++) {
				OriginalIssueNPRRateArray.Add(AsHelper.ToDouble(0));
}
OriginalIssueNPRRateArray = (System.Collections.Generic.List<double?>)(AsHelper.ItemAtIndex(SegmentsDataCollection, OriginalIssueNPRRateArray_SegmentGUIDKey));
System.Collections.Generic.List<double?> IssueNPRRateArray = (System.Collections.Generic.List<double?>)(AsHelper.DeepClone(OriginalIssueNPRRateArray));
string IssueNPRRateArray_SegmentGUIDKey = "IssueNPRRateArray_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, IssueNPRRateArray_SegmentGUIDKey, IssueNPRRateArray);
}
// The band is "NA" unless BandStructureAppliesFrom is the CONSTGMDB_FA code. In that case
// Function_CalculateBand derives it from the current SegmentAmount, which may be the trial amount.
// Either way this overwrites any band code set on the trial path.
string Band = CONSTStringNA;
string BandStructureAppliesFrom = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "BandStructureAppliesFromMap"));
if(BandStructureAppliesFrom == CONSTGMDB_FA)
{
string SegmentBandsCalculationRulesMap_SegmentGUIDKey = "SegmentBandsCalculationRulesMap_" + SegmentGUIDKey;
System.Collections.Generic.Dictionary<string,object> SegmentBandsCalculationRulesMap = (System.Collections.Generic.Dictionary<string,object>) (AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentBandsCalculationRulesMap_SegmentGUIDKey));
Band = Function_CalculateBand.Execute(illusCtx, SegmentAmount, SegmentBandsCalculationRulesMap);
}
SegmentBandCode_SegmentGUIDKey = "SegmentBandCode_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentBandCode_SegmentGUIDKey, Band);
// SegmentYear is copied from the segment object, and both COI accumulators are reset to 0.
int SegmentYear = AsHelper.ToInt(AsHelper.GetProperty(Segments_Item, "SegmentYear"));
string SegmentYear_SegmentGUIDKey = "SegmentYear_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentYear_SegmentGUIDKey, SegmentYear);
string SegmentCOI_SegmentGUIDKey = "SegmentCOI_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentCOI_SegmentGUIDKey, CONSTInitializedValue);
string FullYearSegmentCOI_SegmentGUIDKey = "FullYearSegmentCOI_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, FullYearSegmentCOI_SegmentGUIDKey, CONSTInitializedValue);
SegmentProductCode_SegmentGUIDKey = "SegmentProductCode_" + SegmentGUIDKey;
SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCode_SegmentGUIDKey));
// "04" segments restart their layer data. The issue face amount becomes the current SegmentAmount
// and is added to the policy total, and the NPR and blended rates are zeroed. Each layer array is
// replaced by a new empty list, because every fill loop has a bound of 0.
if(SegmentProductCode == CONST_NFEev4)
{
string IssueFaceAmount_SegmentGUIDKey = "IssueFaceAmount_" + SegmentGUIDKey;
double IssueFaceAmount = SegmentAmount;
AsHelper.CollectionSetValue(SegmentsDataCollection, IssueFaceAmount_SegmentGUIDKey, IssueFaceAmount);
ReCalculatedTotalIssueFaceAmount = (double)(ReCalculatedTotalIssueFaceAmount + IssueFaceAmount);
string IssueLayerNPRRate_SegmentGUIDKey = "IssueLayerNPRRate_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, IssueLayerNPRRate_SegmentGUIDKey, CONSTInitializedValue);
string IndexedLayersFaceAmountArray_SegmentGUIDKey = "IndexedLayersFaceAmountArray_" + SegmentGUIDKey;
System.Collections.Generic.List<double?> IndexedLayersFaceAmountArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
for(int IndexedLayersFaceAmountArray_Index = 0; IndexedLayersFaceAmountArray_Index < 0; IndexedLayersFaceAmountArray_Index++) {
				IndexedLayersFaceAmountArray.Add(AsHelper.ToDouble(CONSTInitializedValue));
}
AsHelper.CollectionSetValue(SegmentsDataCollection, IndexedLayersFaceAmountArray_SegmentGUIDKey, IndexedLayersFaceAmountArray);
string IndexedLayersRunningNPRRateArray_SegmentGUIDKey = "IndexedLayersRunningNPRRateArray_" + SegmentGUIDKey;
System.Collections.Generic.List<double?> IndexedLayersRunningNPRRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
for(int IndexedLayersRunningNPRRateArray_Index = 0; IndexedLayersRunningNPRRateArray_Index < 0; IndexedLayersRunningNPRRateArray_Index++) {
				IndexedLayersRunningNPRRateArray.Add(AsHelper.ToDouble(CONSTInitializedValue));
}
AsHelper.CollectionSetValue(SegmentsDataCollection, IndexedLayersRunningNPRRateArray_SegmentGUIDKey, IndexedLayersRunningNPRRateArray);
string IndexedLayersIssueAgeArray_SegmentGUIDKey = "IndexedLayersIssueAgeArray_" + SegmentGUIDKey;
System.Collections.Generic.List<int?> IndexedLayersIssueAgeArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(0));
for(int IndexedLayersIssueAgeArray_Index = 0; IndexedLayersIssueAgeArray_Index < 0; IndexedLayersIssueAgeArray_Index++) {
				IndexedLayersIssueAgeArray.Add(AsHelper.ToInt(CONSTInitializedInteger));
}
AsHelper.CollectionSetValue(SegmentsDataCollection, IndexedLayersIssueAgeArray_SegmentGUIDKey, IndexedLayersIssueAgeArray);
string IndexedLayersDurationArray_SegmentGUIDKey = "IndexedLayersDurationArray_" + SegmentGUIDKey;
System.Collections.Generic.List<int?> IndexedLayersDurationArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(0));
for(int IndexedLayersDurationArray_Index = 0; IndexedLayersDurationArray_Index < 0; IndexedLayersDurationArray_Index++) {
				IndexedLayersDurationArray.Add(AsHelper.ToInt(CONSTInitializedInteger));
}
AsHelper.CollectionSetValue(SegmentsDataCollection, IndexedLayersDurationArray_SegmentGUIDKey, IndexedLayersDurationArray);
string ExemptLayersFaceAmountArray_SegmentGUIDKey = "ExemptLayersFaceAmountArray_" + SegmentGUIDKey;
System.Collections.Generic.List<double?> ExemptLayersFaceAmountArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
for(int ExemptLayersFaceAmountArray_Index = 0; ExemptLayersFaceAmountArray_Index < 0; ExemptLayersFaceAmountArray_Index++) {
				ExemptLayersFaceAmountArray.Add(AsHelper.ToDouble(CONSTInitializedInteger));
}
AsHelper.CollectionSetValue(SegmentsDataCollection, ExemptLayersFaceAmountArray_SegmentGUIDKey, ExemptLayersFaceAmountArray);
string ExemptLayersRunningNPRRateArray_SegmentGUIDKey = "ExemptLayersRunningNPRRateArray_" + SegmentGUIDKey;
System.Collections.Generic.List<double?> ExemptLayersRunningNPRRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
for(int ExemptLayersRunningNPRRateArray_Index = 0; ExemptLayersRunningNPRRateArray_Index < 0; ExemptLayersRunningNPRRateArray_Index++) {
				ExemptLayersRunningNPRRateArray.Add(AsHelper.ToDouble(CONSTInitializedValue));
}
AsHelper.CollectionSetValue(SegmentsDataCollection, ExemptLayersRunningNPRRateArray_SegmentGUIDKey, ExemptLayersRunningNPRRateArray);
string ExemptLayersIssueAgeArray_SegmentGUIDKey = "ExemptLayersIssueAgeArray_" + SegmentGUIDKey;
System.Collections.Generic.List<int?> ExemptLayersIssueAgeArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(0));
for(int ExemptLayersIssueAgeArray_Index = 0; ExemptLayersIssueAgeArray_Index < 0; ExemptLayersIssueAgeArray_Index++) {
				ExemptLayersIssueAgeArray.Add(AsHelper.ToInt(CONSTInitializedInteger));
}
AsHelper.CollectionSetValue(SegmentsDataCollection, ExemptLayersIssueAgeArray_SegmentGUIDKey, ExemptLayersIssueAgeArray);
string ExemptLayersDurationArray_SegmentGUIDKey = "ExemptLayersDurationArray_" + SegmentGUIDKey;
System.Collections.Generic.List<int?> ExemptLayersDurationArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(0));
for(int ExemptLayersDurationArray_Index = 0; ExemptLayersDurationArray_Index < 0; ExemptLayersDurationArray_Index++) {
				ExemptLayersDurationArray.Add(AsHelper.ToInt(CONSTInitializedInteger));
}
AsHelper.CollectionSetValue(SegmentsDataCollection, ExemptLayersDurationArray_SegmentGUIDKey, ExemptLayersDurationArray);
string SegmentBlendedCOIRate_SegmentGUIDKey = "SegmentBlendedCOIRate_" + SegmentGUIDKey;
AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentBlendedCOIRate_SegmentGUIDKey, CONSTInitializedValue);
}
}
}
// Both flags are reset to false before the second pass.
ADBSegmentAmountAdjusted = CONSTInitializedBoolUnchecked;
GIBSegmentAmountAdjusted = CONSTInitializedBoolUnchecked;
Segments = illusCtx.Policy.Segments;
// Second pass: only "34" and "75" segments are changed, capped against the client totals the first
// pass completed.
for (int Segments_Index = (0); Segments_Index < Segments.Count; Segments_Index++)
		{
		FendeVan.Engine.Library.Dcl.SegmentDcl Segments_Item = Segments[Segments_Index];
if(Convert.ToString(AsHelper.GetProperty(Segments_Item, "PolicyGUID")) == PolicyGUIDKey)
{
string SegmentGUIDKey = Convert.ToString(AsHelper.GetProperty(Segments_Item, "SegmentGUID"));
string SegmentProductCode_SegmentGUIDKey = "SegmentProductCode_" + SegmentGUIDKey;
string SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCode_SegmentGUIDKey));
if(SegmentProductCode == CONST_GMBev5 || SegmentProductCode == CONST_GMBev4)
{
string SegmentRolesGUIDArray_SegmentGUIDKey = "SegmentRolesGUIDArray_" + SegmentGUIDKey;
List<string> SegmentRolesGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
for(int SegmentRolesGUIDArray_Index = 0; SegmentRolesGUIDArray_Index < 0; SegmentRolesGUIDArray_Index++) {
				SegmentRolesGUIDArray.Add(Convert.ToString(""));
}
SegmentRolesGUIDArray = (List<string>)(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentRolesGUIDArray_SegmentGUIDKey));
string SegmentRolesDataCollection_SegmentGUIDKey = "SegmentRolesDataCollection_" + SegmentGUIDKey;
System.Collections.Generic.Dictionary<string,object> SegmentRolesDataCollection = (System.Collections.Generic.Dictionary<string,object>) (AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentRolesDataCollection_SegmentGUIDKey));
// With several roles, each role's client total caps the amount in turn. The amount is re-read from
// the collection for every role after being written back, so the smallest cap wins.
int SegmentRolesGUIDArray_Loop_UpperBound = SegmentRolesGUIDArray.Count;
for(int SegmentRolesGUIDArray_Index = 0; SegmentRolesGUIDArray_Index < SegmentRolesGUIDArray_Loop_UpperBound; SegmentRolesGUIDArray_Index++) {
				int SegmentRolesGUIDArray_Counter = SegmentRolesGUIDArray_Index;
string SegmentRoleGUIDKey = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, SegmentRolesGUIDArray_Counter));
string RoleClientGUID_SegmentRoleGUIDKey = "RoleClientGUID_" + SegmentRoleGUIDKey;
string ClientGUIDKey = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesDataCollection, RoleClientGUID_SegmentRoleGUIDKey));
string ClientCovAmount_ClientGUIDKey = "ClientCovAmount_" + ClientGUIDKey;
double ClienCoveragetAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULIllustrationResetSegments, ClientCovAmount_ClientGUIDKey));
string SegmentAmount_SegmentGUIDKey = "SegmentAmount_" + SegmentGUIDKey;
double SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentAmount_SegmentGUIDKey));
if(SegmentProductCode == CONST_GMBev5)
{
// A "34" segment is capped at twice the client total; example: an amount of 500000 with a client
// total of 200000 becomes 400000 and sets the ADB flag.
double NetAmountAtRisk = AsHelper.MinOf(SegmentAmount, ClienCoveragetAmount * 2);
if(NetAmountAtRisk != SegmentAmount)
{
ADBSegmentAmountAdjusted = CONSTInitializedBoolChecked;
}
SegmentAmount = NetAmountAtRisk;
}
if(SegmentProductCode == CONST_GMBev4)
{
// A "75" segment is capped at the client total itself; example: an amount of 300000 with a total
// of 250000 becomes 250000 and sets the GIB flag.
double NetAmountAtRisk = AsHelper.MinOf(SegmentAmount, ClienCoveragetAmount);
if(NetAmountAtRisk != SegmentAmount)
{
GIBSegmentAmountAdjusted = CONSTInitializedBoolChecked;
}
SegmentAmount = NetAmountAtRisk;
}
AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentAmount_SegmentGUIDKey, SegmentAmount);
}
}
}
}
// Each flag is true if at least one segment of its product code was lowered.
AsHelper.CollectionSetValue(SegmentsDataCollection, "ADBSegmentAmountAdjustedKey", ADBSegmentAmountAdjusted);
AsHelper.CollectionSetValue(SegmentsDataCollection, "GIBSegmentAmountAdjustedKey", GIBSegmentAmountAdjusted);
// The same total of "04" issue face amounts is stored under three keys, and it is 0 when no such
// segment exists.
AsHelper.CollectionSetValue(SegmentsDataCollection, "IssueTotalFaceAmountULKey", ReCalculatedTotalIssueFaceAmount);
AsHelper.CollectionSetValue(SegmentsDataCollection, "FaceAmountULKey", ReCalculatedTotalIssueFaceAmount);
AsHelper.CollectionSetValue(SegmentsDataCollection, "UncappedFaceAmountULKey", ReCalculatedTotalIssueFaceAmount);

// Returns the instance that was passed in, now holding every write made above.
return SegmentsDataCollection;
        }
	}
}
