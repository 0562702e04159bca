/*
 * Computes a joint ratio, returned as NLP, for one segment from the mortality data of its roles,
 * and writes per-role arrays back into RolesDataCollection as it goes. Each role's mortality rates
 * are optionally scaled by the role's table rating and turned into a survival array by
 * Function_ULIllustrationCalcSurvivalRateArray; that array and its complement are stored under
 * role-keyed names. When there are at least two roles, the first two are combined into a joint
 * column whose formula depends on PlanType. That column drives per-year decrement fractions,
 * discount factors, a running discounted benefit sum and a running discounted premium sum. The
 * result is the benefit total divided by the premium total, with each horizon taken from the
 * segment's issue age or its COIStructure.
 */
using System;
using System.Collections;
using System.Collections.Generic; 
using System.Linq;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{

	using FendeVan.Engine.Library;
	using FendeVan.Engine.Library.Helpers.Interface;
	using FendeVan.Engine.Library.Infrastructure.Ninject;
	using FendeVan.Engine.Library.Interface;

	public static class Function_ULIllustrationCalcJointNLP
	{
		public static double Execute(IllustrationContext illusCtx, 
						List<string> SegmentRolesGUIDArray, 
						Dictionary<string, object> RolesDataCollection, 
						Dictionary<string, object> SegmentsDataCollection, 
						double InterestRate, 
						string SegmentGUID, 
						int MortalityArrayLength, 
						string MortalityTableMultiplierTrigger)
		{
// NLP stays at 0 unless more than one role is present, so a single-role segment only gets its
// per-role arrays written and returns 0.
double NLP = default(double);
int RoleOne = default(int);
double DoubleOne = default(double);
double DoubleZero = default(double);
int ZeroValue = default(int);
string TrueValue = default(string);
string TermTypeLifePay = default(string);
string TermTypeWhole = default(string);
string TermTypeYRT = default(string);
string SegDataCollection = default(string);
Dictionary<string, object> actuarialMap = new Dictionary<string, object>();
string COIStructure = default(string);
string PlanType = default(string);
string currHeaderKey = default(string);
int segIssueAge = default(int);
int RoleCntCounter = default(int);
int RoleInd = default(int);
string RoleId = default(string);
string currKey = default(string);
int RoleIssueAge = default(int);
string currMoraltyRateKey = default(string);
List<double?> roleMortalityRate = new List<double?>();
string RoleRatingKey = default(string);
double RoleTableRating = default(double);
List<double?> RoleSurvivalProb = new List<double?>();
string RoleKeySurvival = default(string);
string SurvivalResult = default(string);
List<double?> RoleMortalityProb = new List<double?>();
string RoleKeyMortality = default(string);
List<double?> RoleMortalityProb1 = new List<double?>();
List<double?> RoleMortalityProb2 = new List<double?>();
List<double?> RoleSurvivalProb1 = new List<double?>();
List<double?> RoleSurvivalProb2 = new List<double?>();
string RoleItem1 = default(string);
string RoleItem2 = default(string);
string RoleKey1 = default(string);
string RoleKey2 = default(string);
string RoleKeySurvivalItem1 = default(string);
string RoleKeySurvivalItem2 = default(string);
List<double?> ClearingMortalityArray1 = new List<double?>();
List<double?> ClearingMortalityArray2 = new List<double?>();
int YearIndex = default(int);
double WorkingValue1 = default(double);
double PriorSurvival = default(double);
double CurrentSurvival = default(double);
List<double?> lsAccrualYearDecimal = new List<double?>();
int LiveIndex = default(int);
List<int?> lsPolicyYear = new List<int?>();
List<double?> lsDiscountFactorMin = new List<double?>();
double dblNLPBenefit = default(double);
int TempValueQ = default(int);
int BenefitIndex = default(int);
double WorkingValue2 = default(double);
double DiscountFactor = default(double);
List<double?> lsNLPBenefit = new List<double?>();
double dblNLPPremium = default(double);
int MaxMortalityArrayLength = default(int);
int PremiumIndex = default(int);
double WorkingValue3 = default(double);
List<double?> lsNLPPremium = new List<double?>();
int BenefitYears = default(int);
double TotalBenefit = default(double);
double TotalPremium = default(double);
int LoopIndex = default(int);
int LoopIndex1 = default(int);
int LoopIndex2 = default(int);
int LoopIndex3 = default(int);
int LoopIndex4 = default(int);
RoleOne = AsHelper.ToInt(1);
DoubleOne = AsHelper.ToDouble(1);
DoubleZero = AsHelper.ToDouble(0);
ZeroValue = AsHelper.ToInt(0);
TrueValue = Convert.ToString("CHECKED");
TermTypeLifePay = Convert.ToString("02");
TermTypeWhole = Convert.ToString("03");
TermTypeYRT = Convert.ToString("04");
SegDataCollection = "ULSegmentCalculationRulesMap_" + SegmentGUID;
// The segment's rules map is stored in SegmentsDataCollection under a key suffixed with
// SegmentGUID and must be a Dictionary<string, object>, or the cast throws; COIStructure read from
// it later sets the premium horizon.
actuarialMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegDataCollection);
COIStructure = Convert.ToString(AsHelper.ItemAtIndex(actuarialMap, "COIStructureFromMap"));
// PlanType is read with a fixed key rather than a segment-suffixed one, and it selects both the
// joint-column formula and the premium loop.
PlanType = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseLivesTypeKey"));
currHeaderKey = "EffIssueAge_" + SegmentGUID;
segIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, currHeaderKey));
RoleCntCounter = SegmentRolesGUIDArray.Count;
// Every role in SegmentRolesGUIDArray gets survival and mortality arrays, even though only the
// first two are combined below.
for (LoopIndex = 0; LoopIndex < RoleCntCounter; LoopIndex++) {
RoleInd = LoopIndex;
RoleId = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, RoleInd));
currKey = "RoleIssueAge_" + RoleId;
RoleIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, currKey));
currMoraltyRateKey = "RoleMortalityRate_" + RoleId;
roleMortalityRate = (List<double?>)AsHelper.ItemAtIndex(RolesDataCollection, currMoraltyRateKey);
RoleRatingKey = "RolePermTableRating_" + RoleId;
RoleTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RoleRatingKey));
// When the trigger equals "CHECKED", each rate is multiplied by the role's table rating and capped
// at 1000d; for example, a rating of 1.5 on a rate of 4.0 gives 6.0, while 800 × 1.5 = 1200 is cut
// to 1000.
if (MortalityTableMultiplierTrigger == TrueValue) {
AsHelper.Resize<double?>(ref roleMortalityRate, AsHelper.GetMinLength(new IList[] { roleMortalityRate }));
for (int rateIndex = 0; rateIndex < roleMortalityRate.Count; rateIndex++) {
roleMortalityRate[rateIndex] = new double?(AsHelper.MinOf(1000d, RoleTableRating * roleMortalityRate[rateIndex].Value));
}
}
// The survival list is pre-sized to MortalityArrayLength zeros and passed by ref, so the called
// function works on an array of that length.
RoleSurvivalProb = new List<double?>(AsHelper.ToInt(MortalityArrayLength));
RoleSurvivalProb.AddRange(Enumerable.Repeat<double?>(DoubleZero, AsHelper.ToInt(MortalityArrayLength)));
SurvivalResult = Function_ULIllustrationCalcSurvivalRateArray.Execute(illusCtx, MortalityArrayLength, roleMortalityRate, ref RoleSurvivalProb);
RoleKeySurvival = "RoleSurvivalProbability_" + RoleId;
// Storing under "RoleSurvivalProbability_" + RoleId lets the joint step below fetch it back by
// role GUID; a duplicate role GUID overwrites the earlier entry.
AsHelper.CollectionSetValue(RolesDataCollection, RoleKeySurvival, RoleSurvivalProb);
RoleMortalityProb = new List<double?>(AsHelper.ToInt(0));
RoleMortalityProb.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
// The empty list is resized to the survival array's length, so each survival value S yields an
// entry 1 − S; for example, S = 0.9 gives 0.1.
AsHelper.Resize<double?>(ref RoleMortalityProb, AsHelper.GetMinLength(new IList[] { RoleSurvivalProb }));
for (int probIndex = 0; probIndex < RoleMortalityProb.Count; probIndex++) {
RoleMortalityProb[probIndex] = new double?(1d - RoleSurvivalProb[probIndex].Value);
}
RoleKeyMortality = "RoleMortalityProbability_" + RoleId;
AsHelper.CollectionSetValue(RolesDataCollection, RoleKeyMortality, RoleMortalityProb);
}
// Only roles at positions 0 and 1 are combined; any further roles are ignored here.
if (RoleCntCounter > RoleOne) {
RoleItem1 = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, 0));
RoleItem2= Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, 1));
RoleKey1 = "RoleMortalityProbability_" + RoleItem1;
RoleMortalityProb1 = (List<double?>)AsHelper.ItemAtIndex(RolesDataCollection, RoleKey1);
RoleKey2 = "RoleMortalityProbability_" + RoleItem2;
RoleMortalityProb2 = (List<double?>)AsHelper.ItemAtIndex(RolesDataCollection, RoleKey2);
RoleKeySurvivalItem1 = "RoleSurvivalProbability_" + RoleItem1;
RoleSurvivalProb1 = (List<double?>)AsHelper.ItemAtIndex(RolesDataCollection, RoleKeySurvivalItem1);
RoleKeySurvivalItem2 = "RoleSurvivalProbability_" + RoleItem2;
RoleSurvivalProb2 = (List<double?>)AsHelper.ItemAtIndex(RolesDataCollection, RoleKeySurvivalItem2);
// The joint column starts as all ones of MortalityArrayLength. If PlanType matches none of the
// three codes, it stays all ones, and every later sum uses survival 1.
ClearingMortalityArray1 = new List<double?>(AsHelper.ToInt(MortalityArrayLength));
ClearingMortalityArray1.AddRange(Enumerable.Repeat<double?>(DoubleOne, AsHelper.ToInt(MortalityArrayLength)));
// LifePay: each entry becomes 1 − q1·q2. With q1 = 0.1 and q2 = 0.2, this gives 1 − 0.02 = 0.98,
// and the column is trimmed to the shortest of the three arrays.
if (PlanType == TermTypeLifePay) {
AsHelper.Resize<double?>(ref ClearingMortalityArray1, AsHelper.GetMinLength(new IList[] { ClearingMortalityArray1, RoleMortalityProb1, RoleMortalityProb2 }));
for (int jointIndex = 0; jointIndex < ClearingMortalityArray1.Count; jointIndex++) {
ClearingMortalityArray1[jointIndex] = new double?(ClearingMortalityArray1[jointIndex].Value - RoleMortalityProb1[jointIndex].Value * RoleMortalityProb2[jointIndex].Value);
}
}
// Whole: each entry becomes (1 − q1)(1 − q2). With q1 = 0.1 and q2 = 0.2, this gives 0.9 × 0.8 =
// 0.72.
if (PlanType == TermTypeWhole) {
AsHelper.Resize<double?>(ref ClearingMortalityArray1, AsHelper.GetMinLength(new IList[] { ClearingMortalityArray1, RoleMortalityProb1, RoleMortalityProb2 }));
for (int jointIndex = 0; jointIndex < ClearingMortalityArray1.Count; jointIndex++) {
ClearingMortalityArray1[jointIndex] = new double?((ClearingMortalityArray1[jointIndex].Value - RoleMortalityProb1[jointIndex].Value) * (ClearingMortalityArray1[jointIndex].Value - RoleMortalityProb2[jointIndex].Value));
}
}
// YRT fills both columns: column 1 with the LifePay formula, used for benefits, and column 2 with
// the Whole formula, used only by the YRT premium loop.
if (PlanType == TermTypeYRT) {
AsHelper.Resize<double?>(ref ClearingMortalityArray1, AsHelper.GetMinLength(new IList[] { ClearingMortalityArray1, RoleMortalityProb1, RoleMortalityProb2 }));
for (int jointIndex = 0; jointIndex < ClearingMortalityArray1.Count; jointIndex++) {
ClearingMortalityArray1[jointIndex] = new double?(ClearingMortalityArray1[jointIndex].Value - RoleMortalityProb1[jointIndex].Value * RoleMortalityProb2[jointIndex].Value);
}
ClearingMortalityArray2 = new List<double?>(AsHelper.ToInt(MortalityArrayLength));
ClearingMortalityArray2.AddRange(Enumerable.Repeat<double?>(DoubleOne, AsHelper.ToInt(MortalityArrayLength)));
AsHelper.Resize<double?>(ref ClearingMortalityArray2, AsHelper.GetMinLength(new IList[] { ClearingMortalityArray2, RoleMortalityProb1, RoleMortalityProb2 }));
for (int jointIndex = 0; jointIndex < ClearingMortalityArray2.Count; jointIndex++) {
ClearingMortalityArray2[jointIndex] = new double?((ClearingMortalityArray2[jointIndex].Value - RoleMortalityProb1[jointIndex].Value) * (ClearingMortalityArray2[jointIndex].Value - RoleMortalityProb2[jointIndex].Value));
}
}
lsAccrualYearDecimal = new List<double?>(AsHelper.ToInt(0));
lsAccrualYearDecimal.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
// Year 0 gets 0. A later year t gets 1 − C[t]/C[t−1], or 1 when C[t] is exactly 0. For example,
// C[t−1] = 0.98 and C[t] = 0.95 give 1 − 0.9694 ≈ 0.0306.
for (LoopIndex1 = 0; LoopIndex1 < MortalityArrayLength; LoopIndex1++) {
YearIndex = LoopIndex1;
if (YearIndex == ZeroValue) {
WorkingValue1 = DoubleZero;
lsAccrualYearDecimal.Add(new double?(WorkingValue1));
}
if (YearIndex > ZeroValue) {
PriorSurvival = AsHelper.ToDouble(AsHelper.ItemAtIndex(ClearingMortalityArray1, YearIndex - 1));
CurrentSurvival = AsHelper.ToDouble(AsHelper.ItemAtIndex(ClearingMortalityArray1, YearIndex));
WorkingValue1 = CurrentSurvival == DoubleZero ? DoubleOne : 1d - CurrentSurvival / PriorSurvival;
lsAccrualYearDecimal.Add(new double?(WorkingValue1));
}
}
lsPolicyYear = new List<int?>(AsHelper.ToInt(0));
lsPolicyYear.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
// Policy years run 1..MortalityArrayLength, so year index t maps to year t+1.
for (LoopIndex2 = 0; LoopIndex2 < MortalityArrayLength; LoopIndex2++) {
LiveIndex = LoopIndex2;
lsPolicyYear.Add(new int?(LiveIndex + 1));
}
lsDiscountFactorMin = new List<double?>(AsHelper.ToInt(0));
lsDiscountFactorMin.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
AsHelper.Resize<double?>(ref lsDiscountFactorMin, AsHelper.GetMinLength(new IList[] { lsPolicyYear }));
for (int yearIndex = 0; yearIndex < lsDiscountFactorMin.Count; yearIndex++) {
lsDiscountFactorMin[yearIndex] = new double?(1d / AsHelper.Pow(1d + InterestRate, (double)(lsPolicyYear[yearIndex].Value - 1)));
}
lsNLPBenefit = new List<double?>(AsHelper.ToInt(0));
lsNLPBenefit.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
dblNLPBenefit = DoubleZero;
// TempValueQ is the last valid index of the decrement array, MortalityArrayLength − 1, and it
// marks the final benefit year.
TempValueQ = lsAccrualYearDecimal.Count;
TempValueQ--;
// Each year adds 1000 × v^t × C[t] × d[t+1] / (1+i) to a running total, where d is the decrement
// fraction of the following year. The last year uses 1 in place of d, so lsNLPBenefit[t] holds the
// cumulative sum through year t.
for (LoopIndex3 = 0; LoopIndex3 < MortalityArrayLength; LoopIndex3++) {
BenefitIndex = LoopIndex3;
if (BenefitIndex < TempValueQ) {
WorkingValue1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(lsAccrualYearDecimal, BenefitIndex + 1));
}
if (!(BenefitIndex < TempValueQ)) {
WorkingValue1 = AsHelper.ToDouble(1d);
}
WorkingValue2 = dblNLPBenefit;
DiscountFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(lsDiscountFactorMin, BenefitIndex));
CurrentSurvival = AsHelper.ToDouble(AsHelper.ItemAtIndex(ClearingMortalityArray1, BenefitIndex));
dblNLPBenefit = 1000d * DiscountFactor * CurrentSurvival * WorkingValue1 / (1d + InterestRate);
dblNLPBenefit = WorkingValue2 + dblNLPBenefit;
lsNLPBenefit.Add(new double?(dblNLPBenefit));
}
lsNLPPremium = new List<double?>(AsHelper.ToInt(0));
lsNLPPremium.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
dblNLPPremium = DoubleZero;
// The premium horizon comes from COIStructure. For age-based codes it is the age minus
// segIssueAge, so YRT85 at issue age 45 gives 40 years; LP codes use fixed terms. Any other code
// leaves it at 0 and no premium year is added.
if (COIStructure == "YRT100" || COIStructure == "LVL") {
MaxMortalityArrayLength = 100 - segIssueAge;
}
if (COIStructure == "YRT85") {
MaxMortalityArrayLength = 85 - segIssueAge;
}
if (COIStructure == "YRT70") {
MaxMortalityArrayLength = 70 - segIssueAge;
}
if (COIStructure == "LP20") {
MaxMortalityArrayLength = AsHelper.ToInt(20);
}
if (COIStructure == "LP15") {
MaxMortalityArrayLength = AsHelper.ToInt(15);
}
if (COIStructure == "LP10") {
MaxMortalityArrayLength = AsHelper.ToInt(10);
}
// LifePay and Whole add v^t × C[t] each year while t is within MortalityArrayLength. Past that
// point the last total is repeated, so lsNLPPremium always has MaxMortalityArrayLength entries.
if (PlanType == TermTypeLifePay || PlanType == TermTypeWhole) {
for (LoopIndex4 = 0; LoopIndex4 < MaxMortalityArrayLength; LoopIndex4++) {
PremiumIndex = LoopIndex4;
if (PremiumIndex < MortalityArrayLength) {
WorkingValue3 = dblNLPPremium;
CurrentSurvival = AsHelper.ToDouble(AsHelper.ItemAtIndex(ClearingMortalityArray1, PremiumIndex));
DiscountFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(lsDiscountFactorMin, PremiumIndex));
dblNLPPremium = WorkingValue3 + DiscountFactor * CurrentSurvival;
lsNLPPremium.Add(new double?(dblNLPPremium));
}
if (!(PremiumIndex < MortalityArrayLength)) {
WorkingValue3 = dblNLPPremium;
dblNLPPremium = WorkingValue3;
lsNLPPremium.Add(new double?(dblNLPPremium));
}
}
}
// YRT uses column 2 and stops adding at TempValueQ, so the final in-range year is repeated rather
// than added. For example, with MortalityArrayLength = 5, only indices 0–3 contribute.
if (PlanType == TermTypeYRT) {
for (LoopIndex4 = 0; LoopIndex4 < MaxMortalityArrayLength; LoopIndex4++) {
PremiumIndex = LoopIndex4;
if (PremiumIndex < TempValueQ) {
WorkingValue3 = dblNLPPremium;
CurrentSurvival = AsHelper.ToDouble(AsHelper.ItemAtIndex(ClearingMortalityArray2, PremiumIndex));
DiscountFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(lsDiscountFactorMin, PremiumIndex));
dblNLPPremium = WorkingValue3 + DiscountFactor * CurrentSurvival;
lsNLPPremium.Add(new double?(dblNLPPremium));
}
if (!(PremiumIndex < TempValueQ)) {
WorkingValue3 = dblNLPPremium;
dblNLPPremium = WorkingValue3;
lsNLPPremium.Add(new double?(dblNLPPremium));
}
}
}
// The benefit horizon is always 100 − segIssueAge, independent of COIStructure. Issue age 45 reads
// lsNLPBenefit[54], which needs MortalityArrayLength of at least 55.
BenefitYears = 100 - segIssueAge;
TotalBenefit = AsHelper.ToDouble(AsHelper.ItemAtIndex(lsNLPBenefit, BenefitYears - 1));
TotalPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(lsNLPPremium, MaxMortalityArrayLength - 1));
// Both totals are cumulative values at the end of their horizons. A benefit total of 300 over a
// premium total of 12 gives 25.
NLP = TotalBenefit / TotalPremium;
}
return NLP;
}
/// <summary>
/// A single IAsHelper is resolved from the Ninject kernel when the class is first used, and it is
/// shared by every call to Execute.
/// </summary>
private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel()
		.Get<IAsHelper>();
	}
}
