/*
 * Computes, for one illustration month, a new fund value and a new UL face amount for a
 * tax-exemption test, reading inputs from nested dictionaries in the scenario collection and
 * writing three results back into it. Execute first builds a current fund target, the larger of
 * fund plus guaranteed cash value and an NPR-rate cost, and a target limited by the ETP face
 * amounts and blended rates. Which of these is larger selects one of two branches. In the first,
 * it solves a ratcheted fund value and, outside strategy "01", may lower the face toward an
 * enhancement-factor bound. In the second, it caps fund plus net service account and, under
 * strategy "03", may solve a new face. The collection is changed in place and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Holds no per-call state; each call works through the dictionary it is given and the shared
    /// helper.
    /// </summary>
    public static class Function_ULIllustrationRunIndexedExemptTest
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is initialized and shared by all
        /// calls; the lookups, numeric conversions, rounding, min/max and final writes below all go
        /// through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Expects the five sub-collections read below plus month, fund, face and rate entries;
        /// RedatingFlag only switches to the restart blended rates. Returns the same dictionary
        /// instance after setting the three result keys.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, bool RedatingFlag, Dictionary<string, object> ScenarioDataCollection)
        {
            //#'Begin func body -------------------------------
double NoLapseFACap = AsHelper.ToDouble(999999999999L);
int AllYes = AsHelper.ToInt(1);
double one = AsHelper.ToDouble(1);
double zero = AsHelper.ToDouble(0);
int intZero = AsHelper.ToInt(0);
int intNegOne = AsHelper.ToInt(-1);
double NegOne = AsHelper.ToDouble(-1);
string Checked = System.Convert.ToString("CHECKED");
string Unchecked = System.Convert.ToString("UNCHECKED");
bool strTrue = AsHelper.ToBool(true);
bool strFalse = AsHelper.ToBool(false);
string CF01 = System.Convert.ToString("01");
string CF00 = System.Convert.ToString("00");
int int1 = AsHelper.ToInt(1);
int int0 = AsHelper.ToInt(0);
string NA = System.Convert.ToString("NA");
double PI = AsHelper.ToDouble(3.141592);
int int2 = AsHelper.ToInt(2);
string CF01000 = System.Convert.ToString("01");
string CF02000 = System.Convert.ToString("02");
string CF01100 = System.Convert.ToString("01");
string CF02100 = System.Convert.ToString("02");
string CF01101 = System.Convert.ToString("01");
string CF03101 = System.Convert.ToString("03");
string CF01102 = System.Convert.ToString("01");
string CF12101 = System.Convert.ToString("12");
string CF_T10 = System.Convert.ToString("T10");
string CF_T10RPB = System.Convert.ToString("T10RPB");
string CF_T15 = System.Convert.ToString("T15");
string CF_T20 = System.Convert.ToString("T20");
string CF_T30 = System.Convert.ToString("T30");
string CF01101250 = System.Convert.ToString("01");
string CF02101250 = System.Convert.ToString("02");
string CF03101250 = System.Convert.ToString("03");
string CF01101350 = System.Convert.ToString("01");
string CF03101350 = System.Convert.ToString("03");
string CF02101350 = System.Convert.ToString("02");
string CF04101350 = System.Convert.ToString("04");
string CF37101000 = System.Convert.ToString("37");
string CF01101020 = System.Convert.ToString("01");
string CF35101020 = System.Convert.ToString("35");
string CF20101020 = System.Convert.ToString("20");
string CF07101020 = System.Convert.ToString("07");
string CF00101020 = System.Convert.ToString("00");
string CF01131101 = System.Convert.ToString("01");
string CF02131101 = System.Convert.ToString("02");
string CF01131102 = System.Convert.ToString("01");
string CF02131102 = System.Convert.ToString("02");
string CF00131103 = System.Convert.ToString("00");
string CF11101000500 = System.Convert.ToString("11");
string CF10101000500 = System.Convert.ToString("10");
string CF79101000 = System.Convert.ToString("79");
string CF01101283 = System.Convert.ToString("01");
string CF04101283 = System.Convert.ToString("04");
string CF71101450 = System.Convert.ToString("71");
string CF34101283 = System.Convert.ToString("34");
// Status value that admits a base segment's indexed layers into the face floor built in the loop
// below.
string CF01101800 = System.Convert.ToString("01");
string CF02101800 = System.Convert.ToString("02");
string CF03101800 = System.Convert.ToString("03");
string CF04101800 = System.Convert.ToString("04");
string CF01101801 = System.Convert.ToString("01");
string CF02101801 = System.Convert.ToString("02");
string CF34101810 = System.Convert.ToString("34");
string CF300101800 = System.Convert.ToString("300");
string CF341101800 = System.Convert.ToString("341");
string CF301101800 = System.Convert.ToString("301");
string CF340101800 = System.Convert.ToString("340");
string CF701101800 = System.Convert.ToString("701");
string CF700101800 = System.Convert.ToString("700");
string CF3401101800 = System.Convert.ToString("3401");
string CF3402101800 = System.Convert.ToString("3402");
string CF3403101800 = System.Convert.ToString("3403");
string CF131101000000 = System.Convert.ToString("131");
string CF137101000000 = System.Convert.ToString("137");
string CF520101000000 = System.Convert.ToString("520");
string CF530101000000 = System.Convert.ToString("530");
string CF700101000000 = System.Convert.ToString("700");
string CF701101000000 = System.Convert.ToString("701");
string CF01101800995 = System.Convert.ToString("01");
string CF02101800995 = System.Convert.ToString("02");
string CF01101801995 = System.Convert.ToString("01");
string CF02101801995 = System.Convert.ToString("02");
string CF03101801995 = System.Convert.ToString("03");
string CF01101020500 = System.Convert.ToString("01");
string CF02101020500 = System.Convert.ToString("02");
string CF01251100 = System.Convert.ToString("01");
string CF02251100 = System.Convert.ToString("02");
string CF03251100 = System.Convert.ToString("03");
string CF04251100 = System.Convert.ToString("04");
string CF05251100 = System.Convert.ToString("05");
// Strategy code under which the first branch keeps the current UL face.
string CF01251101 = System.Convert.ToString("01");
string CF02251101 = System.Convert.ToString("02");
// Strategy code that enables face solving in the second branch.
string CF03251101 = System.Convert.ToString("03");
string CF04251101 = System.Convert.ToString("04");
string CF22251252 = System.Convert.ToString("22");
string CF34251252 = System.Convert.ToString("34");
string CF75101101 = System.Convert.ToString("75");
string CF76101101 = System.Convert.ToString("76");
string CF77101101 = System.Convert.ToString("77");
string CF78101101 = System.Convert.ToString("78");
string CF08251000 = System.Convert.ToString("08");
string CF80101000 = System.Convert.ToString("80");
string CF01251300280 = System.Convert.ToString("01");
string CF02251300280 = System.Convert.ToString("02");
int TAM_PREPPREM_INESSENNUM = AsHelper.ToInt(3);
int int1TAM_MonthlyPMTClensNum = AsHelper.ToInt(1);
int int2TAM_MonthlyPMTClensNum = AsHelper.ToInt(2);
// Outputs of the branches below; they hold zero until a branch assigns them.
double TargetZeroFundValue = zero;
double ExemptTestNewFaceAmountUL = zero;
// Each sub-collection is stored as object and cast back to a string-keyed dictionary; a value of
// another type makes the cast throw.
var BOYETPsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "BOYETPsDataCollectionKey");
var ETPsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
var InputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
var SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
var ULProductCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
int IllMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
// The month is 1-based while the per-month input arrays are 0-based, so month 1 reads element 0
// and month 13 reads element 12.
int IllMonthIndx = (int) IllMonth - int1;
// The empty list is only a placeholder and is replaced at once by the stored per-month strategy
// list.
List<string> TaxExemptStrategyArray = new List<string>(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
						TaxExemptStrategyArray = (List<string>)AsHelper.ItemAtIndex((Dictionary<string, object>)InputArraysCollection, "TaxExemptStrategyArrayKey");
// This month's strategy, compared below with "01" and "03" to choose how the face amount is set.
string TaxExemptStrategy = System.Convert.ToString(AsHelper.ItemAtIndex(TaxExemptStrategyArray, IllMonthIndx));
double BOY_ETP_UL_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex((Dictionary<string, object>)BOYETPsDataCollection, "BOY_ETP_UL_FAKey"));
double BOY_ETP_TERM_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex((Dictionary<string, object>)BOYETPsDataCollection, "BOY_ETP_TERM_FAKey"));
double BOY_ETP_FUND_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex((Dictionary<string, object>)BOYETPsDataCollection, "BOY_ETP_FUND_FAKey"));
double BOY_ETP_FUND_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex((Dictionary<string, object>)BOYETPsDataCollection, "BOY_ETP_FUND_Blended_RateKey"));
List<double?> ETP_UL_FA_Array = new List<double?>(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
						ETP_UL_FA_Array = (List<double?>)AsHelper.ItemAtIndex((Dictionary<string, object>)ETPsDataCollection, "ETP_UL_FA_ArrayKey");
// LINQ Sum over nullable doubles skips null entries and returns 0 for an empty list, so the cast
// to double never meets a null.
double ETP_UL_FA_Sum = (double)ETP_UL_FA_Array.Sum();
double ETP_UL_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex((Dictionary<string, object>)ETPsDataCollection, "ETP_UL_Blended_RateKey"));
// A redated policy uses the restart UL blended rate instead; the term rate is switched the same
// way below, and both feed every ETP cost term from here on.
if ((RedatingFlag == strTrue))
								{
								ETP_UL_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex((Dictionary<string, object>)ETPsDataCollection, "ETP_UL_RESTART_Blended_RateKey"));
								}double BOY_ETP_FUND_Blended_Rate_Rounded5 = AsHelper.ToDouble(AsHelper.Round(BOY_ETP_FUND_Blended_Rate, 5));
List<double?> ETP_TERM_FA_Array = new List<double?>(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
						ETP_TERM_FA_Array = (List<double?>)AsHelper.ItemAtIndex((Dictionary<string, object>)ETPsDataCollection, "ETP_TERM_FA_ArrayKey");
double ETP_TERM_FA_Sum = (double)ETP_TERM_FA_Array.Sum();
double ETP_TERM_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex((Dictionary<string, object>)ETPsDataCollection, "ETP_TERM_Blended_RateKey"));
if ((RedatingFlag == strTrue))
								{
								ETP_TERM_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex((Dictionary<string, object>)ETPsDataCollection, "ETP_TERM_RESTART_Blended_RateKey"));
								}double ETP_TERM_FA_Decrease = AsHelper.ToDouble(AsHelper.ItemAtIndex((Dictionary<string, object>)ETPsDataCollection, "ETP_TERM_FA_DECREASEKey"));
double GuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
double FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
double ServiceAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
double IssueTotalFaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex((Dictionary<string, object>)SegmentsDataCollection, "IssueTotalFaceAmountULKey"));
double FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
double NPRBlendedRateUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
// Both NPR rates are compared only after rounding, so rates that differ beyond the fifth decimal
// take the equal-rate path below instead of dividing by their tiny difference.
double NPRBlendedRateULRounded5 = AsHelper.ToDouble(AsHelper.Round(NPRBlendedRateUL, 5));
double FaceAmountTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
double NPRBlendedRateTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
double FundNPRRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));
double FundNPRRateRounded5 = AsHelper.ToDouble(AsHelper.Round(FundNPRRate, 5));
double PremiumTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
double TotalIndexedLayersFaceAmount = zero;
						
List<string> BaseSegmentsGUIDArray = new List<string>(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
						BaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex((Dictionary<string, object>)SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
// Count is read once; each GUID forms the keys "SegmentStatusCode_<guid>" and
// "IndexedLayersFaceAmountArray_<guid>" in the segments collection.
int ArrayElementCount1 = BaseSegmentsGUIDArray.Count;
								for (int i = int0; i < ArrayElementCount1; i++)
								{
								int indx = i;
								string BaseSegmentsGUIDArrayElement = System.Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArray, indx));
								string BaseSegmentStatusCode_Key = BaseSegmentsGUIDArrayElement;
								BaseSegmentStatusCode_Key = "SegmentStatusCode_" + BaseSegmentStatusCode_Key;
								string BaseSegmentStatusCode_ItemValue = System.Convert.ToString(AsHelper.ItemAtIndex((Dictionary<string, object>)SegmentsDataCollection, BaseSegmentStatusCode_Key));
								// Only segments with status "01" contribute. For example, one such
								// segment with layers [1000, 500] and another with status "02"
								// give a total of 1500.
								if ((BaseSegmentStatusCode_ItemValue == CF01101800))
								{
								string IndexedLayersFaceAmountArray_Key = BaseSegmentsGUIDArrayElement;
								IndexedLayersFaceAmountArray_Key = "IndexedLayersFaceAmountArray_" + IndexedLayersFaceAmountArray_Key;
								List<double?> IndexedLayersFaceAmountArray_Array = new List<double?>(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
						IndexedLayersFaceAmountArray_Array = (List<double?>)AsHelper.ItemAtIndex((Dictionary<string, object>)SegmentsDataCollection, IndexedLayersFaceAmountArray_Key);
double IndexedLayersFaceAmountArray_Sum = (double)IndexedLayersFaceAmountArray_Array.Sum();
TotalIndexedLayersFaceAmount += IndexedLayersFaceAmountArray_Sum;
								}
								}
// Issue UL face plus active indexed layers; used only as a lower bound on the solved face under
// strategy "03".
double TargetFaceAmountDB5 = IssueTotalFaceAmountUL + TotalIndexedLayersFaceAmount;
// Example: a beginning term face of 100000 and a term decrease of 5000 give 13000. This is added
// to 1.08 times the beginning UL face wherever the ETP face ceiling is formed below.
double TargetZeroFundDenom = 0.08 * BOY_ETP_TERM_FA + ETP_TERM_FA_Decrease;
double PolicyLiabCSVBOYUL5 = FundValue + GuaranteedCSV;
// NPR rates applied to the UL amount at risk (never below zero), to the term face and to the fund.
double BOYTargetFundULRound5 = AsHelper.MaxOf(zero, FaceAmountUL - FundValue) * NPRBlendedRateUL + FaceAmountTerm * NPRBlendedRateTerm + FundValue * FundNPRRate;
// The current target is the larger of the two and is also written out unchanged as the
// accumulation fund value.
double TargetFundValueMidNow = AsHelper.MaxOf(PolicyLiabCSVBOYUL5, BOYTargetFundULRound5);
// The UL face here is the larger of face and fund, capped at the ETP ceiling but never below the
// face. Example: face 100000, fund 20000, beginning ETP UL face 90000 and the 13000 above give
// min(100000, max(100000, 110200)) = 100000. That face is multiplied by the UL blended rate and
// added to the term ETP cost.
double PostULChangeFundTarget = AsHelper.MinOf(AsHelper.MaxOf(FaceAmountUL, FundValue), AsHelper.MaxOf(FaceAmountUL, 1.08 * BOY_ETP_UL_FA + TargetZeroFundDenom)) * ETP_UL_Blended_Rate + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate;
// When the current target exceeds what the ETP limits allow, this branch solves a ratcheted fund
// value; otherwise the branch that follows applies, since its test is the exact complement.
if ((TargetFundValueMidNow > PostULChangeFundTarget))
								{
								// NoLapseFACap works as an unbounded value in the min below. The
								// default leaves this rule inactive, and its negative makes the
								// rule win any min when the term ETP cost already falls short of
								// the guaranteed cash value.
								double RatchetGUL_RuleA = NoLapseFACap;
								if ((ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate < GuaranteedCSV))
								{
								RatchetGUL_RuleA = -1 * NoLapseFACap;
								}if ((BOY_ETP_FUND_Blended_Rate_Rounded5 < 0.99999))
								{
								// Replaces either value above with the fund F solving F = ETP UL
								// rate * F + term ETP cost - CSV, i.e. the fund at which fund plus
								// guaranteed CSV meets the ETP costs.
								RatchetGUL_RuleA = (ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - GuaranteedCSV) / (1 - ETP_UL_Blended_Rate);
								}double RatchetGVal_RuleA = NoLapseFACap;
								if ((FundNPRRate >= ETP_UL_Blended_Rate))
								{
								// Solves F * FundNPR + term NPR cost = F * ETP UL rate + term ETP
								// cost. The solve is applied only when the fund NPR rate is at
								// least the UL blended rate; otherwise the rule stays inactive.
								RatchetGVal_RuleA = (ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / (FundNPRRate - ETP_UL_Blended_Rate);
								}double RatchetA_ExtByRateDivisor = AsHelper.MaxOf(FaceAmountUL, 1.08 * BOY_ETP_UL_FA + TargetZeroFundDenom) * ETP_UL_Blended_Rate + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - GuaranteedCSV;
								// Fund value whose NPR cost, together with the term NPR cost,
								// matches the ETP cost at the ceiling face.
								double RatchetA_ExtByNPRDivisor = (AsHelper.MaxOf(FaceAmountUL, 1.08 * BOY_ETP_UL_FA + TargetZeroFundDenom) * ETP_UL_Blended_Rate + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / FundNPRRate;
								// The most restrictive of the four limits.
								double RawRatchetFundValue = AsHelper.MinOf(AsHelper.MinOf(RatchetGUL_RuleA, RatchetGVal_RuleA), AsHelper.MinOf(RatchetA_ExtByRateDivisor, RatchetA_ExtByNPRDivisor));
								// If that limit does not exceed the current face, both extension
								// limits are recomputed at the current face rather than the
								// ceiling. For example, face 100000 with a raw limit of 80000
								// takes this path.
								if ((RawRatchetFundValue <= FaceAmountUL))
								{
								double RuleA_ExtByRateDivisor = FaceAmountUL * ETP_UL_Blended_Rate + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - GuaranteedCSV;
								// At equal rounded NPR rates the fund drops out of the equation.
								// The limit then stays unbounded, or becomes the negative cap when
								// NPR costs at the current face already exceed the ETP costs.
								double int2_ExtByNPRDivisor = AsHelper.ToDouble(999999999999L);
								if (((NPRBlendedRateULRounded5 == FundNPRRateRounded5) && (FaceAmountUL * NPRBlendedRateUL + FaceAmountTerm * NPRBlendedRateTerm > FaceAmountUL * ETP_UL_Blended_Rate + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate)))
								{
								int2_ExtByNPRDivisor = -1 * NoLapseFACap;
								}if ((NPRBlendedRateULRounded5 != FundNPRRateRounded5))
								{
								// Otherwise solves F * FundNPR + (face - F) * NPR UL + term NPR
								// cost = face * ETP UL rate + term ETP cost for F.
								int2_ExtByNPRDivisor = (FaceAmountUL * (ETP_UL_Blended_Rate - NPRBlendedRateUL) + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / (FundNPRRate - NPRBlendedRateUL);
								}RawRatchetFundValue = AsHelper.MinOf(RuleA_ExtByRateDivisor, int2_ExtByNPRDivisor);
								}if ((TaxExemptStrategy == CF01251101))
								{
								ExemptTestNewFaceAmountUL = FaceAmountUL;
								TargetZeroFundValue = RawRatchetFundValue;
								}if ((TaxExemptStrategy != CF01251101))
								{
								// Other strategies let the face fall to the smaller of the
								// enhancement-factor face and the ETP ceiling. For example, factor
								// 1.2 on an issue face of 100000 gives 120000 against a ceiling of
								// 110200, so 110200 is the bound.
								double EnhancementFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "EnhancementFactorFromMap"));
								double EnhancementFactorFaceAmountUL = EnhancementFactor * IssueTotalFaceAmountUL;
								double NGUL_PostRuleEOA_Band2Limit = 1.08 * BOY_ETP_UL_FA + TargetZeroFundDenom;
								double MinNGUL_AndEnhancementFactorNGUL = AsHelper.MinOf(EnhancementFactorFaceAmountUL, NGUL_PostRuleEOA_Band2Limit);
								// If the face or the ratcheted fund already reaches the bound,
								// nothing is lowered; the next test is the exact complement.
								if ((FaceAmountUL >= MinNGUL_AndEnhancementFactorNGUL || RawRatchetFundValue >= MinNGUL_AndEnhancementFactorNGUL))
								{
								ExemptTestNewFaceAmountUL = FaceAmountUL;
								TargetZeroFundValue = RawRatchetFundValue;
								}if (((FaceAmountUL < MinNGUL_AndEnhancementFactorNGUL) && (RawRatchetFundValue < MinNGUL_AndEnhancementFactorNGUL)))
								{
								// Both are below the bound, so the rate and NPR solves are
								// repeated with the bound in place of the current face.
								double NGUL_RuleE_ExtByRateDivisor = MinNGUL_AndEnhancementFactorNGUL * ETP_UL_Blended_Rate + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - GuaranteedCSV;
								double NGUL_RuleE_ExtByNPRDivisor = NoLapseFACap;
								if (((NPRBlendedRateULRounded5 == FundNPRRateRounded5) && (MinNGUL_AndEnhancementFactorNGUL * NPRBlendedRateUL + FaceAmountTerm * NPRBlendedRateTerm > MinNGUL_AndEnhancementFactorNGUL * ETP_UL_Blended_Rate + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate)))
								{
								NGUL_RuleE_ExtByNPRDivisor = -1 * NoLapseFACap;
								}if ((NPRBlendedRateULRounded5 != FundNPRRateRounded5))
								{
								NGUL_RuleE_ExtByNPRDivisor = (MinNGUL_AndEnhancementFactorNGUL * (ETP_UL_Blended_Rate - NPRBlendedRateUL) + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / (FundNPRRate - NPRBlendedRateUL);
								}double RawNGUL_Band2 = AsHelper.MinOf(NGUL_RuleE_ExtByRateDivisor, NGUL_RuleE_ExtByNPRDivisor);
								// A solved fund below the current fund becomes the target, and the
								// bound becomes the new face.
								if ((RawNGUL_Band2 < FundValue))
								{
								TargetZeroFundValue = RawNGUL_Band2;
								ExemptTestNewFaceAmountUL = MinNGUL_AndEnhancementFactorNGUL;
								}if ((RawNGUL_Band2 >= FundValue))
								{
								TargetZeroFundValue = FundValue;
								// Otherwise the current fund is kept and the face is solved from
								// it. Here the face's ETP cost equals fund plus CSV.
								double NGUL_RuleF_Band2_ExtByRateDivisor = (FundValue + GuaranteedCSV - ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate) / ETP_UL_Blended_Rate;
								// Solves for the face whose ETP cost equals the NPR costs, with
								// fund NPR on the fund and NPR UL on face minus fund; the larger
								// of the two solves, capped at the enhancement-factor face, is
								// used.
								double NGUL_RuleF_Band2_ExtByNPRDivisor = (FundValue * (FundNPRRate - NPRBlendedRateUL) + FaceAmountTerm * NPRBlendedRateTerm - ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate) / (ETP_UL_Blended_Rate - NPRBlendedRateUL);
								ExemptTestNewFaceAmountUL = AsHelper.MinOf(AsHelper.MaxOf(NGUL_RuleF_Band2_ExtByRateDivisor, NGUL_RuleF_Band2_ExtByNPRDivisor), EnhancementFactorFaceAmountUL);
								}}}}if ((TargetFundValueMidNow <= PostULChangeFundTarget))
								{
								double NGUL_RuleA = NoLapseFACap;
								if ((ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate < GuaranteedCSV))
								{
								NGUL_RuleA = -1 * NoLapseFACap;
								}double NGUL_RuleB = NoLapseFACap;
								if ((ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate < GuaranteedCSV))
								{
								NGUL_RuleB = -1 * NoLapseFACap;
								}if ((BOY_ETP_FUND_Blended_Rate_Rounded5 < 0.99999))
								{
								NGUL_RuleA = (ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - GuaranteedCSV) / (1 - ETP_UL_Blended_Rate);
								NGUL_RuleB = NoLapseFACap;
								if ((FundNPRRate > ETP_UL_Blended_Rate))
								{
								NGUL_RuleB = (ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / (FundNPRRate - ETP_UL_Blended_Rate);
								}}double NGUL_ExtByRateDivisor = AsHelper.MaxOf(FaceAmountUL, 1.08 * BOY_ETP_UL_FA + TargetZeroFundDenom) * ETP_UL_Blended_Rate + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - GuaranteedCSV;
								double NGUL_ExtByNPRDivisor = (AsHelper.MaxOf(FaceAmountUL, 1.08 * BOY_ETP_UL_FA + TargetZeroFundDenom) * ETP_UL_Blended_Rate + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / FundNPRRate;
								// Limit on the fund value: the smallest of the two rules and the
								// two ETP-ceiling solves.
								double RawNGUL_Limit = AsHelper.MinOf(AsHelper.MinOf(NGUL_RuleA, NGUL_RuleB), AsHelper.MinOf(NGUL_ExtByRateDivisor, NGUL_ExtByNPRDivisor));
								double NGUL_PostRuleEOA = RawNGUL_Limit;
								// Only a limit strictly below the current face is recomputed at
								// the current face, with the same equal-rate handling as the first
								// branch.
								if ((RawNGUL_Limit < FaceAmountUL))
								{
								double NGUL_EOARuleA_ExtByRateDivisor = FaceAmountUL * ETP_UL_Blended_Rate + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - GuaranteedCSV;
								double NGUL_EOARuleA_ExtByNPRDivisor = 999999999999L;
								if (((NPRBlendedRateULRounded5 == FundNPRRateRounded5) && (FaceAmountUL * NPRBlendedRateUL + FaceAmountTerm * NPRBlendedRateTerm > FaceAmountUL * ETP_UL_Blended_Rate + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate)))
								{
								NGUL_EOARuleA_ExtByNPRDivisor = -1 * NoLapseFACap;
								}if ((NPRBlendedRateULRounded5 != FundNPRRateRounded5))
								{
								NGUL_EOARuleA_ExtByNPRDivisor = (FaceAmountUL * (ETP_UL_Blended_Rate - NPRBlendedRateUL) + ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / (FundNPRRate - NPRBlendedRateUL);
								}NGUL_PostRuleEOA = AsHelper.MinOf(NGUL_EOARuleA_ExtByRateDivisor, NGUL_EOARuleA_ExtByNPRDivisor);
								}TargetZeroFundValue = FundValue + ServiceAccount * (1 - PremiumTaxRate);
								TargetZeroFundValue = AsHelper.MinOf(NGUL_PostRuleEOA, TargetZeroFundValue);
								// The face stays unchanged unless strategy "03" applies and the
								// cap did not bind.
								ExemptTestNewFaceAmountUL = FaceAmountUL;
								// With room left under the limit, a limit above the current face
								// zeroes the face. A limit below it either zeroes the face or
								// solves it from the target, and a limit equal to the face leaves
								// it unchanged.
								if (((TaxExemptStrategy == CF03251101) && (NGUL_PostRuleEOA > TargetZeroFundValue)))
								{
								if ((NGUL_PostRuleEOA > FaceAmountUL))
								{
								ExemptTestNewFaceAmountUL = zero;
								}if ((NGUL_PostRuleEOA < FaceAmountUL))
								{
								// A target below the raw limit zeroes the face. Otherwise two
								// solves run: one for the face whose ETP cost equals target plus
								// CSV, and one for the face whose ETP cost equals the NPR costs at
								// the target and current face. The larger is used.
								if ((TargetZeroFundValue < RawNGUL_Limit))
								{
								ExemptTestNewFaceAmountUL = zero;
								}if ((TargetZeroFundValue >= RawNGUL_Limit))
								{
								double ExemptTestTargetDB_ExtByRateDivisor = (TargetZeroFundValue + GuaranteedCSV - ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate) / ETP_UL_Blended_Rate;
								double ExemptTestTargetDB_ExtByNPRDivisor = (TargetZeroFundValue * (FundNPRRate - NPRBlendedRateUL) + FaceAmountUL * NPRBlendedRateUL + FaceAmountTerm * NPRBlendedRateTerm - ETP_TERM_FA_Sum * ETP_TERM_Blended_Rate) / ETP_UL_Blended_Rate;
								ExemptTestNewFaceAmountUL = AsHelper.MaxOf(ExemptTestTargetDB_ExtByRateDivisor, ExemptTestTargetDB_ExtByNPRDivisor);
								}}ExemptTestNewFaceAmountUL = AsHelper.MaxOf(TargetFaceAmountDB5, ExemptTestNewFaceAmountUL);
								}}AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFundValueKey", TargetZeroFundValue);
		AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey", ExemptTestNewFaceAmountUL);
		// The current target computed before branching, not the capped fund value.
		AsHelper.CollectionSetValue(ScenarioDataCollection, "AccumulationFundValueKey", TargetFundValueMidNow);
		return ScenarioDataCollection;
        }
    }
}
//#'End func body ---------------------------------
