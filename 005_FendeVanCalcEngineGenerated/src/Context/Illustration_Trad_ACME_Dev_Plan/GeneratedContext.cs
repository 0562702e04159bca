/*
 * Holds the working state of one calculation as public fields, with no constructor body, methods
 * or property logic. The fields fall into scalar inputs and intermediates, per-year lists, keyed
 * maps, input collections, and loop cursors paired with the lists they walk. Every reference field
 * starts null and every number or Boolean starts at zero or false until some caller assigns it.
 * Any code that reads, sums or indexes a field therefore depends on an earlier step having filled
 * it. The class itself has no reset step, so values written during one use of an instance remain
 * for the next.
 */
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Interface;

namespace FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan
{
	/// <summary>
	/// The attribute attaches a fixed identifier string to this type as metadata, which reflection
	/// reads back, for example through typeof(GeneratedContext).GetCustomAttributes. Editing the
	/// literal changes what every such lookup returns. Everything under the Properties region is
	/// declared as a public field rather than a property, so Type.GetFields lists these members and
	/// Type.GetProperties returns none of them.
	/// </summary>
	[TransactionGuid("4c22a330-f39b-47b3-9218-5b06510d2a2e")]
	public class GeneratedContext : IGeneratedContext
	{
		#region Properties
			/// <summary>
			/// These segment strings start null. Any that carries a number, such as
			/// SegmentUnisexMalePercent, has to be parsed before arithmetic. Double.Parse throws
			/// ArgumentNullException on null and FormatException on text like "abc", while
			/// Double.TryParse returns false and yields 0 for both. Parsing follows the current
			/// culture unless one is passed, so "0.5" and "0,5" can read differently on different
			/// machines.
			/// </summary>
			public String SegmentUnisexRateType;
			public String Gender;
			public String SegmentUnisexMalePercent;
			public String Band;
			public String SegmentProductCodeForRateDescription;
			public String SegmentRateDescription;
			public String OverrideSegmentProductCode;
			public String OverrideSegmentRateDescription;
			/// <summary>
			/// Both fields are Int32 and start at 0. C# has no implicit conversion from Int32 to
			/// bool, so any test on them must be an explicit comparison such as "!= 0". A 0 left by
			/// an instance that was never assigned cannot be told apart from a 0 written on
			/// purpose.
			/// </summary>
			public Int32 OverrideSegmentOverrideTest;
			public Int32 RateOverrideLoopTwo;
			/// <summary>
			/// Ages and durations are Int32, so arithmetic on them truncates toward zero. For
			/// example, an attained age of 45 and an issue age of 30 give (45 - 30) / 2 = 7, not
			/// 7.5. A Double result needs one operand to be Double first, as in (45 - 30) / 2.0 =
			/// 7.5.
			/// </summary>
			public Int32 SegmentIssueAge;
			public Int32 SegmentAttainedAge;
			public String Smoke;
			public String Risk;
			public Int32 SegmentDuration;
			public String MortalityAssumption;
			public String TermPeriod;
			public String GuaranteePeriod;
			public String ROPIndicator;
			public String WaiverIndicator;
			public String SegmentBenefitPeriod;
			/// <summary>
			/// NumOfArrayElements is a count that starts at 0, so a loop bounded by it before
			/// assignment runs zero times. A List&lt;T&gt; holding n elements accepts indexes 0
			/// through n - 1. With five elements, index 5 throws ArgumentOutOfRangeException.
			/// </summary>
			public Int32 NumOfArrayElements;
			/// <summary>
			/// Double division by zero does not throw. 100.0 / 0.0 yields PositiveInfinity and 0.0
			/// / 0.0 yields NaN. NaN compares false with everything, including itself, so a NaN
			/// rate fails every threshold test in both directions and passes silently into later
			/// sums.
			/// </summary>
			public Double IRROnNetEstateValue;
			public Int32 IssueAge;
			public String SegmentIssueAgeTxt;
			public Int32 AttainedAge;
			public Int32 MaximumAvailableIssueAge;
			public Int32 Duration;
			/// <summary>
			/// The three dates are nullable and start null. Arithmetic on them uses lifted
			/// operators: PolicyIssueDate - PolicyCreationDate is a TimeSpan? that is null whenever
			/// either side is null, and it does not throw. Reading .Value on a null date throws
			/// InvalidOperationException.
			/// </summary>
			public DateTime? PolicyCreationDate;
			public DateTime? PolicyIssueDate;
			public DateTime? RatesEffectiveDate;
			/// <summary>
			/// These hold text copies of the Int32 ages and duration above, for example
			/// 45.ToString() gives "45". They are separate fields, so assigning SegmentIssueAge
			/// later leaves SegmentIssueAgeString at its old text until it is reassigned too. Text
			/// and number can therefore disagree inside one instance.
			/// </summary>
			public String SegmentIssueAgeString;
			public String SegmentAttainedAgeString;
			public String SegmentDurationString;
			public String IntegerCriteria;
			public Double Rate;
			public Int32 AddIssueAgeRatesLoopIndex;
			/// <summary>
			/// The list reference starts null, so Count or Add on it throws NullReferenceException
			/// until a list is assigned. Entries are Double?, so a list can hold gaps. Adding with
			/// lifted operators propagates them: 100.0 + null gives null, not 100.0. Reading .Value
			/// of a null entry throws InvalidOperationException.
			/// </summary>
			public List<Double?> RateArray;
			public String Criteria4;
			public Int32 AdjustedSegmentTotalDuration;
			public Int32 SegmentFinalRateYear;
			public List<Int32?> RateEndPointsArray;
			public Int32 EndPointsCount;
			/// <summary>
			/// MinDuration starts at 0, not Int32.MaxValue. If candidates are compared with it
			/// before it gets a first value, no positive candidate can be smaller, and 0 survives
			/// as the minimum. DurationReached, the loop index and CurrentDuration also start at 0
			/// on a new instance.
			/// </summary>
			public Int32 DurationReached;
			public Int32 MinDuration;
			public Int32 FindMinimumLoopIndex;
			public Int32 CurrentDuration;
			public Int32 SegmentTotalDuration;
			public Int32 SegmentMaturityAge;
			public Int32 SegmentArraySize;
			public Int32 RateArraySize;
			public Int32 ArraySize;
			public Int32 RatesStarted;
			public Int32 PutTogetherRatesLoopIndex;
			public Double CurrentRate;
			public Int32 CurrentSegmentRateArrayIndex;
			public List<Double?> SegmentRateArray;
			/// <summary>
			/// These named constants are ordinary mutable fields, not const or readonly, and each
			/// holds its type's default until assigned. ONE_INTEGER reads 0, ONE_DECIMAL 0.0, TRUE
			/// false, CHECKED and YES null. INFINITY_DECIMAL reads 0.0, not
			/// Double.PositiveInfinity. Any assignment anywhere changes them for the rest of the
			/// instance's life, and a loop running while i &lt; ONE_INTEGER runs zero times until
			/// one is set.
			/// </summary>
			public Double INFINITY_DECIMAL;
			public Int32 ONE_INTEGER;
			public Double ONE_DECIMAL;
			public Double ZERO_DECIMAL;
			public Int32 ZERO_INTEGER;
			public Int32 NEG_ONE_INTEGER;
			public Double NEG_ONE_DECIMAL;
			public String CHECKED;
			public String UNCHECKED;
			/// <summary>
			/// C# is case-sensitive, so these Boolean fields and the Int32 fields True and False
			/// further down are four separate members of two types. Before assignment TRUE == FALSE
			/// holds, because both read false. Assigning TRUE leaves True untouched.
			/// </summary>
			public Boolean TRUE;
			public Boolean FALSE;
			public String YES;
			public String NO;
			public Int32 TRIGGERED;
			public Int32 NOT_TRIGGERED;
			public String NOT_APPLIES;
			public Double HARD_CODED_RATE;
			public Int32 TWO_INTEGER;
			public String InformatoryMessage;
			/// <summary>
			/// True and False are Int32 and both start at 0, so True == False until at least one is
			/// assigned. Int32 values cannot stand in an if condition without a comparison.
			/// </summary>
			public Int32 True;
			public Int32 False;
			/// <summary>
			/// These hold text, and text sorts by character, not by number. An ordinal comparison
			/// puts "10" before "9" because '1' is less than '9'. Range tests on numeric strings
			/// need parsing first.
			/// </summary>
			public String ZeroOne;
			public String OneNine;
			public Int32 MaxCoverages;
			public Int32 MaxBenefits;
			public Int32 HeadOfficeFlag;
			/// <summary>
			/// PaymentMode is text and PaymentModeNumber a Double. Nothing in this class links
			/// them, so changing one leaves the other as it was. Dividing by PaymentModeNumber
			/// while it still holds 0.0 gives Infinity instead of an exception, for example 1200.0
			/// / 0.0.
			/// </summary>
			public String PaymentMode;
			public Double CommissionOverride;
			public String PaymentMethod;
			public String LoanInterestCapitalize;
			public String UpSell;
			public String MultipleADBFaceAmount;
			public Double PaymentModeNumber;
			public String AnnualDirectBillModeMethod;
			public String IssueStateCode;
			public String PlanName;
			public String WaiverAIIndicator;
			public String AIIndicator;
			public Double AccumulatedPremium;
			public Double BOYBaseAccumulatedPremium;
			public Double EOYBaseAccumulatedPremium;
			public Double LoanPrincipal;
			public Double SegmentRateOverride;
			public Int32 Lapse;
			public Int32 CTRExists;
			public Int32 AIExists;
			public Int32 LapseYear;
			public Double AISurrenderIndex10Year;
			public Double AISurrenderIndex20Year;
			public Double AINetPaymentIndex10Year;
			public Double AINetPaymentIndex20Year;
			public Double CTRSurrenderIndex10Year;
			public Double CTRSurrenderIndex20Year;
			public Double CTRNetPaymentIndex10Year;
			public Double CTRNetPaymentIndex20Year;
			/// <summary>
			/// Field order has no effect on behaviour, so the interleaved begin and end dates mean
			/// nothing by their position. Each starts null. Lifted comparisons with a null operand
			/// return false in both directions: with an unset begin date, both begin &lt; d and
			/// begin &gt;= d are false. A range test on an unset date fails without throwing.
			/// </summary>
			public DateTime? SumInsuredYr1BeginDate;
			public DateTime? SumInsuredYr2BeginDate;
			public DateTime? SumInsuredYr1EndDate;
			public DateTime? SumInsuredYr3BeginDate;
			public DateTime? SumInsuredYr2EndDate;
			public DateTime? SumInsuredYr4BeginDate;
			public DateTime? SumInsuredYr3EndDate;
			/// <summary>
			/// MonthInYear is Double while MonthDuration is Int32, and the two divide differently.
			/// MonthDuration / 12 with 18 months gives 1, while MonthDuration / 12.0 or MonthInYear
			/// / 12 with 18.0 gives 1.5. Mixing an Int32 and a Double widens the Int32 to Double
			/// before the operation.
			/// </summary>
			public Double MonthInYear;
			public Int32 MonthDuration;
			public Int32 SolvingForFace;
			public Double YearEndCummulativePremiumPaid;
			public Double MaximumCovFace;
			public Int32 MaximumIssueAge;
			public Int32 MaximumOWPremWaived;
			/// <summary>
			/// The Int32? index lists and the Double? value lists are independent objects. Nothing
			/// here keeps their lengths equal, so walking two of them with one index is valid only
			/// up to the shorter Count.
			/// </summary>
			public List<Int32?> MonthlySummIndexArray;
			public List<Int32?> MonthlyCummulativePremiumPaidIndexArray;
			public List<Double?> MonthlyCummulativePremiumPaidArray;
			public List<Double?> MonthlySummYearOneArray;
			public List<Double?> MonthlySummYearTwoArray;
			public String PolicyProductCode;
			public Double PolicyFee;
			public String ExtraType;
			public Int32 Flag_OwnerWaiverPremiumExceeded;
			public Int32 Flag_TDBWaiverPremiumExceeded;
			public Int32 Flag_SolvedFaceOutsideLimits;
			public Double TDWRateClient1;
			public Double TDWRateClient2;
			public Double BenCostClient1;
			public Double BenCostClient2;
			public Int32 Flag_RiskClassModified;
			/// <summary>
			/// Both limits start at 0.0. A test of the form minimum &lt;= x &amp;&amp; x &lt;=
			/// maximum, run before either is assigned, accepts only x == 0.0 and rejects every
			/// positive face amount.
			/// </summary>
			public Double MinimumFaceAmount;
			public Double MaximumFaceAmount;
			public Int32 NumberOfQuickCompares;
			public String QuickCompare_Base10;
			public String QuickCompare_Base15;
			public String QuickCompare_Base20;
			public String QuickCompare_Base30;
			public List<Double?> QuickCompareBaseUnratedPremiumArray;
			public Int32 ADBFaceDecrease;
			public Int32 AIFaceDecrease;
			public Int32 CIFaceDecrease;
			public Int32 CTRFaceDecrease;
			public Int32 SegmentCountDebugVariable;
			/// <summary>
			/// Each loop cursor pairs an Object slot for the current item with an Int32 index and
			/// count. The Object slot needs a cast before use: a direct cast to the wrong type
			/// throws InvalidCastException, while "as" yields null instead. The index starts at 0,
			/// which is also the first valid list position.
			/// </summary>
			public Object ProductInfoLoopObject;
			public Int32 ProductInfoLoopIndex;
			public Int32 ProductInfoLoopCount;
			/// <summary>
			/// Values in Dictionary&lt;String, Object&gt; maps are boxed, and unboxing must match
			/// the stored type exactly. A boxed Double 5.0 cast straight to Int32 throws
			/// InvalidCastException, while (Int32)(Double)value gives 5. Reading a missing key
			/// through the indexer throws KeyNotFoundException; TryGetValue returns false instead.
			/// </summary>
			public Dictionary<String, Object> AllSegmentsProductPeriodMap;
			public String SegmentProductCode;
			public String TypeCode;
			public String SegmentLayerNum;
			public Dictionary<String, Object> SegmentProductPeriodMap;
			public String BaseProductCode;
			public String WaiverProductCode;
			public String ScenarioProductAbreviation;
			public Object LoopBaseSegmentObject;
			public Int32 LoopBaseSegmentIndex;
			public DateTime? SegmentIssueDate;
			public Int32 BaseIssueAge;
			public DateTime? SegmentMaturityDate;
			public DateTime? BaseMaturityDate;
			public Object LoopSegmentMaturityDateObject;
			public Int32 LoopSegmentMaturityDateIndex;
			public String LoopSegmentMaturityDate_SegmentGUID;
			public Int32 LoopSegmentMaturityDateCount;
			public Dictionary<String, Object> SegmentMaturityDateMap;
			/// <summary>
			/// Subtracting two DateTime values gives a TimeSpan whose Days property drops any part
			/// day, so a gap of 1.5 days reads 1, and TotalDays reads 1.5. With nullable dates,
			/// .Value is needed before subtracting into this Int32, and it throws if a date is
			/// null.
			/// </summary>
			public Int32 DaysToBaseMaturityDate;
			public List<DateTime?> SegmentMaturityDateArray;
			/// <summary>
			/// Lists are reference types. Assigning one list field to another makes both names
			/// refer to the same list, so an Add or an element write through either shows in both.
			/// An independent copy needs new List&lt;Double?&gt;(source), which copies the entries
			/// at that moment.
			/// </summary>
			public List<Double?> PolicyAnnualizedModalPremiumArray;
			public List<Double?> PolicyAnnualPremiumArray;
			public List<Double?> PremiumArrayForCostIndices;
			public List<Double?> CashValueArray;
			public List<Double?> DeathBenefitArray;
			public List<Double?> GuaranteDeathBenefitArray;
			public List<Double?> CTRPremiumArrayForCostIndices;
			public List<Double?> CTRDeathBenefitArray;
			public List<Double?> CTRCashValueArray;
			public List<Double?> BaseCashValueArray;
			public List<Double?> AIPremiumArrayForCostIndices;
			public List<Double?> AICashValueArray;
			public List<Double?> AIDeathBenefitArray;
			public List<Double?> LoanBalanceArray;
			public List<Double?> LoanInterestPaidArray;
			public List<Double?> LoanTotalAnnualInterestArray;
			public List<Double?> LoanDistributionArray;
			public List<Double?> PolicyAttainedAgeArray;
			public List<Double?> PolicyEOYAttainedAgeArray;
			public List<Double?> PolicyDurationArray;
			public List<Double?> AIGuaranteedPremiumArray;
			public List<Double?> CITotalPremiumArray;
			public List<Double?> BaseGuaranteedAnnualPremiumArray;
			public List<Double?> RidersAnnualPremiumArray;
			public List<Double?> TotalCumulativeNCPIAmountArray;
			public List<Double?> BaseFlatExtraCommissionArray;
			/// <summary>
			/// There are exactly fifteen numbered coverage triples, each made of a death benefit, a
			/// modal premium and a modal premium without RPB. A sixteenth coverage has no field. C#
			/// cannot build a field name at run time except through reflection, so code picking a
			/// coverage by number has to branch over these names.
			/// </summary>
			public List<Double?> Coverage1DeathBenefitArray;
			public List<Double?> Coverage1ModalPremiumArray;
			public List<Double?> Coverage1ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage2DeathBenefitArray;
			public List<Double?> Coverage2ModalPremiumArray;
			public List<Double?> Coverage2ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage3DeathBenefitArray;
			public List<Double?> Coverage3ModalPremiumArray;
			public List<Double?> Coverage3ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage4DeathBenefitArray;
			public List<Double?> Coverage4ModalPremiumArray;
			public List<Double?> Coverage4ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage5DeathBenefitArray;
			public List<Double?> Coverage5ModalPremiumArray;
			public List<Double?> Coverage5ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage6DeathBenefitArray;
			public List<Double?> Coverage6ModalPremiumArray;
			public List<Double?> Coverage6ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage7DeathBenefitArray;
			public List<Double?> Coverage7ModalPremiumArray;
			public List<Double?> Coverage7ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage8DeathBenefitArray;
			public List<Double?> Coverage8ModalPremiumArray;
			public List<Double?> Coverage8ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage9DeathBenefitArray;
			public List<Double?> Coverage9ModalPremiumArray;
			public List<Double?> Coverage9ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage10DeathBenefitArray;
			public List<Double?> Coverage10ModalPremiumArray;
			public List<Double?> Coverage10ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage11DeathBenefitArray;
			public List<Double?> Coverage11ModalPremiumArray;
			public List<Double?> Coverage11ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage12DeathBenefitArray;
			public List<Double?> Coverage12ModalPremiumArray;
			public List<Double?> Coverage12ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage13DeathBenefitArray;
			public List<Double?> Coverage13ModalPremiumArray;
			public List<Double?> Coverage13ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage14DeathBenefitArray;
			public List<Double?> Coverage14ModalPremiumArray;
			public List<Double?> Coverage14ModalPremiumWithoutRPBArray;
			public List<Double?> Coverage15DeathBenefitArray;
			public List<Double?> Coverage15ModalPremiumArray;
			public List<Double?> Coverage15ModalPremiumWithoutRPBArray;
			public List<Double?> TotalIRRonDeathArray;
			/// <summary>
			/// Int32 values in this map default to 0 only through TryGetValue's out parameter. The
			/// indexer throws KeyNotFoundException for an absent key, and Add throws
			/// ArgumentException when the key already exists. Setting through the indexer
			/// overwrites silently.
			/// </summary>
			public Dictionary<String, Int32> AllFlags_TDBWaiverPremiumExceeded;
			public Double ModalFactor;
			public Double AnnualizingFactor;
			public Dictionary<String, Object> AllCoveragesDeathBenefit;
			public List<Double?> TotalBaseDeathBenefitArray;
			/// <summary>
			/// String values in these maps may be null even when the key exists, so a successful
			/// lookup does not guarantee usable text. Two different keys can map to the same party
			/// ID.
			/// </summary>
			public Dictionary<String, String> AllCoveragesPartyID;
			public Dictionary<String, String> AllBenefitsPartyID;
			public Dictionary<String, Int32> AllCoveragesSeqNum;
			public Dictionary<String, Int32> AllBenefitsClientSeqNum;
			public Dictionary<String, Int32> AllCoveragesBand;
			public Dictionary<String, Int32> AllCoveragesTermLength;
			public Dictionary<String, Double> AllCoveragesPermRating;
			public Dictionary<String, Double> AllCoveragesStdT10PermRating;
			public Dictionary<String, Double> AllCoveragesPermFlat;
			public Dictionary<String, Double> AllCoveragesTempFlat;
			public Dictionary<String, Int32> AllCoveragesTempFlatDuration;
			public Dictionary<String, Double> AllCoveragesPermRatingJoint;
			public Dictionary<String, Double> AllCoveragesPermFlatJoint;
			public Dictionary<String, Double> AllCoveragesTempFlatJoint;
			public Dictionary<String, Int32> AllCoveragesTempFlatDurationJoint;
			public Dictionary<String, Double> AllBenefitsPermRating;
			/// <summary>
			/// When a map's Object value holds a List&lt;Double?&gt;, the map stores the reference,
			/// not a copy. The same list added under two keys, or also kept in one of the Array
			/// fields, changes everywhere at once when its entries are written.
			/// </summary>
			public Dictionary<String, Object> AllCoveragesBaseInitialRate;
			public Dictionary<String, Object> AllCoveragesBaseRenewalRate;
			public Dictionary<String, Object> AllCoveragesBaseRate;
			public Dictionary<String, Object> AllCoveragesClientAge;
			public Dictionary<String, Object> AllCoveragesBaseAnnualPremium;
			/// <summary>
			/// Each single and Joint list pair is two separate objects. Writing a year into one
			/// does not fill the other, and their Counts can differ.
			/// </summary>
			public List<Double?> CoverageBaseAnnualPremiumArray;
			public List<Double?> CoverageBaseAnnualPremiumJointArray;
			public Dictionary<String, Object> AllCoveragesTotalBaseAnnualPremium;
			public Dictionary<String, Object> AllCoveragesBaseModalPremium;
			public List<Double?> CoverageBaseModalPremiumArray;
			public List<Double?> CoverageBaseModalPremiumJointArray;
			public Dictionary<String, Object> AllCoveragesTotalBaseModalPremium;
			public Dictionary<String, Object> AllCoveragesBaseUnratedPremium;
			public List<Double?> CoverageBaseUnratedPremiumJointArray;
			public Dictionary<String, Object> AllCoveragesBaseUnratedModalPremium;
			public List<Double?> CoverageBaseUnratedModalPremiumJointArray;
			public Dictionary<String, Object> AllCoveragesBaseRatedExtraPremium;
			public List<Double?> CoverageBaseRatedExtraPremiumArray;
			public List<Double?> CoverageBaseRatedExtraPremiumJointArray;
			public Dictionary<String, Object> AllCoveragesBaseRatedExtraModalPremium;
			public List<Double?> CoverageBaseRatedExtraModalPremiumJointArray;
			public Dictionary<String, Object> AllCoveragesBasePermFlatExtraPremium;
			public List<Double?> CoverageBasePermFlatExtraPremiumArray;
			public List<Double?> CoverageBasePermFlatExtraPremiumJointArray;
			public Dictionary<String, Object> AllCoveragesBasePermFlatExtraModalPremium;
			public List<Double?> CoverageBasePermFlatExtraModalPremiumArray;
			public List<Double?> CoverageBasePermFlatExtraModalPremiumJointArray;
			public Dictionary<String, Object> AllCoveragesBaseTempFlatExtraPremium;
			public List<Double?> CoverageBaseTempFlatExtraPremiumArray;
			public List<Double?> CoverageBaseTempFlatExtraPremiumJointArray;
			public Dictionary<String, Object> AllCoveragesBaseTempFlatExtraModalPremium;
			public List<Double?> CoverageBaseTempFlatExtraModalPremiumArray;
			public List<Double?> CoverageBaseTempFlatExtraModalPremiumJointArray;
			public Dictionary<String, Object> AllCoveragesNCPIRate;
			public List<Double?> CoverageNCPIRateJointArray;
			public Dictionary<String, Object> AllCoveragesNCPIRateNS;
			public List<Double?> CoverageNCPIRateNSArray;
			public List<Double?> CoverageNCPIRateJointNSArray;
			public Dictionary<String, Object> AllCoveragesNCPIRateSM;
			public List<Double?> CoverageNCPIRateSMArray;
			public List<Double?> CoverageNCPIRateJointSMArray;
			public Dictionary<String, Object> AllCoveragesNCPIAmount;
			public List<Double?> CoverageYearlyNCPIAmountJointArray;
			public List<Double?> PremiumForIRRArray;
			/// <summary>
			/// Commission rate maps and their segment arrays follow the same boxing rule as the
			/// other Object maps. A rate stored as boxed Double must be unboxed as Double before
			/// any conversion.
			/// </summary>
			public Dictionary<String, Object> AllSegmentsUnratedCommissionRate;
			public List<Double?> SegmentUnratedCommissionRateArray;
			public Dictionary<String, Object> AllSegmentsRatedCommissionRate;
			public List<Double?> SegmentRatedCommissionRateArray;
			public Dictionary<String, Object> AllSegmentsFlatExtraCommissionRate;
			public List<Double?> SegmentFlatExtraCommissionRateArray;
			public Dictionary<String, Object> AllCoveragesBaseUnratedCommissionablePremium;
			public List<Double?> CoverageBaseUnratedCommissionablePremiumJointArray;
			public Dictionary<String, Object> AllCoveragesBaseRatedExtraCommissionablePremium;
			public List<Double?> CoverageBaseRatedExtraCommissionablePremiumJointArray;
			public Dictionary<String, Object> AllCoveragesBasePermFlatExtraCommissionablePremium;
			public List<Double?> CoverageBasePermFlatExtraCommissionablePremiumJointArray;
			public Dictionary<String, Object> AllCoveragesBaseTempFlatExtraCommissionablePremium;
			public List<Double?> CoverageBaseTempFlatExtraCommissionablePremiumJointArray;
			public Dictionary<String, Object> AllCoveragesBaseUnratedCommission;
			public List<Double?> CoverageBaseUnratedCommissionJointArray;
			public Dictionary<String, Object> AllCoveragesBaseRatedExtraCommission;
			public List<Double?> CoverageBaseRatedExtraCommissionJointArray;
			public Dictionary<String, Object> AllCoveragesBasePermFlatExtraCommission;
			public List<Double?> CoverageBasePermFlatExtraCommissionJointArray;
			public Dictionary<String, Object> AllCoveragesBaseTempFlatExtraCommission;
			public List<Double?> CoverageBaseTempFlatExtraCommissionJointArray;
			public Dictionary<String, Object> AllBenefitsCommissionablePremium;
			public Dictionary<String, Object> AllBenefitsCommission;
			public List<Double?> BenefitCommissionArray;
			public List<Double?> TotalBenefitsCommissionArray;
			public Dictionary<String, Object> AllCoveragesStdT10InitialRate;
			public List<Double?> CoverageStdT10InitialRateArray;
			public Dictionary<String, Object> AllCoveragesStdT10RenewalRate;
			public List<Double?> CoverageStdT10RenewalRateArray;
			public Dictionary<String, Object> AllCoveragesStdT10Cost;
			public List<Double?> Coverage1StdT10CostJointArray;
			public Dictionary<String, Object> AllCoveragesRPBCost;
			public List<Double?> Coverage1RPBCostJointArray;
			public List<String> BenefitTypeArray;
			public List<String> BenefitOWTypeArray;
			public List<Double?> BenefitOWPremiumWaivedArray;
			/// <summary>
			/// The Display maps hold Double values directly, so no unboxing is needed, while the QC
			/// and SolveFor maps beside them hold Object and do need it. Mixing the two kinds under
			/// one helper needs a conversion step for the Object maps.
			/// </summary>
			public Dictionary<String, Object> AllBenefitsTDBPremiumWaived;
			public Dictionary<String, Object> AllBenefitsTDBPremiumWaived_QCMonthly;
			public Dictionary<String, Object> AllBenefitsTDBPremiumWaived_QCAnnual;
			public Dictionary<String, Double> AllBenefitsTDBPremiumWaived_DisplayMonthly;
			public Dictionary<String, Double> AllBenefitsTDBPremiumWaived_DisplayAnnually;
			public Dictionary<String, Double> AllClientsTDBPremium_QCMonthly;
			public Dictionary<String, Double> AllClientsTDBPremium_QCAnnually;
			public Dictionary<String, Object> AllBenefitsTDBPremiumWaived_SolveFor;
			public Dictionary<String, Object> AllADBPremiumArray;
			public Dictionary<String, Object> AllTDBPremiumArray;
			public Dictionary<String, Object> AllCTBPremiumArray;
			public Dictionary<String, Object> AllGIBPremiumArray;
			public Dictionary<String, Object> AllBVPPremiumArray;
			public Dictionary<String, Object> AllBenefitsRate;
			public List<Double?> BenefitRateArray;
			public Dictionary<String, Object> AllBenefitsAnnualPremium;
			public Dictionary<String, Object> AllBenefitsModalPremium;
			public List<Double?> TotalBenefitsModalPremiumArray;
			public List<Double?> PremiumArray;
			public Dictionary<String, Int32> AllCoveragesCovIDSeqNum;
			public Dictionary<String, Int32> AllCoveragesPartyIDSeqNum;
			public Dictionary<String, Int32> AllBenefitsPartyIDSeqNum;
			/// <summary>
			/// A compound update on a dictionary entry, such as map[key] += amount, reads the entry
			/// before writing it. It therefore throws KeyNotFoundException when the key is absent,
			/// rather than starting from 0.0. Plain assignment through the indexer adds a missing
			/// key without reading it.
			/// </summary>
			public Dictionary<String, Double> AllClientsTotalCoverageByClient;
			public Dictionary<String, String> AllClientsUWClassFromUI;
			public Dictionary<String, Double> TDWRateByClient;
			public Int32 FillArrayLoopIndex;
			public Dictionary<String, Object> AllCoveragesQuickCompareBaseInitialRate;
			public Dictionary<String, Object> AllCoveragesQuickCompareBaseInitialRateJoint;
			public Int32 CBOPeriod;
			public Int32 CBOPeriodCount;
			public List<Double?> CBOPercentageArray;
			public List<Double?> CashBackOptionAmountArray;
			public List<Double?> BOYBaseAccumulatedPremiumArray;
			public List<Double?> AccumulatedPremiumArray;
			/// <summary>
			/// The ADB and GIB scalars here are single Double slots, while the AllClients maps
			/// further down keep one value per client key. Writing the scalar does not update any
			/// map entry, and reading it gives whatever the last writer left there.
			/// </summary>
			public Double ADBAmount;
			public Double GIBAmount;
			public Double ADBCost;
			public Double GIBCost;
			public Double ADBRate;
			public Double GIBRate;
			public Int32 Flag_ADBLimitsExceeded;
			public Int32 Flag_ADBLimitsExceededJt;
			public Int32 Flag_GIBLimitsExceeded;
			public Int32 Flag_GIBLimitsExceededJt;
			public Dictionary<String, Double> AllClientsADBRateByClient;
			public Dictionary<String, Double> AllClientsADBAmountByClient;
			public Dictionary<String, Double> AllClientsADBCostByClient;
			public Dictionary<String, Double> AllClientsGIBRateByClient;
			public Dictionary<String, Double> AllClientsGIBAmountByClient;
			public Dictionary<String, Double> AllClientsGIBCostByClient;
			public Dictionary<String, Int32> AllClientsFlagADBByClient;
			public Dictionary<String, Int32> AllClientsFlagGIBByClient;
			public Dictionary<String, Object> MortalityDataCollection;
			public Dictionary<String, Object> ParentChildRateOverrideMap;
			public Dictionary<String, Object> UnisexAvailabilityMap;
			public Dictionary<String, Object> DeathBenefitOverrideMap;
			public Object InitializeLoopObject;
			public Int32 InitializeLoopIndex;
			public Int32 SegmentCount;
			public Dictionary<String, Object> AllSegmentsRateMap;
			public Dictionary<String, Object> AllSegmentsWaiverRateMap;
			public Dictionary<String, Object> AllSegmentsROPRateMap;
			public Dictionary<String, Object> AllSegmentsWROPRateMap;
			public Dictionary<String, Object> AllSegmentsCashValueRateMap;
			public Dictionary<String, Object> AllSegmentsCalculationRuleMap;
			public Dictionary<String, Object> AllSegmentsWaiverCalculationRuleMap;
			public Dictionary<String, Object> AllSegmentsROPCalculationRuleMap;
			public Dictionary<String, Object> AllSegmentsWROPCalculationRuleMap;
			public Dictionary<String, Object> PremiumGridMap;
			public Dictionary<String, Object> UnRoundedPremiumGridMap;
			public Dictionary<String, Object> TablePremiumGridMap;
			public Dictionary<String, Object> WaiverPremiumGridMap;
			public Dictionary<String, Object> ROPPremiumGridMap;
			public Dictionary<String, Object> WROPPremiumGridMap;
			public Dictionary<String, Object> AllSegmentsUnisexRateTypeRuleMap;
			public Dictionary<String, Object> AllSegmentsUnisexMalePercentRuleMap;
			public Dictionary<String, Object> SegmentCalculationRuleMap;
			public Double BaseSegmentAmount;
			public String BaseRisk;
			public String BaseGender;
			public String BaseSmoke;
			/// <summary>
			/// PolicyIssueAge is Double while IssueAge and BaseIssueAge are Int32. Int32 widens to
			/// Double implicitly, but the reverse needs an explicit cast that truncates toward
			/// zero: (Int32)45.9 is 45 and (Int32)(-0.5) is 0.
			/// </summary>
			public Double PolicyIssueAge;
			public String BaseSegmentProductCode;
			public Dictionary<String, Object> PolicyLoanRulesMap;
			public Int32 LevelRatePeriod;
			public String LevelGuaranteeRatePeriod;
			public String ProductCodeLevelGuaranteeRatePeriod;
			public Dictionary<String, Object> PolicyModalFactorCollection;
			public Dictionary<String, Object> PolicyFeeCollection;
			public String PolicyModeMethodKey;
			public Double PolicyModalFactor;
			public Double SelectedModePolicyModalFactor;
			public Double PolicyModalFee;
			public Double PolicyAnnualFee;
			/// <summary>
			/// List&lt;string&gt; and List&lt;String&gt; are the same type, because string is the
			/// C# alias for System.String. Either spelling can be assigned to the other without
			/// conversion. AvailableModeMethodCount is a separate Int32 and does not track this
			/// list's Count.
			/// </summary>
			public List<string> AvailableModeMethodArray;
			public Int32 AvailableModeMethodCount;
			public Int32 RiderIsAvailable;
			public String RiderIsAvailableTest;
			public String UnisexIndicator;
			public String UnisexRateType;
			public String UnisexMalePercentage;
			/// <summary>
			/// Both fields hold text and start null, whatever their names suggest. A test such as x
			/// == NinetyNine before assignment is true only when x is also null.
			/// </summary>
			public String NinetyNine;
			public String Zero;
			public String RatesAffectedByWaiverOfPremium;
			public String RatesAffectedByROP;
			public Int32 BenNumber;
			public Double TDWRATE;
			public Double OWRATE;
			public Object SegmentTDWInitLoopObject;
			public Int32 SegmentTDWInitLoopIndex;
			public String SegmentPartyID;
			public Object SegmentFaceAmountLoopObject;
			public Int32 SegmentFaceAmountLoopIndex;
			public Int32 SegmentClientSeqNum;
			public Int32 SegmentCovSeqNum;
			public String SegmentCovID;
			public String BaseRiskFromUI;
			public String SegmentLivesType;
			public String BaseRiskJt;
			public String BaseRiskJtFromUI;
			public String SegmentPartyIDJt;
			public List<Double?> CoverageBaseInitialRateArray;
			public List<Double?> CoverageBaseRenewalRateArray;
			public Double SegmentAmount;
			public List<Double?> ADBPremiumArray;
			public List<Double?> TDBPremiumArray;
			public List<Double?> GIBPremiumArray;
			public List<Double?> CTBPremiumArray;
			public List<Double?> BVPPremiumArray;
			public List<string> AllBenefitsCovID;
			public Int32 SegmentLastCalcYear;
			/// <summary>
			/// String equality with == compares ordinally and is case-sensitive, so "Male" ==
			/// "male" is false. A null string equals only null, and calling a method such as Trim
			/// or ToUpper on a null field throws NullReferenceException.
			/// </summary>
			public String RateLookupType;
			public String SegmentProductName;
			public String SegmentShortCode;
			public String BenNumberText;
			public String RateDescription;
			public String SegmentRateKey;
			public String PremSuffix;
			public Double BaseRate;
			public Int32 BaseRateLength;
			public List<Int32?> AllBenefitsDuration;
			public Double PermTableRating;
			public Double AccumulatedBenCostByClient;
			public Double BenCost_SolveFor;
			public Double RatedRate;
			public Double CTRRATE;
			public Double CTRAmount;
			public Double BVPRATE;
			public Double BVPAmount;
			public Double PPBRate;
			public Int32 SegmentBenSetupLoopIndex;
			public Int32 ClientAttainedAgeBOY;
			public Object SegmentPPBLoopObject;
			public Int32 SegmentPPBSetupLoopIndex;
			public Double PPBCost;
			public Object SolveLoopObject;
			public Int32 SolveLoopIndex;
			public Double DiscountingFactor;
			public Int32 NumberOfBands;
			public Int32 NumberOfPasses;
			public Double SegmentCOIRateOverride;
			public List<Double?> AllBandsRates;
			public Double PermTableRating1;
			public Double PermFlatExtraRate;
			public Double TempFlatExtraRate;
			/// <summary>
			/// The Jt fields repeat the single-life gender, smoking status, risk, issue age, rating
			/// and flat-extra slots for a second life. Each is its own field, so setting a
			/// single-life value never fills its Jt counterpart.
			/// </summary>
			public String GenderJt;
			public String SmokeJt;
			public String RiskJt;
			public Int32 IssueAgeJt;
			public Double SegmentCOIRateOverrideJointFTD;
			public List<Double?> AllBandsRatesJt;
			public Double PermTableRatingJt;
			public Double PermFlatExtraRateJt;
			public Double TempFlatExtraRateJt;
			/// <summary>
			/// Concatenating null into a string treats it as empty, so "a" + null is "a" and these
			/// text fields can be appended to before they are assigned. Each += builds a new string
			/// containing the old text, so the cost of appending grows with the accumulated length.
			/// </summary>
			public String DEBUG_SolvePassesLoopTrackingLoop;
			public Int32 SolvePassesLoopIndex;
			public Double ExceedingBenRate;
			public Double XSRate;
			public Double ADBCostJt;
			public Double GIBCostJt;
			public String DEBUG_SolveRate_Content;
			public String DEBUG_SolveRateJt_Content;
			public Int32 SolveBandLoopIndex;
			public Double SolveRate;
			public Double DEBUG_SolveRate1;
			public Double SolveRateJt;
			public Double DEBUG_SolveRateJt1;
			public Double GoalPaymentWithoutOWPremium;
			public Double AnnualGoalPaymentWithoutOWPremium;
			public Double OWPremiumGoalPaymentPortion;
			public Double GoalPaymentWithoutOWOrTDWPremium;
			public Double GoalPaymentWithoutTDWForClient1;
			public Double GoalPaymentWithoutTDWForClient2;
			public Double TDWPremiumGoalPaymentPortionClient1;
			public Double TDWPremiumGoalPaymentPortionClient2;
			public Double SolveFace;
			public Int32 SolveBand;
			public Int32 CovNumber;
			public Object SegmentRateArrayLoopObject;
			public Int32 RateArrayLoopIndex;
			public String SegmentParentTypeCode;
			public Int32 Client1Age;
			public Int32 SegmentBenefitPeriodInt;
			public Dictionary<String, Object> CurrentProductCodeCalculationRuleMap;
			public String BandCodeSelectionType;
			public String BasisType;
			public String CashValueType;
			public String SegmentProductCodeBackup;
			public List<string> AllCoveragesCovID;
			public Int32 SegmentIssueAge2;
			public String Gender1;
			public String Smoke1;
			public String Risk1;
			public Int32 SegmentIssueAge1;
			public String Gender2;
			public String Smoke2;
			public String Risk2;
			public Int32 TermLength;
			public String InitialSegmentProductCode;
			public String CovNumberText;
			public List<string> AllCoveragesTypeArray;
			public String InitialRenewal;
			public String IllustratedSegmentProductCode;
			/// <summary>
			/// Only coverage 1 has Joint rate arrays here. A second coverage with a joint life has
			/// no matching field of this shape.
			/// </summary>
			public List<Double?> Coverage1BaseInitialRateJointArray;
			public Double BaseRateJoint;
			public Int32 BaseRateJointLength;
			public List<Double?> Coverage1BaseRenewalRateJointArray;
			public List<Int32?> AllCoveragesDuration;
			public Double PermRating;
			public Double PermRating1;
			public Int32 TempFlatExtraDuration;
			public Double PermTableRatingJoint;
			public Double PermRating2;
			public Double PermFlatExtraRateJoint;
			public Double TempFlatExtraRateJoint;
			public Int32 TempFlatExtraDurationJoint;
			public Double StdT10BaseRate;
			public Int32 StdT10BaseRateLength;
			public Double StdT10BaseRateJoint;
			public Int32 StdT10BaseRateJointLength;
			public List<Double?> Coverage1StdT10InitialRateJointArray;
			public Double StdT10PermRating;
			public List<Double?> Coverage1StdT10RenewalRateJointArray;
			public String Smoker_Code;
			public String MortalityTableCollectionKey;
			public Dictionary<String, Object> MortalityTableCollection;
			public Int32 MortalityRateArrayLength;
			public Int32 MortalityDurationIndex;
			public Int32 MortalityDuration;
			public String MortalityRateKey;
			public Double MortalityRate;
			/// <summary>
			/// A list's capacity is not its Count. new List&lt;Double?&gt;(10) has room for ten
			/// entries but Count 0, so list[0] throws ArgumentOutOfRangeException until an entry is
			/// added. The Int32 length fields nearby are separate from the Counts of the lists
			/// beside them.
			/// </summary>
			public List<Double?> JuvMortalityRateArray;
			public Int32 MortalityRateArrayLength2;
			public List<Double?> JuvMortalityRateArray2;
			public Int32 ExtendLength;
			public List<Double?> MortalityRateArray2;
			public List<Double?> MortalityRateArray;
			public String InitialCode;
			public String RenewalCode;
			public Double AdultBaseIssueRate;
			public Int32 ProductMaturityAge;
			public Int32 ArrayLength;
			public Double AdultBaseIssueRate2;
			public String SegmentIssueAge2String;
			public Int32 ArrayLength2;
			public Double JuvBaseIssueRate;
			public Double JuvBaseIssueRate2;
			public String JuvRisk;
			public List<Double?> AdultBaseRenewalRate2Array;
			public List<Double?> JuvBaseRenewalRate2Array;
			public List<Double?> AdultBaseRenewalRateArray;
			public List<Double?> JuvBaseRenewalRateArray;
			public Int32 TermYear;
			public Double AdultBasePremiumRate;
			public Double JuvBasePremiumRate;
			public Double AdultBasePremiumRate2;
			public Double JuvBasePremiumRate2;
			public Int32 PremiumRateIndex;
			public Int32 OverrideIndex;
			public List<Double?> AdultBasePremiumRateArray;
			public List<Double?> JuvBasePremiumRateArray;
			public List<Double?> AdultBasePremiumRateArray2;
			public List<Double?> JuvBasePremiumRateArray2;
			public Double InterestFactor;
			public Double NPRRate;
			public Int32 YearIndex;
			public List<Double?> NPRMortalityRateArray2;
			public List<Double?> NPRMortalityRateArray;
			public Double NCPIRate;
			public List<Double?> CoverageNCPIRateArray;
			public List<Double?> NPRBasePremiumRateArray2;
			/// <summary>
			/// The COPY_ lists are independent only if they receive a new list. Assigning
			/// COPY_NPRBasePremiumRateArray = NPRBasePremiumRateArray shares one object, and a
			/// later write through either name changes both.
			/// </summary>
			public List<Double?> COPY_NPRBasePremiumRateArray;
			public List<Double?> COPY_NPRBasePremiumRateArray2;
			public List<Double?> NPRBasePremiumRateArray;
			/// <summary>
			/// Sums of Double present values carry binary rounding. Adding 0.1 ten times gives
			/// 0.9999999999999999 rather than 1.0, so accumulated totals should not be tested with
			/// == against an expected figure.
			/// </summary>
			public Double WholeSumPVBenefitAtIssue;
			public Double WholeSumPVPremiumAtIssue;
			public Double FutureSumPVBenefitAtIssue;
			public Double FutureSumPVPremiumAtIssue;
			public Double SurvivalRate;
			/// <summary>
			/// EffNPRCalculationYearIndex is Double while PVIndex and YearIndex are Int32. Using
			/// the Double to index a list needs an explicit cast, which truncates: (Int32)2.9
			/// selects position 2.
			/// </summary>
			public Double EffNPRCalculationYearIndex;
			public Int32 PVIndex;
			public Double NPRDiscountingFactor;
			public Double PVBenefitAtIssue;
			public Double NPRBasePremiumRate;
			public Double PVPremiumAtIssue;
			public Double NPRYearSurvival;
			public Double InterpolationFactor;
			public List<Double?> NPRRateArray;
			public Double PriorTotalCoverage;
			public Double NewTotalCoverage;
			public Int32 SegmentSetupLoopIndex;
			/// <summary>
			/// ClientAgeArray holds Int32? entries, so an age can be missing. CurrentLowest and
			/// NewLowest start at 0; if they are compared against positive ages before being
			/// seeded, no age can come out lower.
			/// </summary>
			public List<Int32?> ClientAgeArray;
			public Int32 CurrentLowest;
			public Int32 NewLowest;
			public List<Int32?> LowestCovStillInforceArray;
			public Double BenefitSegmentAmount;
			public Int32 SegmentADBAdjustLoopIndex;
			public Double InputDeathBenefit;
			public Int32 SegmentGIBAdjustLoopIndex;
			public List<Double?> CoverageDeathBenefitArray;
			public Double OUTPUT_DefaultBaseCOI1;
			public Double OUTPUT_DefaultBaseCOI2;
			/// <summary>
			/// There are six per-client TDB flags, numbered 1 to 6, and no slot for a seventh
			/// client. All six start at 0.
			/// </summary>
			public Int32 Client1_FlagTDBExceeded;
			public Int32 Client2_FlagTDBExceeded;
			public Int32 Client3_FlagTDBExceeded;
			public Int32 Client4_FlagTDBExceeded;
			public Int32 Client5_FlagTDBExceeded;
			public Int32 Client6_FlagTDBExceeded;
			/// <summary>
			/// A nullable date, null until set. DateTime.AddYears moves 29 February to 28 February
			/// in a year without that day, so anniversaries built by repeated AddYears from such a
			/// date stay on the 28th afterwards.
			/// </summary>
			public DateTime? PolicyAnniversaryDate;
			public Int32 MultipleADBProcessed;
			public Double CumulativeNCPIAmount;
			public Int32 Display_IllusYears;
			public Double ACBPremium;
			public Double AnnualPolicyFee;
			public Double MonthlyPolicyFee;
			public Double ModalPolicyFee;
			public Double MaxOWModalPremWaived;
			public Double MaxOWMonthlyPremWaived;
			public Double FullYearPolicyFee;
			/// <summary>
			/// AnnualLoopIndex and CurrentPolicyYear are separate Int32 fields. If one is the other
			/// plus an offset, the offset has to be applied in code, and both start at 0.
			/// </summary>
			public Int32 AnnualLoopIndex;
			public Int32 CurrentPolicyYear;
			public List<Int32?> PolicyYearArray;
			public Int32 AgeOfInsured;
			public List<Int32?> AgeOfInsuredArray;
			public Double PolicyModalPremium;
			public Double PolicyAnnualPremium;
			public Double RidersAnnualPremium;
			public Double PolicyAnnualizedModalPremium;
			public Double PolicyAnnualPremiumForCostIndices;
			public Double AISegmentAnnualPremiumForCostIndices;
			public Double CTRSegmentAnnualPremiumForCostIndices;
			public Double AISegmentDeathBenefitForCostIndices;
			public Double CTRSegmentDeathBenefitForCostIndices;
			public Double LoanInterestPaid;
			public Double LoanTotalAnnualInterest;
			public Double LoanDistribution;
			public Double AIGuaranteedPremium;
			public Double CITotalPremium;
			public Int32 CovIndex;
			public Int32 BenIndex;
			public Double TotalPolicyDeathBenefit;
			public Double TotalPolicyInsuranceModalPremium;
			public Double TotalModalBenefitPremium;
			public Double TotalModalPolicyPremium;
			public Double TotalUnratedPremium;
			public Double TotalUnratedModalPremium;
			public Double TotalYearlyNCPI;
			public Double TotalBaseUnratedCommission;
			public Double TotalBaseRatedCommission;
			public Double TotalBaseFlatExtraCommission;
			public Double TotalBenefitCommission;
			public Double TotalOWPremium;
			public Double TotalOWPremium_Monthly;
			public Double TotalOWPremium_Annual;
			public Double TotalOWPremium_DisplayMonthly;
			public Double TotalOWPremium_DisplayAnnually;
			public Double CoverageRPBMonthlyCost_QC;
			public Double CoverageRPBAnnualCost_QC;
			public Double TotalMonthlyBenefitPremium_QC;
			public Double TotalAnnualBenefitPremium_QC;
			public Double Display_PolicyAnnualPremium;
			public Double Display_PolicyMonthlyPremium;
			public Double DEBUG_AnnualPolicyFee;
			public String DEBUG_BenAnnPrem1Unrated_Contents;
			public String DEBUG_BenAnnPrem1Rated_Contents;
			public String DEBUG_BenefitAnnualPremium1;
			/// <summary>
			/// SegmentNumber and SegmentNumberText are independent, like the other number and text
			/// pairs. SegmentNumberText keeps its old text until it is reassigned after
			/// SegmentNumber changes.
			/// </summary>
			public Object SegmentPremiumCalcLoopObject;
			public Int32 PremArrayLoopIndex;
			public Int32 SegmentNumber;
			public String SegmentNumberText;
			public String SegmentPartyID_L1;
			public String SegmentPartyID_L2;
			public Int32 SegmentAttainedAgeBOY;
			public String CovIndexText;
			public Int32 TermNumber;
			public Int32 RateIndex;
			public List<Double?> Coverage1BaseRateJointArray;
			public List<Double?> CoverageBaseRateArray;
			public Double FaceAmount;
			public Double BaseUnratedPremium;
			public String DEBUG_BaseUnratedPremium;
			public Double BaseUnratedModalPremium;
			public Double BaseRatedPremium;
			public String DEBUG_BaseRatedPremium;
			public Double BaseRatedModalPremium;
			public Double PermFlatExtra;
			public Double BasePermFlatExtraPremium;
			public Double PermFlatExtraForNCPI;
			public String DEBUG_BasePermFlatExtraPremium;
			public Double BasePermFlatExtraModalPremium;
			public Double TempFlatExtra;
			public Int32 TempFlatDuration;
			public Double BaseTempFlatExtraPremium;
			public Double TempFlatExtraForNCPI;
			public String DEBUG_BaseTempFlatExtraPremium;
			public Double BaseTempFlatExtraModalPremium;
			public Double TotalBaseAnnualPremium;
			public String DEBUG_BaseUnratedPremium_Value;
			public String DEBUG_BaseRatedPremium_Value;
			public String DEBUG_BasePermFlatExtraPremium_Value;
			public String DEBUG_BaseTempFlatExtraPremium_Value;
			public Double BaseUnratedPremiumJoint;
			public String DEBUG_BaseUnratedPremiumJoint;
			public List<Double?> CoverageBaseUnratedPremiumArray;
			public Double BaseUnratedModalPremiumJoint;
			public List<Double?> CoverageBaseUnratedModalPremiumArray;
			public Double BaseRatedPremiumJoint;
			public String DEBUG_BaseRatedPremiumJoint;
			public Double BaseRatedModalPremiumJoint;
			public List<Double?> CoverageBaseRatedExtraModalPremiumArray;
			public Double CurrentPermFlatExtraRateJoint;
			public Double BasePermFlatExtraPremiumJoint;
			public String DEBUG_BasePermFlatExtraPremiumJoint;
			public Double BasePermFlatExtraModalPremiumJoint;
			public Double CurrentTempFlatExtraJoint;
			public Double BaseTempFlatExtraPremiumJoint;
			public String DEBUG_BaseTempFlatExtraPremiumJoint;
			public Double BaseTempFlatExtraModalPremiumJoint;
			public String DEBUG_BaseUnratedPremiumJoint_Value;
			public String DEBUG_BaseRatedPremiumJoint_Value;
			public String DEBUG_BasePermFlatExtraPremiumJoint_Value;
			public String DEBUG_BaseTempFlatExtraPremiumJoint_Value;
			public List<Double?> TotalBaseAnnualPremiumArray;
			public Double TotalBaseModalPremium;
			public List<Double?> TotalBaseModalPremiumArray;
			public Double TDBPremium;
			public Double TDBPremium_DisplayMonthly;
			public Double TDBPremium_DisplayAnnually;
			public String DEBUG_TotalBaseAnnualPremium;
			public List<Double?> BenefitTDBPremiumWaivedArrayJt;
			public Double FullYearFlatExtraForNCPI;
			public Double NCPI;
			public List<Double?> CoverageYearlyNCPIAmountArray;
			public Double Comm_BaseUnratedModalPremium;
			public Double BaseCommissionablePremium;
			public List<Double?> CoverageBaseUnratedCommissionablePremiumArray;
			public Double Comm_BaseRatedModalPremium;
			public Double BaseRatedCommissionablePremium;
			public List<Double?> CoverageBaseRatedExtraCommissionablePremiumArray;
			public Double BasePermFlatExtraCommissionablePremium;
			public List<Double?> CoverageBasePermFlatExtraCommissionablePremiumArray;
			public Double BaseTempFlatExtraCommissionablePremium;
			public List<Double?> CoverageBaseTempFlatExtraCommissionablePremiumArray;
			public Double CurrentCommissionRate;
			public Int32 CovSequenceNumber;
			public Int32 LowestSequenceNumber;
			public Double PolicyFeeCommission;
			public Double BaseUnratedCommission;
			public Double BaseRatedCommission;
			public List<Double?> BaseRatedExtraCommissionArray;
			public Double BasePermFlatExtraCommission;
			public List<Double?> CoverageBasePermFlatExtraCommissionArray;
			public Double BaseTempFlatExtraCommission;
			public List<Double?> CoverageBaseTempFlatExtraCommissionArray;
			public Double StdT10Rate;
			public Double StdT10RateJoint;
			public Double StdT10UnratedPremium;
			public Double StdT10RatedPremium;
			public Double CoverageStdT10Cost;
			public Double CoverageStdT10ModalCost;
			public Double StdT10UnratedPremiumJoint;
			public Double StdT10RatedPremiumJoint;
			public List<Double?> CoverageStdT10CostArray;
			public Double RPBPremium;
			public List<Double?> CoverageRPBCostArray;
			public String BenIndexText;
			public Double BenefitAnnualPremium;
			public Double BenefitMonthlyPremium;
			public Double BenefitModalPremium;
			public Double Comm_BenCommissionablePremium;
			public Double BenCommissionablePremium;
			public List<Double?> PPB_ModalPremiumArray;
			public Double TotalOWPremium_QCMonthly;
			public Double TotalOWPremium_QCAnnual;
			public Double TotalTDBModalPremium;
			public String DEBUG_BenAnnPrem2Unrated_Contents;
			public String DEBUG_BenAnnPrem2Rated_Contents;
			public String DEBUG_BenefitAnnualPremium2;
			public Object SegmentTDBCalcLoopObject;
			public Int32 SegmentTDBCalcLoopIndex;
			public Double TDBPremium_QCMonthly;
			public Double TDBPremium_QCAnnual;
			public Double PPBPremium;
			public Double PPBPremium_QCModal;
			public Int32 PPBPremium_QCModalLength;
			public Double PPBPremium_QCAnnual;
			public Double PPBPremium_QCMonthly;
			public Double EffectiveTDBPremium;
			public Double TDBModalFee;
			public Double TDBPremiumPlusFee;
			public Int32 ThisFlag_TDBWaiverPremiumExceeded;
			public Double BenefitsOnlyTDBPremiumWaived_QCMonthly;
			public Double BenefitsOnlyTDBPremiumWaived_QCAnnual;
			public Double TDBPremiumPlusFeeBeforeCap;
			public List<Double?> BenefitTDBPremiumWaivedArray;
			public Double TDBPremiumPlusFeePlusBenefitModalPremium;
			public Double PPBPremium_DisplayAnnually;
			public Double PPBPremium_DisplayMonthly;
			/// <summary>
			/// Each monthly and annual Display pair is two unrelated Double slots. Nothing here
			/// derives one from the other, so an update to one can leave the pair inconsistent.
			/// </summary>
			public Double EffectiveTDBPremium_DisplayMonthly;
			public Double EffectiveTDBPremium_DisplayAnnually;
			public Double TDBModalFee_DisplayMonthly;
			public Double TDBModalFee_DisplayAnnually;
			public Double TDBPremiumPlusFee_DisplayMonthly;
			public Double TDBPremiumPlusFee_DisplayAnnually;
			public Double BaseUnratedPremium_DisplayMonthly;
			public Double BaseUnratedPremium_DisplayAnnually;
			public Double BaseRatedPremium_DisplayMonthly;
			public Double BaseRatedPremium_DisplayAnnually;
			public Double BenefitModalPremium_DisplayMonthly;
			public Double BenefitModalPremium_DisplayAnnually;
			public List<Double?> BenefitModalPremiumArray;
			public Object SegmentOWCalcLoopObject;
			public Int32 SegmentOWCalcLoopIndex;
			public Double OWModalFee;
			public Double OWPremiumPlusFee;
			public Double OWModalFee_DisplayMonthly;
			public Double OWModalFee_DisplayAnnually;
			public Double OWPremiumPlusFee_DisplayMonthly;
			public Double OWPremiumPlusFee_DisplayAnnually;
			public String DEBUG_BenefitAnnualPremium3_Contents;
			public Double DEBUG_BenefitAnnualPremium3;
			public List<Double?> BenefitAnnualPremiumArray;
			public List<Double?> OwnerWaiverModalPremiumArray;
			public List<Double?> BenefitCommissionablePremiumArray;
			public List<Double?> BaseUnratedCommissionArray;
			public Double CurrentModalPolicyFee;
			public List<Double?> ModalPolicyFeeArray;
			public Double CurrentFullYearPolicyFee;
			public List<Double?> FullYearPolicyFeeArray;
			public List<Double?> TotalPolicyDeathBenefitArray;
			public List<Double?> TotalModalInsurancePremiumArray;
			public List<Double?> TotalModalBenefitPremiumArray;
			public List<Double?> TotalModalPolicyPremiumArray;
			public Double FullYearInsuranceCost;
			public List<Double?> FullYearInsuranceCostArray;
			public Double FullYearBenefitCost;
			public List<Double?> FullYearBenefitCostArray;
			public Double FullYearPolicyCost;
			public List<Double?> FullYearPolicyCostArray;
			public List<Double?> TotalBaseUnratedPremiumArray;
			public List<Double?> TotalBaseUnratedModalPremiumArray;
			public List<Double?> TotalYearlyNCPIAmountArray;
			public List<Double?> CumulativeNCPIAmountArray;
			public List<Double?> ACBPremiumArray;
			public Double RealACB;
			public List<Double?> RealACBArray;
			public Double AdjustedACB;
			public List<Double?> AdjustedCostBasisArray;
			public Double CDA;
			public List<Double?> CapitalDividendAccountCreditArray;
			public List<Double?> TotalBaseUnratedCommissionArray;
			public List<Double?> TotalBaseRatedCommissionArray;
			public List<Double?> TotalBaseFlatExtraCommissionArray;
			public List<Double?> TotalBenefitCommissionArray;
			public Double TotalCommissionNoOverride;
			public List<Double?> TotalCommissionNoOverrideArray;
			public Double CommissionOverrideThisYear;
			public Double TotalCommission;
			public Double PolicyFeeCommissionWithOverride;
			public List<Double?> TotalCommissionArray;
			public List<Double?> PolicyFeeCommissionArray;
			/// <summary>
			/// Each ProjCompensation Double is paired with a REPORT_ list. The scalar holds one
			/// value at a time, while the list keeps one entry per position, so the scalar only
			/// reflects the most recent write.
			/// </summary>
			public Double ProjCompensation_BasePremium;
			public List<Double?> REPORT_ProjCompensation_BasePremiumArray;
			public Double ProjCompensation_BenefitPremiumArray;
			public List<Double?> REPORT_ProjCompensation_BenefitPremiumArray;
			public Double ProjCompensation_BaseCommissionArray;
			public List<Double?> REPORT_ProjCompensation_BaseCommissionArray;
			public Double ProjCompensation_BenefitCommissionArray;
			public List<Double?> REPORT_ProjCompensation_BenefitCommissionArray;
			public Double ProjCompensation_TotalCompensationArray;
			public List<Double?> REPORT_ProjCompensation_TotalCompensationArray;
			public Int32 CovRank;
			public Int32 BenRank;
			public Object SegmentResultsLoopObject;
			public Int32 ResultsLoopIndex;
			public String CovType;
			public String CovPartyID;
			public String BenPartyID;
			/// <summary>
			/// Thirty lists cover five benefit kinds (ADB, TDB, GIB, CTB, BVP) for each of six
			/// clients. Client numbers run 1 to 6 with no slot for a seventh, and every list is
			/// null until assigned.
			/// </summary>
			public List<Double?> Client1_ADB_ModalPremiumArray;
			public List<Double?> Client2_ADB_ModalPremiumArray;
			public List<Double?> Client3_ADB_ModalPremiumArray;
			public List<Double?> Client4_ADB_ModalPremiumArray;
			public List<Double?> Client5_ADB_ModalPremiumArray;
			public List<Double?> Client6_ADB_ModalPremiumArray;
			public List<Double?> Client1_TDB_ModalPremiumArray;
			public List<Double?> Client2_TDB_ModalPremiumArray;
			public List<Double?> Client3_TDB_ModalPremiumArray;
			public List<Double?> Client4_TDB_ModalPremiumArray;
			public List<Double?> Client5_TDB_ModalPremiumArray;
			public List<Double?> Client6_TDB_ModalPremiumArray;
			public List<Double?> Client1_GIB_ModalPremiumArray;
			public List<Double?> Client2_GIB_ModalPremiumArray;
			public List<Double?> Client3_GIB_ModalPremiumArray;
			public List<Double?> Client4_GIB_ModalPremiumArray;
			public List<Double?> Client5_GIB_ModalPremiumArray;
			public List<Double?> Client6_GIB_ModalPremiumArray;
			public List<Double?> Client1_CTB_ModalPremiumArray;
			public List<Double?> Client2_CTB_ModalPremiumArray;
			public List<Double?> Client3_CTB_ModalPremiumArray;
			public List<Double?> Client4_CTB_ModalPremiumArray;
			public List<Double?> Client5_CTB_ModalPremiumArray;
			public List<Double?> Client6_CTB_ModalPremiumArray;
			public List<Double?> Client1_BVP_ModalPremiumArray;
			public List<Double?> Client2_BVP_ModalPremiumArray;
			public List<Double?> Client3_BVP_ModalPremiumArray;
			public List<Double?> Client4_BVP_ModalPremiumArray;
			public List<Double?> Client5_BVP_ModalPremiumArray;
			public List<Double?> Client6_BVP_ModalPremiumArray;
			public Int32 ScenarioCounter;
			public Double GoalPayment;
			/// <summary>
			/// TxStart and TxEnd are nullable dates, while TxStartYear and TxEndYear are plain
			/// Int32 copies that start at 0. Deriving a year needs TxStart.Value.Year, which throws
			/// if the date is null.
			/// </summary>
			public Object TxObject;
			public DateTime? TxStart;
			public DateTime? TxEnd;
			public Int32 TxStartYear;
			public Int32 TxEndYear;
			public Double TxAmount;
			public Double TxIncreasePct;
			public String TxPrimary;
			public String TxSecondary;
			public Double LoanAmount;
			public Double LoanIncreasePctOverride;
			public Int32 LoanFirstYear;
			public Double LoanReviseYears;
			public Int32 LoanReviseCounter;
			public Int32 LoanOverrides;
			public Double LoanOverride;
			public List<Double?> IllusLoanIncreasePercent;
			public List<Double?> IllusLoan;
			public Int32 SolvingForSpecifiedAmt;
			public Double BaseFace;
			public Double NA;
			public Int32 LastPolicyYearCalculated;
			public Int32 Scenario1_Client1_FlagTDBExceeded;
			public Int32 Scenario1_Client2_FlagTDBExceeded;
			public Int32 Scenario1_Client3_FlagTDBExceeded;
			public Int32 Scenario1_Client4_FlagTDBExceeded;
			public Int32 Scenario1_Client5_FlagTDBExceeded;
			public Int32 Scenario1_Client6_FlagTDBExceeded;
			/// <summary>
			/// The Scenario1_ lists are separate fields from their unprefixed counterparts.
			/// Assigning Scenario1_PolicyYearArray = PolicyYearArray shares one list, so later
			/// per-year writes for a different scenario overwrite the kept values. An independent
			/// snapshot needs a new list built from the source.
			/// </summary>
			public List<string> Scenario1_InformatoryMessagesArray;
			public List<Int32?> Scenario1_PolicyYearArray;
			public List<Int32?> Scenario1_AgeOfInsuredArray;
			public List<Double?> Scenario1_TotalPolicyDeathBenefitArray;
			public List<Double?> Scenario1_TotalModalInsurancePremiumArray;
			public List<Double?> Scenario1_TotalModalBenefitPremiumArray;
			public List<Double?> Scenario1_ModalPolicyFeeArray;
			public List<Double?> Scenario1_TotalModalPolicyPremiumArray;
			public List<Double?> Scenario1_FullYearInsuranceCostArray;
			public List<Double?> Scenario1_FullYearBenefitCostArray;
			public List<Double?> Scenario1_FullYearPolicyFeeArray;
			public List<Double?> Scenario1_FullYearPolicyCostArray;
			public List<Double?> Scenario1_TotalCumulativeNCPIAmountArray;
			public List<Double?> Scenario1_TotalYearlyNCPIAmountArray;
			public List<Double?> Scenario1_AdjustedCostBasisArray;
			public List<Double?> Scenario1_CapitalDividendAccountCreditArray;
			public List<Double?> Scenario1_PolicyFeeCommissionArray;
			public List<Double?> Scenario1_TotalBaseUnratedCommissionArray;
			public List<Double?> Scenario1_TotalBaseRatedCommissionArray;
			public List<Double?> Scenario1_TotalBaseFlatExtraCommissionArray;
			public List<Double?> Scenario1_TotalBenefitCommissionArray;
			public List<Double?> Scenario1_TotalCommissionArray;
			public List<Double?> Scenario1_OwnerWaiverModalPremiumArray;
			public List<Double?> Scenario1_PPB_ModalPremiumArray;
			public List<Double?> Scenario1_Client1_ADB_ModalPremiumArray;
			public List<Double?> Scenario1_Client1_TDB_ModalPremiumArray;
			public List<Double?> Scenario1_Client1_GIB_ModalPremiumArray;
			public List<Double?> Scenario1_Client1_BVP_ModalPremiumArray;
			public List<Double?> Scenario1_Client1_CTB_ModalPremiumArray;
			public List<Double?> Scenario1_Client2_ADB_ModalPremiumArray;
			public List<Double?> Scenario1_Client2_TDB_ModalPremiumArray;
			public List<Double?> Scenario1_Client2_GIB_ModalPremiumArray;
			public List<Double?> Scenario1_Client2_BVP_ModalPremiumArray;
			public List<Double?> Scenario1_Client2_CTB_ModalPremiumArray;
			public List<Double?> Scenario1_Client3_ADB_ModalPremiumArray;
			public List<Double?> Scenario1_Client3_TDB_ModalPremiumArray;
			public List<Double?> Scenario1_Client3_GIB_ModalPremiumArray;
			public List<Double?> Scenario1_Client3_BVP_ModalPremiumArray;
			public List<Double?> Scenario1_Client3_CTB_ModalPremiumArray;
			public List<Double?> Scenario1_Client4_ADB_ModalPremiumArray;
			public List<Double?> Scenario1_Client4_TDB_ModalPremiumArray;
			public List<Double?> Scenario1_Client4_GIB_ModalPremiumArray;
			public List<Double?> Scenario1_Client4_BVP_ModalPremiumArray;
			public List<Double?> Scenario1_Client4_CTB_ModalPremiumArray;
			public List<Double?> Scenario1_Client5_ADB_ModalPremiumArray;
			public List<Double?> Scenario1_Client5_TDB_ModalPremiumArray;
			public List<Double?> Scenario1_Client5_GIB_ModalPremiumArray;
			public List<Double?> Scenario1_Client5_BVP_ModalPremiumArray;
			public List<Double?> Scenario1_Client5_CTB_ModalPremiumArray;
			public List<Double?> Scenario1_Client6_ADB_ModalPremiumArray;
			public List<Double?> Scenario1_Client6_TDB_ModalPremiumArray;
			public List<Double?> Scenario1_Client6_GIB_ModalPremiumArray;
			public List<Double?> Scenario1_Client6_BVP_ModalPremiumArray;
			public List<Double?> Scenario1_Client6_CTB_ModalPremiumArray;
			/// <summary>
			/// Scenario1_ repeats the fifteen coverage triples, with the same limit of fifteen
			/// coverages and the same need to branch by field name.
			/// </summary>
			public List<Double?> Scenario1_Coverage1DeathBenefitArray;
			public List<Double?> Scenario1_Coverage1ModalPremiumArray;
			public List<Double?> Scenario1_Coverage1ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage2DeathBenefitArray;
			public List<Double?> Scenario1_Coverage2ModalPremiumArray;
			public List<Double?> Scenario1_Coverage2ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage3DeathBenefitArray;
			public List<Double?> Scenario1_Coverage3ModalPremiumArray;
			public List<Double?> Scenario1_Coverage3ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage4DeathBenefitArray;
			public List<Double?> Scenario1_Coverage4ModalPremiumArray;
			public List<Double?> Scenario1_Coverage4ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage5DeathBenefitArray;
			public List<Double?> Scenario1_Coverage5ModalPremiumArray;
			public List<Double?> Scenario1_Coverage5ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage6DeathBenefitArray;
			public List<Double?> Scenario1_Coverage6ModalPremiumArray;
			public List<Double?> Scenario1_Coverage6ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage7DeathBenefitArray;
			public List<Double?> Scenario1_Coverage7ModalPremiumArray;
			public List<Double?> Scenario1_Coverage7ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage8DeathBenefitArray;
			public List<Double?> Scenario1_Coverage8ModalPremiumArray;
			public List<Double?> Scenario1_Coverage8ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage9DeathBenefitArray;
			public List<Double?> Scenario1_Coverage9ModalPremiumArray;
			public List<Double?> Scenario1_Coverage9ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage10DeathBenefitArray;
			public List<Double?> Scenario1_Coverage10ModalPremiumArray;
			public List<Double?> Scenario1_Coverage10ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage11DeathBenefitArray;
			public List<Double?> Scenario1_Coverage11ModalPremiumArray;
			public List<Double?> Scenario1_Coverage11ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage12DeathBenefitArray;
			public List<Double?> Scenario1_Coverage12ModalPremiumArray;
			public List<Double?> Scenario1_Coverage12ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage13DeathBenefitArray;
			public List<Double?> Scenario1_Coverage13ModalPremiumArray;
			public List<Double?> Scenario1_Coverage13ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage14DeathBenefitArray;
			public List<Double?> Scenario1_Coverage14ModalPremiumArray;
			public List<Double?> Scenario1_Coverage14ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_Coverage15DeathBenefitArray;
			public List<Double?> Scenario1_Coverage15ModalPremiumArray;
			public List<Double?> Scenario1_Coverage15ModalPremiumWithoutRPBArray;
			public List<Double?> Scenario1_TotalIRRonDeathArray;
			public Double PremValue;
			public String TrackPath_TrackingLoopValues;
			public Int32 SSStart_SadServer;
			public String CalcmodalPremium1TrackingLoopValues;
			public String CalcmodalPremiumTrackingLoopValues;
			public String NewStrategy_TrackingLoopValues;
			public String FaceSolveRatesTrackingLoopValues;
			public String WaiverRatesTrackingLoopValues;
			public Int32 CheckRiderAvailability;
			public Int32 RiderAmountDecreaseForBaseSolve;
			public Int32 PremiumAmountTooHighUP1;
			public Int32 PremiumAmountTooHighUP2;
			public Int32 PremiumAmountTooHighUP3;
			public Int32 PremiumAmountTooLowLTS;
			public Int32 PremiumAmountDecreasedForBaseSolve;
			public Int32 PremiumAmountIncreasedForBaseSolve;
			/// <summary>
			/// A List&lt;string&gt; keeps insertion order and accepts duplicates, so adding the
			/// same message twice stores it twice. Contains compares with string equality, which is
			/// ordinal and case-sensitive.
			/// </summary>
			public List<string> InformatoryMessagesArray;
			public String IllustrationsTransSource;
			public Int32 SolveFaceAllScenarios;
			public Object SolveFaceAllScenariosLoopObject;
			public Int32 SolveFaceAllScenariosLoopIndex;
			public String PolicyType;
			public Int32 CoverageCount;
			public Int32 BenefitCount;
			/// <summary>
			/// RequestGUID is a plain string with no format check. Comparing two identifiers with
			/// == is case-sensitive, so the same GUID written in upper and lower case compares
			/// unequal.
			/// </summary>
			public Object RequestObject;
			public String RequestGUID;
			public DateTime? IllustrationStartDate;
			public DateTime? IllustrationEndDate;
			public Int32 IllusYears;
			public Int32 AnchorScenario;
			public String AnnualLoopDeathBenefit_TrackingLoopVariable;
			public String QCReportText;
			public Int32 QCReportFlag;
			public Int32 NumberOfQuickComparesForReport;
			public List<string> QuickCompareProductCodeForReportArray;
			public String T10Text;
			public String T10RPBText;
			public String T15Text;
			public String T20Text;
			public String T30Text;
			public Int32 QC_NumberOfYearsToDisplayInReport;
			public Int32 TotalScenarios;
			public Int32 QC_Yr1ToDisplayInReport;
			public Int32 QC_Yr2ToDisplayInReport;
			public Int32 QC_Yr3ToDisplayInReport;
			public Int32 QC_Yr4ToDisplayInReport;
			public Int32 QC_Yr5ToDisplayInReport;
			public Int32 InitReportVectorLoopIndex;
			/// <summary>
			/// Year vectors hold Int32? entries. The five QC premium lists after them are fixed at
			/// five, numbered 1 to 5, each starting null.
			/// </summary>
			public List<Int32?> QC_ReportableYearVector;
			public Double Expired;
			public Int32 InitLoopIndex;
			public List<Double?> QC1_PremiumForYearsToDisplay;
			public List<Double?> QC2_PremiumForYearsToDisplay;
			public List<Double?> QC3_PremiumForYearsToDisplay;
			public List<Double?> QC4_PremiumForYearsToDisplay;
			public List<Double?> QC5_PremiumForYearsToDisplay;
			public Int32 ScenarioLoopIndex;
			public List<string> ScenarioInformatoryMessagesArray;
			public String ScenarioInformatoryMessage;
			public String ScenarioInformatoryMessageCode;
			public Int32 ScenarioCount;
			public Object ScenarioObject;
			public String AnchorBasisIndicator;
			public Int32 Anchor;
			public Object UpdateSegmentProductCodeLoopObject;
			public Int32 UpdateSegmentProductCodeLoopIndex;
			public Dictionary<String, Object> SegmentProductCodeMap;
			public String SegmentGUID;
			public String ShortName;
			public List<string> SegmentProductCodeArray;
			public Dictionary<String, Object> RiderAvailabilityMap;
			public Int32 SSEnd_SadServer;
			public String PoliyHoldingName;
			/// <summary>
			/// Each debug and trigger field is an Int32 that starts at 0, so a check such as != 0
			/// is false on a new instance until something sets it.
			/// </summary>
			public Int32 TrackPathDebugTrack;
			public Int32 TroubleShootTrigger_SSStart;
			public Int32 TroubleShootTrigger_SSEnd;
			public Int32 TroubleShootTrigger_SSInnerLoop;
			public Int32 TroubleShootTrigger_IllusCodeSS;
			public Int32 TroubleShootTrigger_SSIllus;
			public Int32 TroubleShootTrigger_ULMnemonucSS;
			public Int32 DebugTrack;
			public Int32 SegmentGuidelinesDebugTrack;
			public Int32 FaceSolveWithTargetDebugTrack;
			public Int32 OuterLoopDebugTrack;
			public Int32 TroubleShootTrigger_SSCraskPat;
			public Int32 TroubleShootTrigger_TestGuidelinesQ;
			public Int32 TroubleShootTrigger_Solve;
			public Int32 TroubleShootTrigger_MonthLoopDebugTrack;
			public Int32 TroubleShootTrigger_IllusStartCOI;
			public Int32 TroubleShootTrigger_InitialPremiumAdjust;
			public Int32 Track_faceSolveULDebugTrack;
			public Int32 TroubleShootTrigger_TrialDebugTrack;
			public Int32 Track_TrackAccountTrackPath;
			public Int32 TroubleShootTrigger_PremiumChargeDebugTrack;
			public Int32 Track_BucketAccountValueTrackPath;
			public Int32 Track_MonthlyDeductionValueTrackPath;
			public Int32 TroubleShootTrigger_SevenPaySS;
			public Int32 TroubleShootTrigger_BOMStartCOI;
			public Int32 TroubleShootTrigger_SurrenderChargeValues;
			public Int32 TroubleShootTrigger_EOMCV;
			public Int32 TroubleShootTrigger_FixedInterest;
			public Int32 TroubleShootTrigger_MinPremBoolean;
			public Int32 TroubleShootTrigger_FirstYearRates;
			public Int32 TroubleShootTrigger_ROPBenefit;
			public Int32 TroubleShootTrigger_StackOverflow;
			public Int32 TroubleShootTrigger_MaxPrefLoanAv;
			public Int32 TroubleShootTrigger_NARTrack;
			public Int32 TroubleShootTrigger_ROPAnnuitization;
			public Int32 TroubleShootTrigger_Loan;
			public Int32 TroubleShootTrigger_PartialSurrenders;
			public Int32 TroubleShootTrigger_LoanAmount;
			public Int32 TroubleShootTrigger_UnloanedCV;
			public Int32 TroubleShootTrigger_AdjustedCV;
			public Int32 TroubleShootTrigger_FaceChangeDebugTrack;
			public Int32 TroubleShootTrigger_COIRecalcDebugTrack;
			public Int32 TroubleShootTrigger_PreNARDebugTrack;
			public Int32 TroubleShootTrigger_AllValuesPerformance;
			public Int32 TroubleShootTrigger_NLGCharge;
			public Int32 TroubleShootTrigger_NLGAccumulated;
			public Int32 TroubleShootTrigger_BassCrash;
			public Int32 TroubleShootTrigger_PreNAR;
			public Int32 TroubleShootTrigger_CostIndices;
			public Int32 CopyBookCount;
			public Int32 DifferentCopyBookCount;
			public Int32 CopyBookLevel;
			public Int32 MaxLevelReached;
			public List<string> CopyBookNameArray;
			public List<Int32?> CopyBookNameAtLevel;
			/// <summary>
			/// The pointer lists hold Int32? entries, while the paired TrackValues fields are text.
			/// They are independent, so the text does not change when the lists do.
			/// </summary>
			public List<Int32?> TroubleShootTrackPathPointers;
			public List<Int32?> TroubleShootTrackLevelPointers;
			public String TroubleShootTrackPathPointersTrackValues;
			public String TroubleShootTrackLevelPointersTrackValues;
			public Int32 TrackPathWithArrays;
			public Int32 QuickCompareBasePremiumLoopIndex;
			public Double ThisQuickCompareBaseModalPremium_Current;
			public Double ThisQuickCompareBaseAnnualPremium_Current;
			public Double ThisQuickCompareBaseRate;
			public Double QCPermRating;
			public Double ThisQuickCompareBaseRateJoint;
			public Double QCBaseUnratedPremium;
			public Double QCBaseUnratedModalPremium;
			public Double QCBaseRatedPremium;
			public Double QCBaseRatedModalPremium;
			public Double QCTotalBaseAnnualPremium;
			public Double QCBaseUnratedPremiumJoint;
			public Double QCBaseUnratedModalPremiumJoint;
			public Double QCBaseRatedPremiumJoint;
			public Double QCBaseRatedModalPremiumJoint;
			public Double QCRPBPremium;
			public Double ThisQuickCompareBaseModalPremium_New;
			public Double ThisQuickCompareBaseAnnualPremium_New;
			public Int32 QuickCompareBaseRateLoopIndex;
			public String QuickCompareSegmentProductCode;
			public String ThisQuickCompareSegmentRateDescription;
			public List<Double?> ThisQuickSegmentRateArray;
			public List<Double?> QuickCompareSegmentRateArray;
			public Int32 QuickCompareBaseRateJointLoopIndex;
			public List<Double?> ThisQuickCompareSegmentRateJointArray;
			public List<Double?> QuickCompareBaseRatesJointArray;
			public Double PolicyMonthlyFee;
			public Int32 QuickCompareResultsLoopIndex;
			public Double ThisQuickCompareBaseModalPremium;
			public Double ThisQuickCompareBaseAnnualPremium;
			public Double QCRPBAnnualPremium;
			public Double QCRPBMonthlyPremium;
			public Double TotalTDBPremium_QCMonthly;
			public Double TotalTDBPremium_QCAnnual;
			public Double TotalTDBPremiumRounded_QCMonthly;
			public Double TotalTDBPremiumRounded_QCAnnual;
			public Double TotalBenefitsAlreadyInTDB_QCMonthly;
			public Double TotalBenefitsAlreadyInTDB_QCAnnual;
			public Int32 TotalPremium_QCMonthly_NotExceeded;
			public Int32 TotalPremium_QCAnnual_NotExceeded;
			public Int32 TDBPremiumPlusFee_QCMonthly_NotExceeded;
			public Int32 TDBPremiumPlusFee_QCAnnual_NotExceeded;
			public Int32 OWPremiumPlusFee_QCMonthly_NotExceeded;
			public Int32 OWPremiumPlusFee_QCAnnual_NotExceeded;
			public Object SegmentTDBLoop_QCObject;
			public Int32 SegmentTDBLoop_QCIndex;
			public Double TDBPremiumBenefits_QCMonthly;
			public Double TDBPremiumBenefits_QCAnnual;
			public Double EffectiveTDBPremium_QCMonthly;
			public Double EffectiveTDBPremium_QCAnnual;
			public Double TDBPolicyFee_QCMonthly;
			public Double TDBPolicyFee_QCAnnual;
			public Double TDBPremiumPlusFee_QCMonthly;
			public Double TDBPremiumPlusFee_QCAnnual;
			public Double BaseRate_QC;
			public Double BaseUnratedPremium_QCMonthly;
			public Double BaseUnratedPremium_QCAnnual;
			public Double PermRating_QC;
			public Double BaseRatedPremium_QCMonthly;
			public Double BaseRatedPremium_QCAnnual;
			public Double BenefitMonthlyPremium_QC;
			public Double BenefitAnnualPremium_QC;
			/// <summary>
			/// The ExcessTest fields are Doubles, and decimal amounts such as cents are stored
			/// approximately. 0.1 + 0.2 gives 0.30000000000000004, so comparing two totals with ==
			/// or &gt; can disagree with figures that display the same at two places.
			/// </summary>
			public Double BaseModalPremium_Rounded_ExcessTest;
			public Double TotalMonthlyBenefitPremium_QC_Rounded_ExcessTest;
			public Double TotalBenefitsAlreadyInTDB_QCMonthly_Rounded_ExcessTest;
			public Double TotalModalPremium_ExcessTest;
			public Double BaseAnnualPremium_Rounded_ExcessTest;
			public Double TotalAnnualBenefitPremium_QC_Rounded_ExcessTest;
			public Double TotalBenefitsAlreadyInTDB_QCAnnual_Rounded_ExcessTest;
			public Double TotalAnnualPremium_ExcessTest;
			public Object SegmentOWLoop_QCObject;
			public Int32 SegmentOWLoop_QCIndex;
			public Double OWPremium_QCMonthly;
			public Double OWPremium_QCAnnual;
			public Double EffectiveOWPremium_QCMonthly;
			public Double EffectiveOWPremium_QCAnnual;
			public Double OWPolicyFee_QCMonthly;
			public Double OWPolicyFee_QCAnnual;
			public Double OWPremiumPlusFee_QCMonthly;
			public Double OWPremiumPlusFee_QCAnnual;
			public Double FinalTotalOWPremiumRounded_QCMonthly;
			public Double FinalTotalOWPremiumRounded_QCAnnual;
			public Double FinalTotalOWPremium_QCMonthly;
			public Double FinalTotalOWPremium_QCAnnual;
			public Double ThisQuickCompareBaseModalPremium_Rounded;
			public Double TotalMonthlyBenefitPremium_QC_Rounded;
			public Double TotalBenefitsAlreadyInTDB_QCMonthly_Rounded;
			public Double ThisQuickCompareTotalModalPremium;
			public Double ThisQuickCompareBaseAnnualPremium_Rounded;
			public Double TotalAnnualBenefitPremium_QC_Rounded;
			public Double TotalBenefitsAlreadyInTDB_QCAnnual_Rounded;
			public Double ThisQuickCompareTotalAnnualPremium;
			/// <summary>
			/// Parallel lists such as names, codes and premium arrays are separate objects. Reading
			/// one index from all of them is valid only while every list holds at least that many
			/// entries, and each starts null.
			/// </summary>
			public List<string> QuickCompareProductNameArray;
			public List<string> QuickCompareProductCodeArray;
			public List<Double?> QuickCompareBaseRatesArray;
			public List<Double?> QuickCompareTotalModalPremiumArray;
			public List<Double?> QuickCompareTotalAnnualPremiumArray;
			public Int32 QuickCompareProductArrayIndex;
			public String QuickCompareProductName;
			public String QuickCompareProductCode;
			public Int32 QuickCompareTermLengthLoopIndex;
			public String ThisQuickCompareProduct;
			public List<Int32?> QuickCompareTermLengthArray;
			/// <summary>
			/// Transaction schedule and cash value fields of CopyBook_ACME_CashValueIntegration (060);
			/// they stood in 060's older copy of this context only.
			///
			/// Typed as object, so a reader has to cast it to the concrete transaction type. A wrong
			/// cast throws InvalidCastException when it runs, not when it compiles.
			/// </summary>
			public object IllusTxn;
			/// <summary>
			/// double, int and string are the C# aliases of Double, Int32 and String, so these
			/// lowercase declarations share the types of the earlier fields. StartDate and EndDate
			/// are different fields from TxStart and TxEnd and start null on their own.
			/// </summary>
			public string IllusTxnGuid;
			public string IllusTxnPrimaryType;
			public string IllusTxnSecondaryType;
			public double IllusTxnAmount;
			public string IllusTxnMode;
			public DateTime? StartDate;
			public DateTime? EndDate;
			public double WithdrawalAmount;
			public int TxnIllusStartYear;
			public int TxnIllusEndYear;
			public List<double?> WithdrawalAmountArray;
			public List<double?> LoanAmountArray;
			public double DepositAmount;
			public List<double?> DepositAmountArray;
			/// <summary>
			/// The three ToDate buckets are Doubles that start at 0.0. Amounts added with += carry
			/// binary rounding from step to step, as with the present-value sums.
			/// </summary>
			public double COIToDateBucket;
			public double CVToDateBucket;
			public double LoanBalanceToDateBucket;
			/// <summary>
			/// ACME_CV_LoopIndex is a different field from ACME_CV_Loop_Indexer at the end of the
			/// class. Both start at 0, and writing one leaves the other unchanged.
			/// </summary>
			public int ACME_CV_LoopIndex;
			public double ThisTotalPremium;
			public double ThisLoanAmount;
			public double ThisWithdrawalAmount;
			public double ThisDepositAmount;
			public double ThisCVPortion;
			public double ThisCOIPortion;
			public double ThisLoanInterest;
			public List<double?> LoanInterestArray;
			public List<double?> COIToDateArray;
			public List<double?> CVToDateArray;
			/// <summary>
			/// The Scenario1_ACME_ lists are separate from LoanInterestArray, LoanAmountArray,
			/// WithdrawalAmountArray and DepositAmountArray. Assigning one to another shares the
			/// list rather than copying it.
			/// </summary>
			public List<double?> Scenario1_ACME_CashValueArray;
			public List<double?> Scenario1_ACME_LoanInterestArray;
			public List<double?> Scenario1_ACME_LoanBalanceArray;
			public List<double?> Scenario1_ACME_WithdrawalAmountArray;
			public List<double?> Scenario1_ACME_DepositAmountArray;
			public List<double?> Scenario1_ACME_LoanAmountArray;
		#endregion

