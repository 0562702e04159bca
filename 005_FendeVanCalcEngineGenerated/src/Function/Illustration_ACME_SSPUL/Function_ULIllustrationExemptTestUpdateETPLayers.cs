/*
 * Reads this month's exempt-test target face amount and fund value from the scenario collection,
 * rounds them to two decimals and writes them back, then reshapes the UL and FUND layer arrays
 * held in the ETP collection to match those targets. An increase is split in two: the part allowed
 * under a ceiling built from the beginning-of-year totals times 1.08 is added to the first layer,
 * and any remainder above 1 becomes a new layer appended at the end. A decrease removes face
 * amount from the last layer backward, deleting layers that are used up and trimming the one where
 * the decrease runs out. Each add or delete touches all five parallel arrays of a layer set (FA,
 * duration, rate, rate restart, issue age) at the same index, so they stay aligned if they start
 * aligned. The updated ETP collection then goes through Function_ULIllustrationGetETPBlendedRates
 * and is stored back under ETPsDataCollectionKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Static holder for a single entry point. Its only static state is the helper resolved once,
    /// so one call shares nothing with another except through the dictionaries it is given.
    /// </summary>
    public static class Function_ULIllustrationExemptTestUpdateETPLayers
	{
            /// <summary>
            /// Resolved from the Ninject kernel once, when the type is initialized, and then shared
            /// by every call to Execute. All conversions, rounding, min/max, indexing, cloning and
            /// removal below go through this helper.
            /// </summary>
            private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		    /// <summary>
		    /// Reads from, and writes back into, the same ScenarioDataCollection instance it
		    /// returns, and also updates the nested ETP dictionary found in it. Preconditions: the
		    /// scenario must hold IllustrationMonthKey, InputArraysCollectionKey,
		    /// ETPsDataCollectionKey, BOYETPsDataCollectionKey, ExemptTestNewFundValueKey and
		    /// ExemptTestNewFaceAmountULKey. The nested values must have the types the direct casts
		    /// expect, because a direct cast of an object of another type throws
		    /// InvalidCastException.
		    /// </summary>
		    public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx , System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection )
		
{
// All working values are locals declared up front and set further down, so each call starts from a
// fresh set. Only the dictionaries and lists passed in carry results out.
double BIG = 0;
int IntegerCHEAT1 = 0;
double ONE = 0;
double ZERO = 0;
int IntegerCHEAT0 = 0;
int IntegerCHEATMinus1 = 0;
double DblCHEATMinus1 = 0;
string CHECKED = string.Empty;
string UNCHECKED = string.Empty;
bool CHECKEDB = false;
bool UNCHECKEDB = false;
string SINGLELIFE = string.Empty;
string FIRSTTOFAIL = string.Empty;
int INDEXPLUSONE = 0;
int INDEXZERO = 0;
string MAXLIMIT = string.Empty;
double PI = 0;
int INTEGER2 = 0;
string AttainedOld = string.Empty;
string AttainedNew = string.Empty;
string AvgAmt = string.Empty;
string AvgAmtALTERNATIVE = string.Empty;
string AgeAmt = string.Empty;
string AgeAmtCAIRO = string.Empty;
string AgeAmtCAIROEndowmentAge100 = string.Empty;
string AgeAmtCAIROEndowmentAge121 = string.Empty;
string AgeAmtCAIROEndowmentAge120 = string.Empty;
string AgeAmtJAKARTA = string.Empty;
string AgeAmtSEOUL = string.Empty;
string ChangeCorridorProspective = string.Empty;
string ChangeCorridorRetrospective = string.Empty;
string AAT = string.Empty;
string AAT_EndowmentBasedOnCAIROMatrix = string.Empty;
string AAT_EndowmentBasedOnCAIROMatrixAgeEndowmentAge100 = string.Empty;
string AAT_EndowmentBasedOnCAIROMatrixAgeEndowmentAge121 = string.Empty;
string AAT_EndowmentBasedOnCAIROMatrixAgeEndowmentAge120 = string.Empty;
string AAT_BasedOnCommissionStructureASTON = string.Empty;
string CardinalInterpolation = string.Empty;
string Calculation = string.Empty;
string DebtGainOnLapseIndicator = string.Empty;
string DebtToBeRecordedInTheCurrentMonthIndicator = string.Empty;
string FloatNetAmountAtRisk = string.Empty;
string FloatAdjustedByCorridorGrading = string.Empty;
string InterpolatingCorridorFactors = string.Empty;
string Limit = string.Empty;
string Lower = string.Empty;
string Lump = string.Empty;
string ModalPremiumSource = string.Empty;
string NDBAppliedAmt = string.Empty;
string NDBAppliedAmtROTTERDAM = string.Empty;
string Notional = string.Empty;
string NotionalType = string.Empty;
string NetAmountAtRiskFloor = string.Empty;
string NetAmountAtRiskFloorCAPETOWN = string.Empty;
string Ogden = string.Empty;
string OneTime = string.Empty;
string OperatorAdjustment = string.Empty;
string OverAmt = string.Empty;
string PreSet = string.Empty;
string Platform = string.Empty;
string PositiveE0Cap = string.Empty;
string PositiveE0CapPowerOf1 = string.Empty;
string PositiveE0CapPowerOf2 = string.Empty;
string PositiveE0CapPowerOf3 = string.Empty;
string Proration = string.Empty;
string Premium = string.Empty;
string PremiumTestingLimitAMSTERDAM = string.Empty;
string PremiumTestingLimitTOKYO = string.Empty;
string Rate = string.Empty;
string RateBandEndowment = string.Empty;
string RateBandTermRider = string.Empty;
string RateBandUL101 = string.Empty;
string RateBandUL121 = string.Empty;
string RateBandUL100 = string.Empty;
string RateAmt = string.Empty;
string RateAmtBEIJING = string.Empty;
string RateAmtDELHI = string.Empty;
string RateAmtDELHIProductType5 = string.Empty;
string RateAmtDELHIProductType11 = string.Empty;
string RateAmtDELHIProductType6 = string.Empty;
string RateAmtDELHIProductType10 = string.Empty;
string RateAmtDELHIProductType712 = string.Empty;
string RateAmtDELHIProductType711 = string.Empty;
string RateAmtDELHIReinsuranceProductTypeCode = string.Empty;
string RateAmtDELHIReinsuranceProductTypeCode1 = string.Empty;
string RateAmtDELHIReinsuranceProductTypeCode2 = string.Empty;
string RateAmtFRANKFURT = string.Empty;
string RateAmtFRANKFURTT15 = string.Empty;
string RateAmtFRANKFURTT20 = string.Empty;
string RateAmtFRANKFURTT30 = string.Empty;
string ResetIndicator = string.Empty;
string ResetIndicatorLUSAKA = string.Empty;
string RedoGDP7AmountADEN = string.Empty;
string RedoGDP7AmountADENCalculation3 = string.Empty;
string RedoGDP7AmountADENCalculation2 = string.Empty;
string RedoGDP7AmountADENCalculation4 = string.Empty;
string PreferredRiskClassAMMAN = string.Empty;
string PreferredRiskClassAMMANClass6 = string.Empty;
string PreferredRiskClassAMMANClass10 = string.Empty;
string PreferredRiskClassAMMANClass11 = string.Empty;
string PreferredRiskClassAMMANClass12 = string.Empty;
string Running = string.Empty;
string RunningAsIs = string.Empty;
string RunningDEBTONLYCAPETOWN = string.Empty;
int ETPSMaximumETPLayers = 0;
int IntegerOne = 0;
int IntegerTwo = 0;
int CurrentMonth = 0;
int BOYMonth = 0;
Dictionary<string, object> InputArraysCollection = new Dictionary<string, object>();
Dictionary<string, object> ETPsDataCollection = new Dictionary<string, object>();
Dictionary<string, object> BOYETPsDataCollection = new Dictionary<string, object>();
List<string> DeathBenefitOptionArray = new List<string>();
string DeathBenefitOptionArrayAtBOYMonth = string.Empty;
double ExemptTestNewFundValue = 0;
double ExemptTestNewFaceAmountUL = 0;
double BOY_ETP_UL_FA = 0;
double BOY_ETP_TERM_FA = 0;
double BOY_ETP_FUND_FA = 0;
double BOY_ETP_FUND_Blended_Rate = 0;
double BOY_ETP_FUND_Blended_RateROUNDED5 = 0;
double ETP_UL_FA_TOTAL = 0;
List<double?> ETP_TERM_FA_Array = new List<double?>();
double ETP_TERM_FA_TOTAL = 0;
double ETPLAYERFAUL = 0;
double ETPLAYERDAUL = 0;
double FAReducedAcrossTheETPLayers = 0;
double ETPLAYERFAFUND = 0;
double ETPLAYERDAFUND = 0;
double FAReducedAcrossTheFUNDLayers = 0;
double DeltaFAForETPULRemoved = 0;
double ProRataFAForETPULRemoved = 0;
double DeltaFAForETPFUNDAdded = 0;
double ProRataFAForETPFUNDAdded = 0;
double ETPLAYER1FAUL = 0;
double ETPULFirstLayerFA = 0;
int ETPULDurationNewValue = 0;
int ETPULIssueAgeOldValue = 0;
int ETPULIssueAgeNewValue = 0;
double RemainingToBeRemoved = 0;
int ETPULCount = 0;
int IndexCS = 0;
double OldETPULFA = 0;
double MinOfFAandRemaining = 0;
int CurrentETPCount = 0;
List<int?> ETP_UL_Duration_Array = new List<int?>();
List<double?> ETP_UL_Rate_Array = new List<double?>();
List<double?> ETP_UL_Rate_Restart_Array = new List<double?>();
List<int?> ETP_UL_IssueAge_Array = new List<int?>();
List<double?> ETP_UL_FA_Array = new List<double?>();
double ETPLAYER1FAFUND = 0;
double OldETPFUNDFA = 0;
int ETPFUNDDurationNewValue = 0;
int ETPFUNDIssueAgeOldValue = 0;
int ETPFUNDIssueAgeNewValue = 0;
List<int?> ETP_FUND_Duration_Array = new List<int?>();
List<double?> ETP_FUND_Rate_Array = new List<double?>();
List<double?> ETP_FUND_Rate_Restart_Array = new List<double?>();
List<int?> ETP_FUND_IssueAge_Array = new List<int?>();
List<double?> ETP_FUND_FA_Array = new List<double?>();
int IndexML = 0;

    #region Node:Assignment_SetConstantsUsedInTheFlow_%628255227
			BIG = 999999999999;
			IntegerCHEAT1 = 1;
			// ONE is used only as a threshold. A leftover increase must be strictly greater than
			// this to become a new layer of its own.
			ONE = 1;
			// ZERO is the value that every comparison, reset and new rate entry below is measured
			// against or filled with.
			ZERO = 0;
			// IntegerCHEAT0 is index 0, the first layer, and also the duration given to a newly
			// appended layer.
			IntegerCHEAT0 = 0;
			IntegerCHEATMinus1 = -1;
			DblCHEATMinus1 = -1;
			CHECKED = Convert.ToString("CHECKED");
			UNCHECKED = Convert.ToString("UNCHECKED");
			CHECKEDB = true;
			UNCHECKEDB = false;
			SINGLELIFE = Convert.ToString("01");
			FIRSTTOFAIL = Convert.ToString("00");
			INDEXPLUSONE = 1;
			INDEXZERO = 0;
			MAXLIMIT = Convert.ToString("NA");
			PI = 3.141592;
			INTEGER2 = 2;
			AttainedOld = Convert.ToString("01");
			AttainedNew = Convert.ToString("02");
			AvgAmt = Convert.ToString("01");
			AvgAmtALTERNATIVE = Convert.ToString("02");
			AgeAmt = Convert.ToString("01");
			AgeAmtCAIRO = Convert.ToString("03");
			AgeAmtCAIROEndowmentAge100 = Convert.ToString("01");
			AgeAmtCAIROEndowmentAge121 = Convert.ToString("12");
			AgeAmtCAIROEndowmentAge120 = Convert.ToString("T10");
			AgeAmtJAKARTA = Convert.ToString("T10RPB");
			AgeAmtSEOUL = Convert.ToString("T15");
			ChangeCorridorProspective = Convert.ToString("T20");
			ChangeCorridorRetrospective = Convert.ToString("T30");
			AAT = Convert.ToString("01");
			AAT_EndowmentBasedOnCAIROMatrix = Convert.ToString("02");
			AAT_EndowmentBasedOnCAIROMatrixAgeEndowmentAge100 = Convert.ToString("03");
			AAT_EndowmentBasedOnCAIROMatrixAgeEndowmentAge121 = Convert.ToString("01");
			AAT_EndowmentBasedOnCAIROMatrixAgeEndowmentAge120 = Convert.ToString("03");
			AAT_BasedOnCommissionStructureASTON = Convert.ToString("02");
			CardinalInterpolation = Convert.ToString("04");
			Calculation = Convert.ToString("37");
			DebtGainOnLapseIndicator = Convert.ToString("01");
			DebtToBeRecordedInTheCurrentMonthIndicator = Convert.ToString("35");
			FloatNetAmountAtRisk = Convert.ToString("20");
			FloatAdjustedByCorridorGrading = Convert.ToString("07");
			InterpolatingCorridorFactors = Convert.ToString("00");
			Limit = Convert.ToString("01");
			Lower = Convert.ToString("02");
			Lump = Convert.ToString("01");
			ModalPremiumSource = Convert.ToString("02");
			NDBAppliedAmt = Convert.ToString("00");
			NDBAppliedAmtROTTERDAM = Convert.ToString("11");
			Notional = Convert.ToString("10");
			NotionalType = Convert.ToString("79");
			NetAmountAtRiskFloor = Convert.ToString("01");
			NetAmountAtRiskFloorCAPETOWN = Convert.ToString("04");
			Ogden = Convert.ToString("71");
			OneTime = Convert.ToString("34");
			OperatorAdjustment = Convert.ToString("01");
			OverAmt = Convert.ToString("02");
			PreSet = Convert.ToString("03");
			Platform = Convert.ToString("04");
			PositiveE0Cap = Convert.ToString("01");
			PositiveE0CapPowerOf1 = Convert.ToString("02");
			PositiveE0CapPowerOf2 = Convert.ToString("34");
			PositiveE0CapPowerOf3 = Convert.ToString("300");
			Proration = Convert.ToString("341");
			Premium = Convert.ToString("301");
			PremiumTestingLimitAMSTERDAM = Convert.ToString("340");
			PremiumTestingLimitTOKYO = Convert.ToString("701");
			Rate = Convert.ToString("700");
			RateBandEndowment = Convert.ToString("3401");
			RateBandTermRider = Convert.ToString("3402");
			RateBandUL101 = Convert.ToString("3403");
			RateBandUL121 = Convert.ToString("131");
			RateBandUL100 = Convert.ToString("137");
			RateAmt = Convert.ToString("520");
			RateAmtBEIJING = Convert.ToString("530");
			RateAmtDELHI = Convert.ToString("700");
			RateAmtDELHIProductType5 = Convert.ToString("701");
			RateAmtDELHIProductType11 = Convert.ToString("01");
			RateAmtDELHIProductType6 = Convert.ToString("02");
			RateAmtDELHIProductType10 = Convert.ToString("01");
			RateAmtDELHIProductType712 = Convert.ToString("02");
			RateAmtDELHIProductType711 = Convert.ToString("03");
			RateAmtDELHIReinsuranceProductTypeCode = Convert.ToString("01");
			RateAmtDELHIReinsuranceProductTypeCode1 = Convert.ToString("02");
			RateAmtDELHIReinsuranceProductTypeCode2 = Convert.ToString("01");
			RateAmtFRANKFURT = Convert.ToString("02");
			RateAmtFRANKFURTT15 = Convert.ToString("03");
			RateAmtFRANKFURTT20 = Convert.ToString("04");
			// The death benefit option read for the beginning-of-year month is compared with this
			// value ("05"). It picks which of the two target rules below applies.
			RateAmtFRANKFURTT30 = Convert.ToString("05");
			ResetIndicator = Convert.ToString("01");
			ResetIndicatorLUSAKA = Convert.ToString("02");
			RedoGDP7AmountADEN = Convert.ToString("03");
			RedoGDP7AmountADENCalculation3 = Convert.ToString("04");
			RedoGDP7AmountADENCalculation2 = Convert.ToString("22");
			RedoGDP7AmountADENCalculation4 = Convert.ToString("34");
			PreferredRiskClassAMMAN = Convert.ToString("75");
			PreferredRiskClassAMMANClass6 = Convert.ToString("76");
			PreferredRiskClassAMMANClass10 = Convert.ToString("77");
			PreferredRiskClassAMMANClass11 = Convert.ToString("78");
			PreferredRiskClassAMMANClass12 = Convert.ToString("08");
			Running = Convert.ToString("80");
			RunningAsIs = Convert.ToString("01");
			RunningDEBTONLYCAPETOWN = Convert.ToString("02");
			ETPSMaximumETPLayers = 3;
			// IntegerOne is used as the offset that turns a count into the last index, and as the
			// test for a layer set that has only one layer left.
			IntegerOne = IntegerCHEAT1;
			IntegerTwo = 2;
    #endregion Node:Assignment_SetConstantsUsedInTheFlow_%628255227

    #line hidden

    #region Node:Assignment_Calculation_Variable_Assignment_%570538960
			// The illustration month comes from the scenario as an object and is converted to int
			// by the helper.
			CurrentMonth = AsHelper.ToInt( AsHelper.ItemAtIndex( ScenarioDataCollection, "IllustrationMonthKey" ) );
			// The option array is read at CurrentMonth - 1. For example, month 13 reads element
			// 12, and month 1 reads element 0.
			BOYMonth = CurrentMonth - 1;
    #endregion Node:Assignment_Calculation_Variable_Assignment_%570538960

    #line hidden

    #region Node:Assignment_Calculation_Variable_Assignment_%570538964
			// Holds per-month input arrays. Only the death benefit option array is taken from it
			// here.
			InputArraysCollection = ( Dictionary<string, object> )AsHelper.ItemAtIndex( ScenarioDataCollection, "InputArraysCollectionKey" );
    #endregion Node:Assignment_Calculation_Variable_Assignment_%570538964

    #line hidden

    #region Node:Assignment_Calculation_Variable_Assignment_%570538965
			// This dictionary owns the layer arrays that the rest of the method updates. Lists
			// taken from it and written back with CollectionSetValue end up under the same keys.
			ETPsDataCollection = ( Dictionary<string, object> )AsHelper.ItemAtIndex( ScenarioDataCollection, "ETPsDataCollectionKey" );
    #endregion Node:Assignment_Calculation_Variable_Assignment_%570538965

    #line hidden

    #region Node:Assignment_Calculation_Variable_Assignment_%570538970
			// Beginning-of-year snapshot. It is only read here. Its totals feed the 1.08 ceilings
			// and the fund increase and decrease tests.
			BOYETPsDataCollection = ( Dictionary<string, object> )AsHelper.ItemAtIndex( ScenarioDataCollection, "BOYETPsDataCollectionKey" );
    #endregion Node:Assignment_Calculation_Variable_Assignment_%570538970

    #line hidden

    #region Node:Assignment_Assignment_Variable_Assignment_%520210768
			// Per-month list of death benefit option codes, stored as strings.
			DeathBenefitOptionArray = ( List < string > )AsHelper.ItemAtIndex( InputArraysCollection, "DeathBenefitOptionArrayKey" );
    #endregion Node:Assignment_Assignment_Variable_Assignment_%520210768

    #line hidden

    #region Node:Assignment_Assignment_Variable_Assignment_%520210775
			// The code in force at the beginning-of-year month decides which branch below runs.
			// Convert.ToString turns a null entry into an empty string, so a missing code takes
			// the not-equal branch.
			DeathBenefitOptionArrayAtBOYMonth = Convert.ToString( AsHelper.ItemAtIndex( DeathBenefitOptionArray, BOYMonth ) );
    #endregion Node:Assignment_Assignment_Variable_Assignment_%520210775

    #line hidden

    #region Node:Conditional_ConditionalBlock_%146290680
					#region Node:Assignment_Calculation_Variable_Assignment_%146290681
			// Target fund value for the exempt test. It drives the FUND layer changes in the
			// matching-option branch, and in the other branch it competes with the face amount for
			// the UL target.
			ExemptTestNewFundValue = AsHelper.ToDouble( AsHelper.ItemAtIndex( ScenarioDataCollection, "ExemptTestNewFundValueKey" ) );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%146290681

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%146290683
			// Target UL face amount for the exempt test.
			ExemptTestNewFaceAmountUL = AsHelper.ToDouble( AsHelper.ItemAtIndex( ScenarioDataCollection, "ExemptTestNewFaceAmountULKey" ) );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%146290683

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%146290685
			// Both targets are rounded to two decimals before any comparison. Every comparison and
			// difference taken against the layer totals then starts from cent-level values.
			ExemptTestNewFaceAmountUL = AsHelper.Round( ExemptTestNewFaceAmountUL, 2 );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%146290685

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%146290687
			ExemptTestNewFundValue = AsHelper.Round( ExemptTestNewFundValue, 2 );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%146290687

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%146290689
			// The rounded targets are stored back under their keys, so later readers of the
			// scenario see the same values used here.
			AsHelper.CollectionSetValue( ScenarioDataCollection, "ExemptTestNewFaceAmountULKey", ExemptTestNewFaceAmountUL );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%146290689

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%146290691
			AsHelper.CollectionSetValue( ScenarioDataCollection, "ExemptTestNewFundValueKey", ExemptTestNewFundValue );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%146290691

    #line hidden
    #endregion Node:Conditional_ConditionalBlock_%146290680

    #line hidden

    #region Node:Assignment_Assignment_Variable_Assignment_%520210776
			// Current UL layer face amounts, one entry per layer, with the first layer at index 0.
			ETP_UL_FA_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_UL_FA_ArrayKey" );
    #endregion Node:Assignment_Assignment_Variable_Assignment_%520210776

    #line hidden

    #region Node:Assignment_Assignment_Variable_Assignment_%520210780
			// Term layer face amounts. They only enter through their total, in the ceilings.
			ETP_TERM_FA_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_TERM_FA_ArrayKey" );
    #endregion Node:Assignment_Assignment_Variable_Assignment_%520210780

    #line hidden

    #region Node:Assignment_Calculation_Variable_Assignment_%570538976
			// Beginning-of-year UL, term and fund face totals, taken as single numbers from the
			// snapshot.
			BOY_ETP_UL_FA = AsHelper.ToDouble( AsHelper.ItemAtIndex( BOYETPsDataCollection, "BOY_ETP_UL_FAKey" ) );
    #endregion Node:Assignment_Calculation_Variable_Assignment_%570538976

    #line hidden

    #region Node:Assignment_Calculation_Variable_Assignment_%570538979
			BOY_ETP_TERM_FA = AsHelper.ToDouble( AsHelper.ItemAtIndex( BOYETPsDataCollection, "BOY_ETP_TERM_FAKey" ) );
    #endregion Node:Assignment_Calculation_Variable_Assignment_%570538979

    #line hidden

    #region Node:Assignment_Calculation_Variable_Assignment_%570538981
			BOY_ETP_FUND_FA = AsHelper.ToDouble( AsHelper.ItemAtIndex( BOYETPsDataCollection, "BOY_ETP_FUND_FAKey" ) );
    #endregion Node:Assignment_Calculation_Variable_Assignment_%570538981

    #line hidden

    #region Node:Assignment_Calculation_Variable_Assignment_%570538985
			// The fund blended rate from the snapshot is read and kept both as-is and rounded to
			// five decimals.
			BOY_ETP_FUND_Blended_Rate = AsHelper.ToDouble( AsHelper.ItemAtIndex( BOYETPsDataCollection, "BOY_ETP_FUND_Blended_RateKey" ) );
    #endregion Node:Assignment_Calculation_Variable_Assignment_%570538985

    #line hidden

    #region Node:Assignment_Calculation_Variable_Assignment_%570538989
			BOY_ETP_FUND_Blended_RateROUNDED5 = AsHelper.ToDouble( AsHelper.Round( BOY_ETP_FUND_Blended_Rate, 5 ) );
    #endregion Node:Assignment_Calculation_Variable_Assignment_%570538989

    #line hidden

    #region Node:Assignment_Calculation_Variable_Assignment_%146290804
			// Enumerable.Sum over double? skips null entries and gives 0 for an empty list. This
			// total is taken before any layer is changed in this call, so every later step
			// measures from the starting state.
			ETP_UL_FA_TOTAL = Convert.ToDouble( ETP_UL_FA_Array.Sum() );
    #endregion Node:Assignment_Calculation_Variable_Assignment_%146290804

    #line hidden

    #region Node:Assignment_Calculation_Variable_Assignment_%146290807
			// Term layer total, used only inside the two ceiling formulas.
			ETP_TERM_FA_TOTAL = Convert.ToDouble( ETP_TERM_FA_Array.Sum() );
    #endregion Node:Assignment_Calculation_Variable_Assignment_%146290807

    #line hidden

    #region Node:Conditional_ConditionalBlock_%520210781
					#region Node:Assignment_Calculation_Variable_Assignment_%520210782
			// The six results start at zero. Any branch that is skipped leaves its result at zero,
			// and the apply steps further down then do nothing for it. In particular, the fund
			// results stay zero in the not-equal option branch.
			ETPLAYERFAUL = ZERO;
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210782

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210784
			ETPLAYERDAUL = ZERO;
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210784

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210786
			FAReducedAcrossTheETPLayers = ZERO;
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210786

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210788
			ETPLAYERFAFUND = ZERO;
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210788

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210790
			ETPLAYERDAFUND = ZERO;
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210790

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210792
			FAReducedAcrossTheFUNDLayers = ZERO;
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210792

    #line hidden
    #endregion Node:Conditional_ConditionalBlock_%520210781

    #line hidden

    #region Node:Conditional_Run_A_Block_465023654
			// Option-matching branch. The UL target is the face amount alone, and the fund layers
			// are also adjusted against the fund target.
			if ( DeathBenefitOptionArrayAtBOYMonth == RateAmtFRANKFURTT30 )
			{
    #endregion Node:Conditional_Run_A_Block_465023654

    #line hidden
				#region Node:Conditional_Run_A_Block_465023654
					#region Node:Conditional_ConditionalBlock_%520210795
					// UL increase. Only the part above the current layer total is considered.
					if ( ExemptTestNewFaceAmountUL > ETP_UL_FA_TOTAL )
					{
						#region Node:Assignment_Calculation_Variable_Assignment_%520210797
					// Total increase needed, e.g. target 120000 against a layer total of 100000
					// gives 20000.
					DeltaFAForETPULRemoved = ExemptTestNewFaceAmountUL - ETP_UL_FA_TOTAL;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210797

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210799
					// Ceiling for what may go onto the existing layers. It is 1.08 times the
					// beginning-of-year UL plus term total, minus what the UL and term layers hold
					// now. Example: BOY UL 100000, BOY term 0, layer totals 100000 and 0, so
					// 108000 - 100000 = 8000. A negative value here means no room.
					ProRataFAForETPULRemoved = ( 1.08 * ( BOY_ETP_UL_FA + BOY_ETP_TERM_FA ) ) - ETP_UL_FA_TOTAL - ETP_TERM_FA_TOTAL;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210799

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210800
					// The part added to the first layer is the smaller of the increase and the
					// ceiling, floored at zero and rounded to cents. In the example, min(20000,
					// 8000) = 8000.
					ETPLAYERFAUL = AsHelper.ToDouble( AsHelper.Round( AsHelper.MaxOf( ZERO, AsHelper.MinOf( DeltaFAForETPULRemoved, ProRataFAForETPULRemoved ) ), 2 ) );
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210800

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%570538997
					// Whatever the first layer cannot take becomes a candidate new layer, e.g.
					// 20000 - 8000 = 12000.
					ETPLAYERDAUL = AsHelper.ToDouble( AsHelper.Round( DeltaFAForETPULRemoved - ETPLAYERFAUL, 2 ) );
						#endregion Node:Assignment_Calculation_Variable_Assignment_%570538997

    #line hidden

					#region Node:Conditional_ConditionalBlock_%146290882
						#region Node:Assignment_Calculation_Variable_Assignment_%146290884
					// A leftover of 1 or less is dropped, so no new layer is created for it. For
					// example, a remainder of 0.75 becomes 0, while 12000 is kept.
					ETPLAYERDAUL = ETPLAYERDAUL > ONE ? ETPLAYERDAUL : ZERO;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%146290884

    #line hidden
						#endregion Node:Conditional_ConditionalBlock_%146290882

    #line hidden
					}
					#endregion Node:Conditional_ConditionalBlock_%520210795

    #line hidden
					#region Node:Conditional_ConditionalBlock_%520210802
					// UL decrease. The shortfall is removed from the layers later, last layer
					// first, e.g. total 100000 against target 65000 gives 35000 to remove.
					if ( ExemptTestNewFaceAmountUL < ETP_UL_FA_TOTAL )
					{
						#region Node:Assignment_Calculation_Variable_Assignment_%520210804
					FAReducedAcrossTheETPLayers = AsHelper.ToDouble( AsHelper.Round( ETP_UL_FA_TOTAL - ExemptTestNewFaceAmountUL, 2 ) );
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210804

    #line hidden
					}
					#endregion Node:Conditional_ConditionalBlock_%520210802

    #line hidden
					#region Node:Conditional_ConditionalBlock_%520210806
					// Fund increase, measured against the beginning-of-year fund total rather than
					// against the current fund layers.
					if ( ExemptTestNewFundValue > BOY_ETP_FUND_FA )
					{
						#region Node:Assignment_Calculation_Variable_Assignment_%520210808
					DeltaFAForETPFUNDAdded = ExemptTestNewFundValue - BOY_ETP_FUND_FA;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210808

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210810
					// The fund ceiling takes 1.08 times the full BOY total (UL + term + fund).
					// From it, it subtracts the smaller of the UL/term ceiling and what UL and
					// term now hold including the first-layer addition just computed, then
					// subtracts the BOY fund. This ordering makes the UL result feed into the fund
					// result. Example: BOY 100000/0/50000 with UL total 100000 and UL addition
					// 8000 gives 162000 - min(108000, 108000) - 50000 = 4000.
					ProRataFAForETPFUNDAdded = ( 1.08 * ( BOY_ETP_UL_FA + BOY_ETP_TERM_FA + BOY_ETP_FUND_FA ) ) - AsHelper.MinOf( 1.08 * ( BOY_ETP_UL_FA + BOY_ETP_TERM_FA ), ETP_UL_FA_TOTAL + ETPLAYERFAUL + ETP_TERM_FA_TOTAL ) - BOY_ETP_FUND_FA;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210810

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%570538998
					// The part added to the first fund layer is the smaller of the increase and
					// the fund ceiling, floored at zero and rounded to cents. A fund target of
					// 60000 gives increase 10000 and addition min(10000, 4000) = 4000.
					ETPLAYERFAFUND = AsHelper.ToDouble( AsHelper.Round( AsHelper.MaxOf( ZERO, AsHelper.MinOf( DeltaFAForETPFUNDAdded, ProRataFAForETPFUNDAdded ) ), 2 ) );
						#endregion Node:Assignment_Calculation_Variable_Assignment_%570538998

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210814
					// The rest of the fund increase becomes a candidate new fund layer, 6000 in
					// the example.
					ETPLAYERDAFUND = AsHelper.ToDouble( AsHelper.Round( DeltaFAForETPFUNDAdded - ETPLAYERFAFUND, 2 ) );
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210814

    #line hidden

					#region Node:Conditional_ConditionalBlock_%520210816
						#region Node:Assignment_Calculation_Variable_Assignment_%520210818
					// Same rule as for UL: a fund remainder of 1 or less does not create a layer.
					ETPLAYERDAFUND = ETPLAYERDAFUND > ONE ? ETPLAYERDAFUND : ZERO;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210818

    #line hidden
						#endregion Node:Conditional_ConditionalBlock_%520210816

    #line hidden
					}
					#endregion Node:Conditional_ConditionalBlock_%520210806

    #line hidden
					#region Node:Conditional_ConditionalBlock_%520210820
					// Fund decrease, again measured from the beginning-of-year fund total. The
					// amount is removed from the fund layers last first.
					if ( ExemptTestNewFundValue < BOY_ETP_FUND_FA )
					{
						#region Node:Assignment_Calculation_Variable_Assignment_%520210822
					FAReducedAcrossTheFUNDLayers = AsHelper.ToDouble( AsHelper.Round( BOY_ETP_FUND_FA - ExemptTestNewFundValue, 2 ) );
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210822

    #line hidden
					}
					#endregion Node:Conditional_ConditionalBlock_%520210820

    #line hidden
				}
    #endregion Node:Conditional_Run_A_Block_465023654

    #line hidden

    #region Node:Conditional_Run_A_Block_465023656
			// Other option codes. The UL target is the larger of the fund value and the face
			// amount, and the fund layers are not touched because their results stay zero.
			if ( DeathBenefitOptionArrayAtBOYMonth != RateAmtFRANKFURTT30 )
			{
    #endregion Node:Conditional_Run_A_Block_465023656

    #line hidden
				#region Node:Conditional_Run_A_Block_465023656
					#region Node:Assignment_Calculation_Variable_Assignment_%520210825
			// Example: fund value 130000 and face amount 120000 give a UL target of 130000.
			ETPLAYER1FAUL = AsHelper.MaxOf( ExemptTestNewFundValue, ExemptTestNewFaceAmountUL );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210825

    #line hidden

					#region Node:Conditional_ConditionalBlock_%520210827
					// Same split as the matching branch, but measured from the larger target. With
					// a layer total of 100000 the increase is 30000.
					if ( ETPLAYER1FAUL > ETP_UL_FA_TOTAL )
					{
						#region Node:Assignment_Calculation_Variable_Assignment_%520210829
					DeltaFAForETPULRemoved = ETPLAYER1FAUL - ETP_UL_FA_TOTAL;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210829

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210831
					// Same ceiling formula as the matching branch. It depends only on the BOY
					// totals and the current UL and term totals, not on the target.
					ProRataFAForETPULRemoved = ( 1.08 * ( BOY_ETP_UL_FA + BOY_ETP_TERM_FA ) ) - ETP_UL_FA_TOTAL - ETP_TERM_FA_TOTAL;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210831

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210832
					// With the 8000 ceiling from the earlier example, 8000 of the 30000 goes onto
					// the first layer.
					ETPLAYERFAUL = AsHelper.ToDouble( AsHelper.Round( AsHelper.MaxOf( ZERO, AsHelper.MinOf( DeltaFAForETPULRemoved, ProRataFAForETPULRemoved ) ), 2 ) );
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210832

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%570538999
					// Here the remaining 22000 becomes a candidate new UL layer.
					ETPLAYERDAUL = AsHelper.ToDouble( AsHelper.Round( DeltaFAForETPULRemoved - ETPLAYERFAUL, 2 ) );
						#endregion Node:Assignment_Calculation_Variable_Assignment_%570538999

    #line hidden

					#region Node:Conditional_ConditionalBlock_%520210836
						#region Node:Assignment_Calculation_Variable_Assignment_%520210838
					// Leftovers of 1 or less are dropped, as in the other branch.
					ETPLAYERDAUL = ETPLAYERDAUL > ONE ? ETPLAYERDAUL : ZERO;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210838

    #line hidden
						#endregion Node:Conditional_ConditionalBlock_%520210836

    #line hidden
					}
					#endregion Node:Conditional_ConditionalBlock_%520210827

    #line hidden
					#region Node:Conditional_ConditionalBlock_%520210840
					// The target is below the layers, so the difference is queued for the backward
					// removal loop.
					if ( ETPLAYER1FAUL < ETP_UL_FA_TOTAL )
					{
						#region Node:Assignment_Calculation_Variable_Assignment_%520210842
					FAReducedAcrossTheETPLayers = AsHelper.ToDouble( AsHelper.Round( ETP_UL_FA_TOTAL - ETPLAYER1FAUL, 2 ) );
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210842

    #line hidden
					}
					#endregion Node:Conditional_ConditionalBlock_%520210840

    #line hidden
				}
    #endregion Node:Conditional_Run_A_Block_465023656

    #line hidden

    #region Node:Conditional_ConditionalBlock_%520210843
			// The ceiling part is added to the first layer (index 0). This needs the UL array to
			// have at least one element, or the index access fails.
			if ( ETPLAYERFAUL > ZERO )
			{
    #endregion Node:Conditional_ConditionalBlock_%520210843

    #line hidden
				#region Node:Assignment_Calculation_Variable_Assignment_%520210845
			// The list is fetched again from the collection, the first layer's face amount is
			// raised in place, and the list is stored back under the same key.
			ETP_UL_FA_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_UL_FA_ArrayKey" );
			ETPULFirstLayerFA = AsHelper.ToDouble( AsHelper.ItemAtIndex( ETP_UL_FA_Array, IntegerCHEAT0 ) );
			ETPULFirstLayerFA += ETPLAYERFAUL;
			ETP_UL_FA_Array[IntegerCHEAT0] = ETPULFirstLayerFA;
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_UL_FA_ArrayKey", ETP_UL_FA_Array );
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520210845

    #line hidden
			}

    #line hidden

				#region Node:Conditional_ConditionalBlock_%520210851
				// The leftover becomes a new last layer. One entry is appended to each of the five
				// UL arrays so every array gets the same new index.
				if ( ETPLAYERDAUL > ZERO )
				{
					#region Node:Assignment_Calculation_Variable_Assignment_%520210853
			ETP_UL_FA_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_UL_FA_ArrayKey" );
			ETP_UL_FA_Array.Add( ( double? )ETPLAYERDAUL );
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_UL_FA_ArrayKey", ETP_UL_FA_Array );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210853

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210855
			ETP_UL_Duration_Array = ( List < int ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_UL_Duration_ArrayKey" );
			// A new layer starts at duration 0.
			ETP_UL_Duration_Array.Add( ( int? )IntegerCHEAT0 );
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_UL_Duration_ArrayKey", ETP_UL_Duration_Array );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210855

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210857
			ETP_UL_Rate_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_UL_Rate_ArrayKey" );
			// The new layer's rate and rate restart both start at zero. They are left as-is here.
			ETP_UL_Rate_Array.Add( ( double? )ZERO );
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_UL_Rate_ArrayKey", ETP_UL_Rate_Array );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210857

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210859
			ETP_UL_Rate_Restart_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey" );
			ETP_UL_Rate_Restart_Array.Add( ( double? )ZERO );
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey", ETP_UL_Rate_Restart_Array );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210859

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210861
			ETP_UL_IssueAge_Array = ( List < int ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey" );
			// Reads the first layer's duration. The append above went to the end, so index 0 is
			// still the oldest layer.
			ETPULDurationNewValue = AsHelper.ToInt( AsHelper.ItemAtIndex( ETP_UL_Duration_Array, IntegerCHEAT0 ) );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210861

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%570539000
			// The first layer's issue age, read from the same index.
			ETPULIssueAgeOldValue = AsHelper.ToInt( AsHelper.ItemAtIndex( ETP_UL_IssueAge_Array, IntegerCHEAT0 ) );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%570539000

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210879
			// The new layer's issue age is the first layer's issue age plus its duration, e.g. 45
			// + 10 = 55.
			ETPULIssueAgeNewValue = ETPULIssueAgeOldValue + ETPULDurationNewValue;
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210879

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210863
			ETP_UL_IssueAge_Array.Add( ( int? )ETPULIssueAgeNewValue );
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey", ETP_UL_IssueAge_Array );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210863

    #line hidden
				}
				#endregion Node:Conditional_ConditionalBlock_%520210851

    #line hidden

    #region Node:Conditional_ConditionalBlock_%520210887
			// Removes the queued decrease from the UL layers, working from the last layer toward
			// the first. The first fetch of all five arrays is done up front because the loop may
			// swap each for a clone.
			if ( FAReducedAcrossTheETPLayers > ZERO )
			{
    #endregion Node:Conditional_ConditionalBlock_%520210887

    #line hidden
				#region Node:Conditional_ConditionalBlock_%520210887
				#region Node:Assignment_Calculation_Variable_Assignment_%520210889
			ETP_UL_FA_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_UL_FA_ArrayKey" );
			ETP_UL_Duration_Array = ( List < int ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_UL_Duration_ArrayKey" );
			ETP_UL_Rate_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_UL_Rate_ArrayKey" );
			ETP_UL_Rate_Restart_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey" );
			ETP_UL_IssueAge_Array = ( List < int ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey" );
			RemainingToBeRemoved = FAReducedAcrossTheETPLayers;
			// The count is captured once, before any removal, and stays fixed for index
			// arithmetic. The loop still visits at most that many layers.
			ETPULCount = ETP_UL_FA_Array.Count;
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520210889

    #line hidden

				#region Node:Conditional_UsAForLoop_-_Count_1049313980
				// Walks layers from the end. Removing the element at the current last position
				// never shifts the positions still to be visited, so ETPULCount - 1 - IndexCS
				// always points at the next layer inward.
				for (IndexML = 0; IndexML < ETPULCount; IndexML++)
				{
					#region Node:Assignment_Calculation_Variable_Assignment_%520210891
			IndexCS = IndexML;
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210891

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210893
			// Position of the layer for this pass, e.g. with 3 layers pass 0 reads index 2, then
			// index 1, then index 0.
			OldETPULFA = AsHelper.ToDouble( AsHelper.ItemAtIndex( ETP_UL_FA_Array, ETPULCount - IntegerOne - IndexCS ) );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210893

    #line hidden

					#region Node:Conditional_ConditionalBlock_%520210895
					// The layer is fully used up by what remains to be removed, including the
					// exact-equality case.
					if ( RemainingToBeRemoved >= OldETPULFA )
					{
						#region Node:Assignment_Calculation_Variable_Assignment_%520210897
					MinOfFAandRemaining = OldETPULFA;
					// Count before any removal in this pass. It chooses between deleting the layer
					// and zeroing the last one.
					CurrentETPCount = ETP_UL_FA_Array.Count;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210897

    #line hidden

						#region Node:Conditional_ConditionalBlock_%520210899
						// With more than one layer present, the layer is deleted from all five
						// arrays at the same index.
						if ( CurrentETPCount > IntegerOne )
						{
								#region Node:Assignment_Calculation_Variable_Assignment_%520210904
					// The list is deep-cloned before the removal, and the local variable now
					// refers to the clone. These clones are what the write-back after the loop
					// stores under the keys.
					ETP_UL_FA_Array = AsHelper.DeepClone<double?>( ETP_UL_FA_Array );
					AsHelper.RemoveItems<double?>( ETP_UL_FA_Array, new List<int>{ ETPULCount - IntegerOne - IndexCS } );
								#endregion Node:Assignment_Calculation_Variable_Assignment_%520210904

    #line hidden

								#region Node:Assignment_Calculation_Variable_Assignment_%520210906
					ETP_UL_Duration_Array = AsHelper.DeepClone<int?>( ETP_UL_Duration_Array );
					AsHelper.RemoveItems<int?>( ETP_UL_Duration_Array, new List<int>{ ETPULCount - IntegerOne - IndexCS } );
								#endregion Node:Assignment_Calculation_Variable_Assignment_%520210906

    #line hidden

								#region Node:Assignment_Calculation_Variable_Assignment_%520210908
					ETP_UL_Rate_Array = AsHelper.DeepClone<double?>( ETP_UL_Rate_Array );
					AsHelper.RemoveItems<double?>( ETP_UL_Rate_Array, new List<int>{ ETPULCount - IntegerOne - IndexCS } );
								#endregion Node:Assignment_Calculation_Variable_Assignment_%520210908

    #line hidden

								#region Node:Assignment_Calculation_Variable_Assignment_%520210910
					ETP_UL_Rate_Restart_Array = AsHelper.DeepClone<double?>( ETP_UL_Rate_Restart_Array );
					AsHelper.RemoveItems<double?>( ETP_UL_Rate_Restart_Array, new List<int>{ ETPULCount - IntegerOne - IndexCS } );
								#endregion Node:Assignment_Calculation_Variable_Assignment_%520210910

    #line hidden

								#region Node:Assignment_Calculation_Variable_Assignment_%520210912
					ETP_UL_IssueAge_Array = AsHelper.DeepClone<int?>( ETP_UL_IssueAge_Array );
					AsHelper.RemoveItems<int?>( ETP_UL_IssueAge_Array, new List<int>{ ETPULCount - IntegerOne - IndexCS } );
								#endregion Node:Assignment_Calculation_Variable_Assignment_%520210912

    #line hidden
						}
						#endregion Node:Conditional_ConditionalBlock_%520210899

    #line hidden

							#region Node:Conditional_Run_A_Block_250453038
							// A single remaining layer is zeroed in place instead of deleted, so
							// each array keeps one element at index 0. The count was taken before
							// this pass, so only one of these two blocks runs per pass.
							if ( CurrentETPCount == IntegerOne )
							{
								#region Node:Assignment_Calculation_Variable_Assignment_%520210914
					ETP_UL_FA_Array[0] = Convert.ToDouble( ZERO );
								#endregion Node:Assignment_Calculation_Variable_Assignment_%520210914

    #line hidden

								#region Node:Assignment_Calculation_Variable_Assignment_%520210916
					ETP_UL_Duration_Array[0] = Convert.ToInt32( IntegerCHEAT0 );
								#endregion Node:Assignment_Calculation_Variable_Assignment_%520210916

    #line hidden

								#region Node:Assignment_Calculation_Variable_Assignment_%520210918
					ETP_UL_Rate_Array[0] = Convert.ToDouble( ZERO );
								#endregion Node:Assignment_Calculation_Variable_Assignment_%520210918

    #line hidden

								#region Node:Assignment_Calculation_Variable_Assignment_%520210920
					ETP_UL_Rate_Restart_Array[0] = Convert.ToDouble( ZERO );
								#endregion Node:Assignment_Calculation_Variable_Assignment_%520210920

    #line hidden

								#region Node:Assignment_Calculation_Variable_Assignment_%520210922
					ETP_UL_IssueAge_Array[0] = Convert.ToInt32( IntegerCHEAT0 );
								#endregion Node:Assignment_Calculation_Variable_Assignment_%520210922

    #line hidden
							}
							#endregion Node:Conditional_Run_A_Block_250453038

    #line hidden
					}
					#endregion Node:Conditional_ConditionalBlock_%520210895

    #line hidden

					#region Node:Conditional_ConditionalBlock_%520210931
					// The layer absorbs all of what remains. It is trimmed and kept. Example:
					// layers [50000, 30000, 20000] with 35000 to remove: 20000 is deleted, leaving
					// 15000, then 30000 becomes 15000, giving [50000, 15000].
					if ( RemainingToBeRemoved < OldETPULFA )
					{
						#region Node:Assignment_Calculation_Variable_Assignment_%520211033
					OldETPULFA = OldETPULFA - RemainingToBeRemoved;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520211033

    #line hidden

						#region Node:Assignment_Calculation_Variable_Assignment_%520210935
					// The amount removed in this pass is the remaining amount, so the subtraction
					// below brings it to zero.
					MinOfFAandRemaining = RemainingToBeRemoved;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210935

    #line hidden

						#region Node:Assignment_Calculation_Variable_Assignment_%520210937
					ETP_UL_FA_Array[ETPULCount - IntegerOne - IndexCS] = Convert.ToDouble( OldETPULFA );
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210937

    #line hidden
					}
					#endregion Node:Conditional_ConditionalBlock_%520210931

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210953
			// In the delete case the layer's whole face amount is taken off what remains, and in
			// the trim case what remains drops to zero.
			RemainingToBeRemoved = Convert.ToDouble( RemainingToBeRemoved - MinOfFAandRemaining );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210953

    #line hidden

					#region Node:Conditional_ConditionalBlock_%520210955
					// Stops once the decrease is fully applied. If it never reaches exactly zero,
					// the loop still ends after the captured count of passes, leaving the last
					// layer zeroed.
					if ( RemainingToBeRemoved == ZERO )
					{
						#region Node:Conditional_IfBreak_Node_2065874689
					break;
						#endregion Node:Conditional_IfBreak_Node_2065874689

    #line hidden
					}
					#endregion Node:Conditional_ConditionalBlock_%520210955

    #line hidden
				}
				#endregion Node:Conditional_UsAForLoop_-_Count_1049313980

    #line hidden

				#region Node:Assignment_Calculation_Variable_Assignment_%520210957
			// All five UL arrays are stored back under their keys, including any clones made
			// inside the loop, so the collection ends up holding the trimmed layers.
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_UL_FA_ArrayKey", ETP_UL_FA_Array );
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520210957

    #line hidden

				#region Node:Assignment_Calculation_Variable_Assignment_%520210959
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_UL_Duration_ArrayKey", ETP_UL_Duration_Array );
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520210959

    #line hidden

				#region Node:Assignment_Calculation_Variable_Assignment_%520210961
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_UL_Rate_ArrayKey", ETP_UL_Rate_Array );
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520210961

    #line hidden

				#region Node:Assignment_Calculation_Variable_Assignment_%520210963
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey", ETP_UL_Rate_Restart_Array );
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520210963

    #line hidden

				#region Node:Assignment_Calculation_Variable_Assignment_%520210965
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey", ETP_UL_IssueAge_Array );
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520210965

    #line hidden
			}
    #endregion Node:Conditional_ConditionalBlock_%520210887

    #line hidden

    #region Node:Conditional_ConditionalBlock_%520210969
			// Fund counterpart of the first-layer addition. The ceiling part is added to fund
			// layer 0 and the list is stored back. It only runs from the matching-option branch,
			// and it needs at least one fund layer.
			if ( ETPLAYERFAFUND > ZERO )
			{
    #endregion Node:Conditional_ConditionalBlock_%520210969

    #line hidden
				#region Node:Assignment_Calculation_Variable_Assignment_%520210971
			ETP_FUND_FA_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_FUND_FA_ArrayKey" );
			ETPLAYER1FAFUND = AsHelper.ToDouble( AsHelper.ItemAtIndex( ETP_FUND_FA_Array, IntegerCHEAT0 ) );
			ETPLAYER1FAFUND += ETPLAYERFAFUND;
			ETP_FUND_FA_Array[IntegerCHEAT0] = ETPLAYER1FAFUND;
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_FUND_FA_ArrayKey", ETP_FUND_FA_Array );
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520210971

    #line hidden
			}

    #line hidden

				#region Node:Conditional_ConditionalBlock_%520210977
				// A fund leftover above 1 is appended as a new last fund layer, with one entry in
				// each of the five fund arrays.
				if ( ETPLAYERDAFUND > ZERO )
				{
					#region Node:Assignment_Calculation_Variable_Assignment_%520210979
			ETP_FUND_FA_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_FUND_FA_ArrayKey" );
			ETP_FUND_FA_Array.Add( ( double? )ETPLAYERDAFUND );
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_FUND_FA_ArrayKey", ETP_FUND_FA_Array );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210979

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210981
			ETP_FUND_Duration_Array = ( List < int ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_FUND_Duration_ArrayKey" );
			// The new fund layer's duration, rate and rate restart all start at zero, as for UL.
			ETP_FUND_Duration_Array.Add( ( int? )IntegerCHEAT0 );
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_FUND_Duration_ArrayKey", ETP_FUND_Duration_Array );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210981

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210983
			ETP_FUND_Rate_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_FUND_Rate_ArrayKey" );
			ETP_FUND_Rate_Array.Add( ( double? )ZERO );
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_FUND_Rate_ArrayKey", ETP_FUND_Rate_Array );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210983

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210985
			ETP_FUND_Rate_Restart_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey" );
			ETP_FUND_Rate_Restart_Array.Add( ( double? )ZERO );
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey", ETP_FUND_Rate_Restart_Array );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210985

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210987
			ETP_FUND_IssueAge_Array = ( List < int ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey" );
			// The first fund layer's duration and issue age are read at index 0, which the append
			// did not move.
			ETPFUNDDurationNewValue = AsHelper.ToInt( AsHelper.ItemAtIndex( ETP_FUND_Duration_Array, IntegerCHEAT0 ) );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210987

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%570539001
			ETPFUNDIssueAgeOldValue = AsHelper.ToInt( AsHelper.ItemAtIndex( ETP_FUND_IssueAge_Array, IntegerCHEAT0 ) );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%570539001

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210989
			// The new fund layer's issue age is the first fund layer's issue age plus its
			// duration, e.g. 40 + 7 = 47.
			ETPFUNDIssueAgeNewValue = ETPFUNDIssueAgeOldValue + ETPFUNDDurationNewValue;
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210989

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520210991
			ETP_FUND_IssueAge_Array.Add( ( int? )ETPFUNDIssueAgeNewValue );
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey", ETP_FUND_IssueAge_Array );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520210991

    #line hidden
				}
				#endregion Node:Conditional_ConditionalBlock_%520210977

    #line hidden

    #region Node:Conditional_ConditionalBlock_%570539002
			// Fund counterpart of the backward removal. It uses the same rules: delete used-up
			// layers with deep clones, zero the last one instead of deleting it, trim the layer
			// where the decrease runs out, and stop at zero.
			if ( FAReducedAcrossTheFUNDLayers > ZERO )
			{
    #endregion Node:Conditional_ConditionalBlock_%570539002

    #line hidden
				#region Node:Conditional_ConditionalBlock_%570539002
				#region Node:Assignment_Calculation_Variable_Assignment_%146291106
			ETP_FUND_FA_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_FUND_FA_ArrayKey" );
			ETP_FUND_Duration_Array = ( List < int ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_FUND_Duration_ArrayKey" );
			ETP_FUND_Rate_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_FUND_Rate_ArrayKey" );
			ETP_FUND_Rate_Restart_Array = ( List < double ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey" );
			ETP_FUND_IssueAge_Array = ( List < int ? > )AsHelper.ItemAtIndex( ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey" );
			RemainingToBeRemoved = FAReducedAcrossTheFUNDLayers;
			// The UL-named count variable is reused to hold the fund layer count. It is captured
			// once before the loop, as in the UL loop.
			ETPULCount = ETP_FUND_FA_Array.Count;
				#endregion Node:Assignment_Calculation_Variable_Assignment_%146291106

    #line hidden

				#region Node:Conditional_UsAForLoop_-_Count_1049313979
				for (IndexML = 0; IndexML < ETPULCount; IndexML++)
				{
					#region Node:Assignment_Calculation_Variable_Assignment_%146291109
			IndexCS = IndexML;
					#endregion Node:Assignment_Calculation_Variable_Assignment_%146291109

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%146291111
			// Reads fund layers from the last one inward, e.g. with 2 layers index 1 then index 0.
			OldETPFUNDFA = AsHelper.ToDouble( AsHelper.ItemAtIndex( ETP_FUND_FA_Array, ETPULCount - IntegerOne - IndexCS ) );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%146291111

    #line hidden

					#region Node:Conditional_ConditionalBlock_%520210997
					if ( RemainingToBeRemoved >= OldETPFUNDFA )
					{
						#region Node:Assignment_Calculation_Variable_Assignment_%520210999
					MinOfFAandRemaining = OldETPFUNDFA;
					// Count before removal in this pass, used to choose between deleting and
					// zeroing.
					CurrentETPCount = ETP_FUND_FA_Array.Count;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520210999

    #line hidden

						#region Node:Conditional_ConditionalBlock_%520211001
						if ( CurrentETPCount > IntegerOne )
						{
							#region Node:Assignment_Calculation_Variable_Assignment_%520211006
					// Clone and remove, as in the UL loop. The locals now refer to the clones that
					// are written back after the loop.
					ETP_FUND_FA_Array = AsHelper.DeepClone<double?>( ETP_FUND_FA_Array );
					AsHelper.RemoveItems<double?>( ETP_FUND_FA_Array, new List<int>{ ETPULCount - IntegerOne - IndexCS } );
							#endregion Node:Assignment_Calculation_Variable_Assignment_%520211006

    #line hidden

							#region Node:Assignment_Calculation_Variable_Assignment_%520211008
					ETP_FUND_Duration_Array = AsHelper.DeepClone<int?>( ETP_FUND_Duration_Array );
					AsHelper.RemoveItems<int?>( ETP_FUND_Duration_Array, new List<int>{ ETPULCount - IntegerOne - IndexCS } );
							#endregion Node:Assignment_Calculation_Variable_Assignment_%520211008

    #line hidden

							#region Node:Assignment_Calculation_Variable_Assignment_%520211010
					ETP_FUND_Rate_Array = AsHelper.DeepClone<double?>( ETP_FUND_Rate_Array );
					AsHelper.RemoveItems<double?>( ETP_FUND_Rate_Array, new List<int>{ ETPULCount - IntegerOne - IndexCS } );
							#endregion Node:Assignment_Calculation_Variable_Assignment_%520211010

    #line hidden

							#region Node:Assignment_Calculation_Variable_Assignment_%520211012
					ETP_FUND_Rate_Restart_Array = AsHelper.DeepClone<double?>( ETP_FUND_Rate_Restart_Array );
					AsHelper.RemoveItems<double?>( ETP_FUND_Rate_Restart_Array, new List<int>{ ETPULCount - IntegerOne - IndexCS } );
							#endregion Node:Assignment_Calculation_Variable_Assignment_%520211012

    #line hidden

							#region Node:Assignment_Calculation_Variable_Assignment_%520211014
					ETP_FUND_IssueAge_Array = AsHelper.DeepClone<int?>( ETP_FUND_IssueAge_Array );
					AsHelper.RemoveItems<int?>( ETP_FUND_IssueAge_Array, new List<int>{ ETPULCount - IntegerOne - IndexCS } );
							#endregion Node:Assignment_Calculation_Variable_Assignment_%520211014

    #line hidden
						}
						#endregion Node:Conditional_ConditionalBlock_%520211001

    #line hidden

						#region Node:Conditional_ConditionalBlock_%520211016
						// A lone fund layer is zeroed across all five arrays instead of removed,
						// so the arrays are never left empty.
						if ( CurrentETPCount == IntegerOne )
						{
							#region Node:Assignment_Calculation_Variable_Assignment_%520211018
					ETP_FUND_FA_Array[0] = Convert.ToDouble( ZERO );
							#endregion Node:Assignment_Calculation_Variable_Assignment_%520211018

    #line hidden

							#region Node:Assignment_Calculation_Variable_Assignment_%520211020
					ETP_FUND_Duration_Array[0] = Convert.ToInt32( IntegerCHEAT0 );
							#endregion Node:Assignment_Calculation_Variable_Assignment_%520211020

    #line hidden

							#region Node:Assignment_Calculation_Variable_Assignment_%520211022
					ETP_FUND_Rate_Array[0] = Convert.ToDouble( ZERO );
							#endregion Node:Assignment_Calculation_Variable_Assignment_%520211022

    #line hidden

							#region Node:Assignment_Calculation_Variable_Assignment_%520211024
					ETP_FUND_Rate_Restart_Array[0] = Convert.ToDouble( ZERO );
							#endregion Node:Assignment_Calculation_Variable_Assignment_%520211024

    #line hidden

							#region Node:Assignment_Calculation_Variable_Assignment_%520211026
					ETP_FUND_IssueAge_Array[0] = Convert.ToInt32( IntegerCHEAT0 );
							#endregion Node:Assignment_Calculation_Variable_Assignment_%520211026

    #line hidden
						}
						#endregion Node:Conditional_ConditionalBlock_%520211016

    #line hidden
					}
					#endregion Node:Conditional_ConditionalBlock_%520210997

    #line hidden

					#region Node:Conditional_ConditionalBlock_%520211037
					if ( RemainingToBeRemoved < OldETPFUNDFA )
					{
						#region Node:Assignment_Calculation_Variable_Assignment_%520211039
					// Partial trim. The fund layer keeps its face amount minus what remained, e.g.
					// 30000 - 15000 = 15000.
					OldETPFUNDFA = OldETPFUNDFA - RemainingToBeRemoved;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520211039

    #line hidden

						#region Node:Assignment_Calculation_Variable_Assignment_%520211041
					MinOfFAandRemaining = RemainingToBeRemoved;
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520211041

    #line hidden

						#region Node:Assignment_Calculation_Variable_Assignment_%520211043
					ETP_FUND_FA_Array[ETPULCount - IntegerOne - IndexCS] = Convert.ToDouble( OldETPFUNDFA );
						#endregion Node:Assignment_Calculation_Variable_Assignment_%520211043

    #line hidden
					}
					#endregion Node:Conditional_ConditionalBlock_%520211037

    #line hidden

					#region Node:Assignment_Calculation_Variable_Assignment_%520211065
			// What remains drops by the amount taken in this pass, either the whole layer or all
			// of what remained.
			RemainingToBeRemoved = Convert.ToDouble( RemainingToBeRemoved - MinOfFAandRemaining );
					#endregion Node:Assignment_Calculation_Variable_Assignment_%520211065

    #line hidden

					#region Node:Conditional_ConditionalBlock_%520211067
					if ( RemainingToBeRemoved == ZERO )
					{
						#region Node:Conditional_IfBreak_Node_1812928294
					break;
						#endregion Node:Conditional_IfBreak_Node_1812928294

    #line hidden
					}
					#endregion Node:Conditional_ConditionalBlock_%520211067

    #line hidden
				}
				#endregion Node:Conditional_UsAForLoop_-_Count_1049313979

    #line hidden

				#region Node:Assignment_Calculation_Variable_Assignment_%520211069
			// All five fund arrays are stored back under their keys, including any clones.
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_FUND_FA_ArrayKey", ETP_FUND_FA_Array );
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520211069

    #line hidden

				#region Node:Assignment_Calculation_Variable_Assignment_%520211071
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_FUND_Duration_ArrayKey", ETP_FUND_Duration_Array );
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520211071

    #line hidden

				#region Node:Assignment_Calculation_Variable_Assignment_%520211073
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_FUND_Rate_ArrayKey", ETP_FUND_Rate_Array );
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520211073

    #line hidden

				#region Node:Assignment_Calculation_Variable_Assignment_%520211075
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey", ETP_FUND_Rate_Restart_Array );
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520211075

    #line hidden

				#region Node:Assignment_Calculation_Variable_Assignment_%520211077
			AsHelper.CollectionSetValue( ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey", ETP_FUND_IssueAge_Array );
				#endregion Node:Assignment_Calculation_Variable_Assignment_%520211077

    #line hidden
			}
    #endregion Node:Conditional_ConditionalBlock_%570539002

    #line hidden

    #region Node:Execution___ExecuteTheCalculationGraph_%520211166
			// Passes the updated layer collection to the blended-rates function. The local
			// reference is replaced by what it returns, so the store below saves that result.
			ETPsDataCollection = Function_ULIllustrationGetETPBlendedRates.Execute(illusCtx, ETPsDataCollection);
    #endregion Node:Execution___ExecuteTheCalculationGraph_%520211166

    #line hidden

    #region Node:Calculation_ExecuteCalculationGraph_MasterCalculationGraph_%520211232
			// Puts the updated ETP collection back into the scenario under its original key.
			AsHelper.CollectionSetValue( ScenarioDataCollection, "ETPsDataCollectionKey", ETPsDataCollection );
    #endregion Node:Calculation_ExecuteCalculationGraph_MasterCalculationGraph_%520211232

    #line hidden

			// The same scenario instance that was passed in, now holding the rounded targets and
			// the updated ETP collection.
			return ScenarioDataCollection;
}       
    }
}