		#region Collections
			/// <summary>
			/// The four input collections are null until assigned. Their element types are
			/// reference types, so a list copied with new List&lt;T&gt;(source) still points at the
			/// same element objects.
			/// </summary>
			public List<IllustrationRequestDcl> IllustrationRequest;
			public List<IllustrationBasisDcl> IllustrationBasis;
			public List<IllustrationTransactionDcl> IllustrationTransaction;
			public List<IllustrationResultMapping> IllusResultMapping;
		#endregion

		#region Indexers
		/// <summary>
		/// Despite the region name, these are ordinary Int32 fields, not C# indexers declared with
		/// this[...]. Each starts at 0. When paired with a list, the valid values run from 0 to
		/// Count - 1, so with three segments, 3 is already out of range.
		/// </summary>
		public Int32 RateOverrideLoop_Indexer;
		public Int32 AddIssueAgeRates_Indexer;
		public Int32 BuildRateArrayLoop_Indexer;
		public Int32 FindMinimumLoop_Indexer;
		public Int32 PutTogetherRates_Indexer;
		public Int32 ProductInfoLoop_Indexer;
		public List<SegmentDcl> ProductInfoLoop;
		public Int32 LoopBaseSegment_Indexer;
		public List<SegmentDcl> LoopBaseSegment;
		public Int32 LoopSegmentMaturityDate_Indexer;
		public List<SegmentDcl> LoopSegmentMaturityDate;
		public Int32 FillArrayLoop_Indexer;
		public Int32 InitializeLoop_Indexer;
		public List<SegmentDcl> InitializeLoop;
		public Int32 SegmentTDWInitLoop_Indexer;
		public List<SegmentDcl> SegmentTDWInitLoop;
		public Int32 SegmentFaceAmountLoop_Indexer;
		public List<SegmentDcl> SegmentFaceAmountLoop;
		public Int32 SegmentBenSetupLoop_Indexer;
		public Int32 SegmentPPBLoop_Indexer;
		public List<SegmentDcl> SegmentPPBLoop;
		public Int32 SegmentPPBSetupLoop_Indexer;
		public Int32 SolveLoop_Indexer;
		public List<SegmentDcl> SolveLoop;
		public Int32 SolvePassesLoop_Indexer;
		public Int32 SolveBandLoop_Indexer;
		public Int32 SegmentRateArrayLoop_Indexer;
		public List<SegmentDcl> SegmentRateArrayLoop;
		public Int32 MortalityDurationLoop_Indexer;
		public Int32 ExtendLoop_Indexer;
		public Int32 PremiumRateLoop_Indexer;
		public Int32 YearLoop_Indexer;
		public Int32 PVLoop_Indexer;
		public Int32 SegmentSetupLoop_Indexer;
		public Int32 SegmentADBAdjustLoop_Indexer;
		public Int32 SegmentGIBAdjustLoop_Indexer;
		public Int32 AnnualLoop_Indexer;
		public Int32 SegmentPremiumCalcLoop_Indexer;
		public List<SegmentDcl> SegmentPremiumCalcLoop;
		public Int32 SegmentTDBCalcLoop_Indexer;
		public List<SegmentDcl> SegmentTDBCalcLoop;
		public Int32 SegmentOWCalcLoop_Indexer;
		public List<SegmentDcl> SegmentOWCalcLoop;
		public Int32 SegmentResultsLoop_Indexer;
		public List<SegmentDcl> SegmentResultsLoop;
		/// <summary>
		/// Tx has the same element type as IllustrationTransaction. If one is assigned from the
		/// other, both names refer to one list, and adding or removing items through either changes
		/// what the other sees.
		/// </summary>
		public Int32 Tx_Indexer;
		public List<IllustrationTransactionDcl> Tx;
		public Int32 LoanRevise_Indexer;
		public Int32 SolveFaceAllScenariosLoop_Indexer;
		public List<SegmentDcl> SolveFaceAllScenariosLoop;
		public Int32 Request_Indexer;
		/// <summary>
		/// Request and IllustrationInnerLoop share element types with IllustrationRequest and
		/// IllustrationBasis. The same rule applies: assignment shares the list rather than copying
		/// it.
		/// </summary>
		public List<IllustrationRequestDcl> Request;
		public Int32 AnchorBasis_Indexer;
		public Int32 IllustrationInnerLoop_Indexer;
		public List<IllustrationBasisDcl> IllustrationInnerLoop;
		public Int32 InitReportVectorLoop_Indexer;
		public Int32 InitQCPremiumToDisplayLoop_Indexer;
		public Int32 ScenarioLoop_Indexer;
		public Int32 UpdateSegmentProductCodeLoop_Indexer;
		public List<SegmentDcl> UpdateSegmentProductCodeLoop;
		public Int32 QuickCompareBasePremiumLoop_Indexer;
		public Int32 QuickCompareBaseRateLoop_Indexer;
		public Int32 QuickCompareBaseRateJointLoop_Indexer;
		public Int32 QuickCompareResultsLoop_Indexer;
		public Int32 SegmentTDBLoop_QC_Indexer;
		public List<SegmentDcl> SegmentTDBLoop_QC;
		public Int32 SegmentOWLoop_QC_Indexer;
		public List<SegmentDcl> SegmentOWLoop_QC;
		public Int32 QuickCompareTermLengthLoop_Indexer;
		/// <summary>
		/// IllusTxnLoop_Indexer uses int, the alias for Int32, so it behaves exactly like the Int32
		/// indexers above. It also starts at 0.
		/// </summary>
		public int IllusTxnLoop_Indexer;
		public List<IllustrationTransactionDcl> IllusTxnLoop;
		public int ACME_CV_Loop_Indexer;
		#endregion
	}
}
