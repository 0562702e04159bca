/*
 * Holds the whole working state of one illustration calculation as public fields on a single
 * class, with no constructor, no properties and no methods, so any code holding an instance reads
 * and writes these fields directly and shares them with every other holder. Every field starts at
 * its type's default: numbers at 0, DateTime? at null, and each List, Dictionary, string and
 * object field at null, so a collection must be assigned before its first Add, indexer or Count.
 * Many names come in pairs, an int index and a list of SegmentDcl, IllustrationTransactionDcl,
 * IllustrationRequestDcl or IllustrationBasisDcl sharing a name stem, and these are separate
 * fields. Per-year series are List<double?>, List<int?> or List<string>, with a parallel set
 * carrying a Scenario1_ prefix, while string-keyed maps hold per-coverage, per-benefit, per-client
 * and per-segment values.
 */
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers;


namespace FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan
{
    /// <summary>
    /// A class, not a struct, so assigning an instance to another variable or passing it to a
    /// method shares the same object and every write through one reference shows through the
    /// others; new GeneratedContext() returns an object whose fields all hold their defaults.
    /// </summary>
    public class GeneratedContext
    {
        /// <summary>
        /// Typed as object, so its members can only be reached after a cast; a direct cast to the
        /// wrong type throws InvalidCastException, while an as-cast yields null, and the field
        /// itself is null until assigned.
        /// </summary>
        public object IllusTxn;
        public string IllusTxnGuid;
        public string IllusTxnPrimaryType;
        public string IllusTxnSecondaryType;
        public double IllusTxnAmount;
        public string IllusTxnMode;
        /// <summary>
        /// Nullable dates start null; subtracting two DateTime? values yields a TimeSpan? that is
        /// null if either side is unset, and reading .Value on an unset date throws
        /// InvalidOperationException.
        /// </summary>
        public DateTime? StartDate;
        public DateTime? EndDate;
        public double WithdrawalAmount;
        /// <summary>
        /// Start and end years are two independent ints, and nothing in this class keeps the start
        /// at or below the end; counting both ends, a range from 3 to 7 spans five years, while 7
        /// minus 3 alone gives 4.
        /// </summary>
        public int TxnIllusStartYear;
        public int TxnIllusEndYear;
        /// <summary>
        /// Entries are double?, so a slot can hold no value at all; lifted arithmetic on double?
        /// returns null when either operand is null, so 250.0 + null is null, and
        /// GetValueOrDefault() reads a null slot as 0.
        /// </summary>
        public List<double?> WithdrawalAmountArray;
        /// <summary>
        /// The scalar and its same-named list are separate fields, so writing one leaves the other
        /// unchanged.
        /// </summary>
        public double LoanAmount;
        public List<double?> LoanAmountArray;
        public double DepositAmount;
        public List<double?> DepositAmountArray;
        /// <summary>
        /// Running totals kept as double; repeated addition of fractional amounts in binary
        /// floating point drifts, so adding 0.1 ten times gives 0.9999999999999999 rather than 1,
        /// and equality tests on such totals need a tolerance.
        /// </summary>
        public double COIToDateBucket;
        public double CVToDateBucket;
        public double LoanBalanceToDateBucket;
        /// <summary>
        /// This int index and the loop indexer declared with a similar name near the end of the
        /// class are distinct fields; writing one does not move the other.
        /// </summary>
        public int ACME_CV_LoopIndex;
        /// <summary>
        /// Per-pass scalars of the This* form hold a single value at a time, so each write replaces
        /// the previous one; anything needed across passes has to be copied into one of the list
        /// fields before the next write.
        /// </summary>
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
        /// These six prefixed lists are references separate from the unprefixed lists above;
        /// assigning one list object to both names makes them share contents, while new
        /// List&lt;double?&gt;(source) copies the entries so later changes to one leave the other
        /// alone.
        /// </summary>
        public List<double?> Scenario1_ACME_CashValueArray;
        public List<double?> Scenario1_ACME_LoanInterestArray;
        public List<double?> Scenario1_ACME_LoanBalanceArray;
        public List<double?> Scenario1_ACME_WithdrawalAmountArray;
        public List<double?> Scenario1_ACME_DepositAmountArray;
        public List<double?> Scenario1_ACME_LoanAmountArray;
        /// <summary>
        /// Segment descriptors are held as text, so comparing them with == is ordinal and
        /// case-sensitive, and a null field equals only null.
        /// </summary>
        public string SegmentUnisexRateType;
        public string Gender;
        /// <summary>
        /// A percentage held as a string, so it has to be parsed before arithmetic; double.Parse
        /// follows the current culture, so "12.5" and "12,5" read differently across locales, null
        /// throws ArgumentNullException and an empty string throws FormatException.
        /// </summary>
        public string SegmentUnisexMalePercent;
        public string Band;
        public string SegmentProductCodeForRateDescription;
        public string SegmentRateDescription;
        public string OverrideSegmentProductCode;
        public string OverrideSegmentRateDescription;
        /// <summary>
        /// Declared as int though used as a test result by name; any integer fits, so a check
        /// written as != 0 and one written as == 1 disagree when the value is 2.
        /// </summary>
        public int OverrideSegmentOverrideTest;
        public int RateOverrideLoopTwo;
        /// <summary>
        /// Ages and durations are ints, so they carry whole years only; an attained age of 42 minus
        /// an issue age of 35 gives 7 with no fraction.
        /// </summary>
        public int SegmentIssueAge;
        public int SegmentAttainedAge;
        public string Smoke;
        public string Risk;
        public int SegmentDuration;
        public string MortalityAssumption;
        public string TermPeriod;
        public string GuaranteePeriod;
        public string ROPIndicator;
        public string WaiverIndicator;
        public string SegmentBenefitPeriod;
        /// <summary>
        /// Kept as its own field, so nothing in this class ties it to IllusYears; it holds whatever
        /// was last written even after IllusYears changes.
        /// </summary>
        public int IRRIllusYearsLoop;
        public int IllusYearsPlusOne;
        /// <summary>
        /// A double can hold double.NaN for an undefined result, and NaN compares false against
        /// every value including itself, so testing for it needs double.IsNaN rather than ==.
        /// </summary>
        public double InternalRateOfReturn;
        public int IssueAge;
        public string SegmentIssueAgeTxt;
        public int AttainedAge;
        public int MaximumAvailableIssueAge;
        public int Duration;
        /// <summary>
        /// Each date here is independent and nullable; a lifted comparison such as PolicyIssueDate
        /// &lt; RatesEffectiveDate returns false when either side is null, so false does not by
        /// itself mean the first date is later.
        /// </summary>
        public DateTime? PolicyCreationDate;
        public DateTime? PolicyIssueDate;
        public DateTime? RatesEffectiveDate;
        /// <summary>
        /// Counts and flags in this class are int rather than bool, so nothing restricts them to 0
        /// and 1.
        /// </summary>
        public int NumberOfMoreRecentRateGroups;
        public int Flag_RatesNotUpToDate;
        /// <summary>
        /// Text forms of numeric values; ordinal comparison of digit strings orders "10" before
        /// "9", so sorting or range checks must convert back to numbers first.
        /// </summary>
        public string SegmentIssueAgeString;
        public string SegmentAttainedAgeString;
        public string SegmentDurationString;
        public string IntegerCriteria;
        /// <summary>
        /// Single current rate beside a list of rates; the scalar does not track any list entry, so
        /// reading RateArray[i] and Rate can give different values.
        /// </summary>
        public double Rate;
        public int AddIssueAgeRatesLoopIndex;
        public List<double?> RateArray;
        public string Criteria4;
        public int AdjustedSegmentTotalDuration;
        public int SegmentFinalRateYear;
        /// <summary>
        /// Entries are int?, so a slot may be null; casting a null int? to int throws
        /// InvalidOperationException, while GetValueOrDefault() gives 0.
        /// </summary>
        public List<int?> RateEndPointsArray;
        /// <summary>
        /// Held apart from RateEndPointsArray.Count, so the two can disagree; if it equals the
        /// list's length it is one past the last valid index, since a count of 4 allows indexes 0
        /// to 3.
        /// </summary>
        public int EndPointsCount;
        public int DurationReached;
        public int MinDuration;
        public int FindMinimumLoopIndex;
        public int CurrentDuration;
        public int SegmentTotalDuration;
        public int SegmentMaturityAge;
        /// <summary>
        /// Sizes are plain ints not bound to any list; a List&lt;T&gt; built with a capacity still
        /// has Count 0, so new List&lt;double?&gt;(ArraySize) needs Add calls before its indexer
        /// accepts any position.
        /// </summary>
        public int SegmentArraySize;
        public int RateArraySize;
        public int ArraySize;
        /// <summary>
        /// Another int used by name as a state marker; it starts at 0 and keeps its last value
        /// until rewritten.
        /// </summary>
        public int RatesStarted;
        public int PutTogetherRatesLoopIndex;
        public double CurrentRate;
        public int CurrentSegmentRateArrayIndex;
        /// <summary>
        /// Its own list reference; assigning RateArray to it shares one list, so Add through either
        /// name shows in both.
        /// </summary>
        public List<double?> SegmentRateArray;
        public string InformatoryMessage;
        /// <summary>
        /// Two int fields with these names, both 0 until assigned, so before assignment any
        /// comparison against them cannot tell one from the other.
        /// </summary>
        public int True;
        public int False;
        /// <summary>
        /// Named string values; == on strings is ordinal, and a string holding digits never equals
        /// an int, so comparing either with a number needs int.Parse or int.TryParse first.
        /// </summary>
        public string ZeroOne;
        public string OneNine;
        /// <summary>
        /// Limits as ints; the per-coverage list fields below stop at Coverage15, so a coverage
        /// number above 15 has no matching CoverageN field in this class to read or write.
        /// </summary>
        public int MaxCoverages;
        public int MaxBenefits;
        public int HeadOfficeFlag;
        /// <summary>
        /// The mode is text while PaymentModeNumber beside it is a double; the class keeps no link
        /// between them, so changing one leaves the other as it was.
        /// </summary>
        public string PaymentMode;
        public double CommissionOverride;
        public string PaymentMethod;
        public string LoanInterestCapitalize;
        public string UpSell;
        public string MultipleADBFaceAmount;
        /// <summary>
        /// As a double divisor, 0 does not throw: 1200 / 12.0 gives 100, 1200 / 0.0 gives positive
        /// infinity, and 0.0 / 0.0 gives NaN.
        /// </summary>
        public double PaymentModeNumber;
        public string AnnualDirectBillModeMethod;
        public string IssueStateCode;
        public string PlanName;
        public string WaiverAIIndicator;
        public string AIIndicator;
        /// <summary>
        /// Accumulated totals and their beginning-of-year and end-of-year forms are three separate
        /// doubles; nothing here keeps the end-of-year value equal to the beginning value plus any
        /// year's amount.
        /// </summary>
        public double AccumulatedPremium;
        public double BOYBaseAccumulatedPremium;
        public double EOYBaseAccumulatedPremium;
        public double LoanPrincipal;
        public double SegmentRateOverride;
        /// <summary>
        /// Int state kept separate from LapseYear; the class does not require LapseYear to hold
        /// anything meaningful while Lapse is 0.
        /// </summary>
        public int Lapse;
        public int CTRExists;
        public int AIExists;
        public int LapseYear;
        /// <summary>
        /// Eight index values as plain doubles, each 0.0 until written, so a result that was never
        /// computed cannot be told apart from one that came out as 0.
        /// </summary>
        public double AISurrenderIndex10Year;
        public double AISurrenderIndex20Year;
        public double AINetPaymentIndex10Year;
        public double AINetPaymentIndex20Year;
        public double CTRSurrenderIndex10Year;
        public double CTRSurrenderIndex20Year;
        public double CTRNetPaymentIndex10Year;
        public double CTRNetPaymentIndex20Year;
        /// <summary>
        /// Begin and end dates are declared interleaved; the order of declaration has no effect,
        /// and nothing here ties an end date to the next year's begin date, so each must be set on
        /// its own.
        /// </summary>
        public DateTime? SumInsuredYr1BeginDate;
        public DateTime? SumInsuredYr2BeginDate;
        public DateTime? SumInsuredYr1EndDate;
        public DateTime? SumInsuredYr3BeginDate;
        public DateTime? SumInsuredYr2EndDate;
        public DateTime? SumInsuredYr4BeginDate;
        public DateTime? SumInsuredYr3EndDate;
        /// <summary>
        /// A double paired with the int MonthDuration; mixing them promotes the int, so 7 / 2 with
        /// two ints is 3 while 7 / 2.0 is 3.5.
        /// </summary>
        public double MonthInYear;
        public int MonthDuration;
        public int SolvingForFace;
        public double YearEndCummulativePremiumPaid;
        public double MaximumCovFace;
        public int MaximumIssueAge;
        public int MaximumOWPremWaived;
        /// <summary>
        /// Index lists of int? alongside value lists of double?; the class keeps no link between
        /// their lengths, so an index read from one must be checked against the other's Count
        /// before use.
        /// </summary>
        public List<int?> MonthlySummIndexArray;
        public List<int?> MonthlyCummulativePremiumPaidIndexArray;
        public List<double?> MonthlyCummulativePremiumPaidArray;
        public List<double?> MonthlySummYearOneArray;
        public List<double?> MonthlySummYearTwoArray;
        public string PolicyProductCode;
        public double PolicyFee;
        public string ExtraType;
        /// <summary>
        /// Flags stored as int; any non-zero value is stored as given, so readers and writers have
        /// to agree on the values they test.
        /// </summary>
        public int Flag_OwnerWaiverPremiumExceeded;
        public int Flag_SolvedFaceOutsideLimits;
        public double TDWRateClient1;
        public double TDWRateClient2;
        public double BenCostClient1;
        public double BenCostClient2;
        public int Flag_RiskClassModified;
        /// <summary>
        /// Two independent doubles with no check that the minimum stays at or below the maximum; a
        /// value v lies inside both only when MinimumFaceAmount &lt;= v &amp;&amp; v &lt;=
        /// MaximumFaceAmount, so 50000 passes limits of 25000 and 1000000.
        /// </summary>
        public double MinimumFaceAmount;
        public double MaximumFaceAmount;
        public int NumberOfQuickCompares;
        /// <summary>
        /// Four separate string fields rather than a collection, so the count in
        /// NumberOfQuickCompares is not derived from them and can differ from how many are
        /// non-null.
        /// </summary>
        public string QuickCompare_Base10;
        public string QuickCompare_Base15;
        public string QuickCompare_Base20;
        public string QuickCompare_Base30;
        public List<double?> QuickCompareBaseUnratedPremiumArray;
        /// <summary>
        /// Decrease markers as ints, each 0 until written.
        /// </summary>
        public int ADBFaceDecrease;
        public int AIFaceDecrease;
        public int CIFaceDecrease;
        public int CTRFaceDecrease;
        public int SegmentCountDebugVariable;
        /// <summary>
        /// Object, index and count for one loop are three fields, and the matching
        /// List&lt;SegmentDcl&gt; with its _Indexer field is declared near the end; this class
        /// keeps none of them in step with the others.
        /// </summary>
        public object ProductInfoLoopObject;
        public int ProductInfoLoopIndex;
        public int ProductInfoLoopCount;
        /// <summary>
        /// Values are object, so each read needs a cast to the stored type and value types stored
        /// here are boxed; the indexer throws KeyNotFoundException for an absent key while
        /// TryGetValue returns false, and the default string comparer is ordinal and
        /// case-sensitive, so "abc" and "ABC" are different keys.
        /// </summary>
        public Dictionary<string, object> AllSegmentsProductPeriodMap;
        public string SegmentProductCode;
        public string TypeCode;
        public string SegmentLayerNum;
        public Dictionary<string, object> SegmentProductPeriodMap;
        public string BaseProductCode;
        public string WaiverProductCode;
        /// <summary>
        /// Plain string; with no property wrapper, whatever text is assigned is kept unchanged.
        /// </summary>
        public string ScenarioProductAbreviation;
        public object LoopBaseSegmentObject;
        public int LoopBaseSegmentIndex;
        /// <summary>
        /// Segment and base dates are separate nullable fields; reading .Value on any of them while
        /// unset throws InvalidOperationException.
        /// </summary>
        public DateTime? SegmentIssueDate;
        public int BaseIssueAge;
        public DateTime? SegmentMaturityDate;
        public DateTime? BaseMaturityDate;
        public object LoopSegmentMaturityDateObject;
        public int LoopSegmentMaturityDateIndex;
        public string LoopSegmentMaturityDate_SegmentGUID;
        public int LoopSegmentMaturityDateCount;
        public Dictionary<string, object> SegmentMaturityDateMap;
        /// <summary>
        /// Whole days as int; if taken from a TimeSpan, Days truncates, so 10 days and 23 hours
        /// gives 10, while TotalDays gives about 10.958.
        /// </summary>
        public int DaysToBaseMaturityDate;
        /// <summary>
        /// Entries are DateTime?, so a slot can hold null; ordering comparisons against a null slot
        /// return false in both directions.
        /// </summary>
        public List<DateTime?> SegmentMaturityDateArray;
        /// <summary>
        /// The per-year series from here on are independent List&lt;double?&gt; fields; nothing in
        /// the class keeps their lengths equal, so reading several at one year index needs each
        /// Count checked first.
        /// </summary>
        public List<double?> PolicyAnnualizedModalPremiumArray;
        public List<double?> PolicyAnnualPremiumArray;
        public List<double?> PremiumArrayForCostIndices;
        public List<double?> CashValueArray;
        public List<double?> DeathBenefitArray;
        public List<double?> GuaranteDeathBenefitArray;
        public List<double?> CTRPremiumArrayForCostIndices;
        public List<double?> CTRDeathBenefitArray;
        public List<double?> CTRCashValueArray;
        public List<double?> BaseCashValueArray;
        public List<double?> AIPremiumArrayForCostIndices;
        public List<double?> AICashValueArray;
        public List<double?> AIDeathBenefitArray;
        public List<double?> LoanBalanceArray;
        public List<double?> LoanInterestPaidArray;
        public List<double?> LoanTotalAnnualInterestArray;
        public List<double?> LoanDistributionArray;
        /// <summary>
        /// Ages here are double? while AgeOfInsuredArray is int?; copying across needs an explicit
        /// cast, and (int?)42.9 truncates to 42.
        /// </summary>
        public List<double?> PolicyAttainedAgeArray;
        public List<double?> PolicyEOYAttainedAgeArray;
        public List<double?> PolicyDurationArray;
        public List<double?> AIGuaranteedPremiumArray;
        public List<double?> CITotalPremiumArray;
        public List<double?> BaseGuaranteedAnnualPremiumArray;
        public List<double?> RidersAnnualPremiumArray;
        public List<double?> TotalCumulativeNCPIAmountArray;
        public List<double?> BaseFlatExtraCommissionArray;
        /// <summary>
        /// Fifteen coverages each get three parallel lists as separate named fields, and the
        /// Scenario1_ block repeats the same forty-five names; there is no indexed collection over
        /// them, so code working by coverage number must choose the field for each number one by
        /// one.
        /// </summary>
        public List<double?> Coverage1DeathBenefitArray;
        public List<double?> Coverage1ModalPremiumArray;
        public List<double?> Coverage1ModalPremiumWithoutRPBArray;
        public List<double?> Coverage2DeathBenefitArray;
        public List<double?> Coverage2ModalPremiumArray;
        public List<double?> Coverage2ModalPremiumWithoutRPBArray;
        public List<double?> Coverage3DeathBenefitArray;
        public List<double?> Coverage3ModalPremiumArray;
        public List<double?> Coverage3ModalPremiumWithoutRPBArray;
        public List<double?> Coverage4DeathBenefitArray;
        public List<double?> Coverage4ModalPremiumArray;
        public List<double?> Coverage4ModalPremiumWithoutRPBArray;
        public List<double?> Coverage5DeathBenefitArray;
        public List<double?> Coverage5ModalPremiumArray;
        public List<double?> Coverage5ModalPremiumWithoutRPBArray;
        public List<double?> Coverage6DeathBenefitArray;
        public List<double?> Coverage6ModalPremiumArray;
        public List<double?> Coverage6ModalPremiumWithoutRPBArray;
        public List<double?> Coverage7DeathBenefitArray;
        public List<double?> Coverage7ModalPremiumArray;
        public List<double?> Coverage7ModalPremiumWithoutRPBArray;
        public List<double?> Coverage8DeathBenefitArray;
        public List<double?> Coverage8ModalPremiumArray;
        public List<double?> Coverage8ModalPremiumWithoutRPBArray;
        public List<double?> Coverage9DeathBenefitArray;
        public List<double?> Coverage9ModalPremiumArray;
        public List<double?> Coverage9ModalPremiumWithoutRPBArray;
        public List<double?> Coverage10DeathBenefitArray;
        public List<double?> Coverage10ModalPremiumArray;
        public List<double?> Coverage10ModalPremiumWithoutRPBArray;
        public List<double?> Coverage11DeathBenefitArray;
        public List<double?> Coverage11ModalPremiumArray;
        public List<double?> Coverage11ModalPremiumWithoutRPBArray;
        public List<double?> Coverage12DeathBenefitArray;
        public List<double?> Coverage12ModalPremiumArray;
        public List<double?> Coverage12ModalPremiumWithoutRPBArray;
        public List<double?> Coverage13DeathBenefitArray;
        public List<double?> Coverage13ModalPremiumArray;
        public List<double?> Coverage13ModalPremiumWithoutRPBArray;
        public List<double?> Coverage14DeathBenefitArray;
        public List<double?> Coverage14ModalPremiumArray;
        public List<double?> Coverage14ModalPremiumWithoutRPBArray;
        public List<double?> Coverage15DeathBenefitArray;
        public List<double?> Coverage15ModalPremiumArray;
        public List<double?> Coverage15ModalPremiumWithoutRPBArray;
        /// <summary>
        /// A separate series, not computed from any other field in this class.
        /// </summary>
        public List<double?> TotalIRRonDeathArray;
        /// <summary>
        /// An int-valued map where an absent key and a key stored with 0 both give 0 through
        /// TryGetValue's out value; its bool result or ContainsKey tells the two apart.
        /// </summary>
        public Dictionary<string, int> AllFlags_TDBWaiverPremiumExceeded;
        /// <summary>
        /// Two independent factors; nothing here relates one to the other, and each keeps its last
        /// write.
        /// </summary>
        public double ModalFactor;
        public double AnnualizingFactor;
        /// <summary>
        /// Object-valued per-coverage map; if a value stored here is a List&lt;double?&gt;, a cast
        /// returns that same list, not a copy, so edits through the cast change what the map holds.
        /// </summary>
        public Dictionary<string, object> AllCoveragesDeathBenefit;
        public List<double?> TotalBaseDeathBenefitArray;
        /// <summary>
        /// Party identifiers per key as strings; lookups match keys exactly, so a trailing space or
        /// different case misses.
        /// </summary>
        public Dictionary<string, string> AllCoveragesPartyID;
        public Dictionary<string, string> AllBenefitsPartyID;
        /// <summary>
        /// Int-valued maps such as this one return the value directly without a cast, unlike the
        /// object-valued maps, but an absent key still throws on the indexer.
        /// </summary>
        public Dictionary<string, int> AllCoveragesSeqNum;
        public Dictionary<string, int> AllBenefitsClientSeqNum;
        public Dictionary<string, int> AllCoveragesBand;
        public Dictionary<string, int> AllCoveragesTermLength;
        /// <summary>
        /// Double-valued rating maps hold values unboxed; reading an absent key through the indexer
        /// throws KeyNotFoundException rather than returning 0.
        /// </summary>
        public Dictionary<string, double> AllCoveragesPermRating;
        public Dictionary<string, double> AllCoveragesStdT10PermRating;
        public Dictionary<string, double> AllCoveragesPermFlat;
        public Dictionary<string, double> AllCoveragesTempFlat;
        public Dictionary<string, int> AllCoveragesTempFlatDuration;
        public Dictionary<string, double> AllCoveragesPermRatingJoint;
        public Dictionary<string, double> AllCoveragesPermFlatJoint;
        public Dictionary<string, double> AllCoveragesTempFlatJoint;
        public Dictionary<string, int> AllCoveragesTempFlatDurationJoint;
        public Dictionary<string, double> AllBenefitsPermRating;
        public Dictionary<string, object> AllCoveragesBaseInitialRate;
        public Dictionary<string, object> AllCoveragesBaseRenewalRate;
        public Dictionary<string, object> AllCoveragesBaseRate;
        public Dictionary<string, object> AllCoveragesClientAge;
        public Dictionary<string, object> AllCoveragesBaseAnnualPremium;
        /// <summary>
        /// Single-life and joint lists are separate fields; filling one leaves the other null or
        /// unchanged.
        /// </summary>
        public List<double?> CoverageBaseAnnualPremiumArray;
        public List<double?> CoverageBaseAnnualPremiumJointArray;
        /// <summary>
        /// Totals kept as a map separate from the per-coverage maps above, so nothing here keeps
        /// them equal to the sum of those entries.
        /// </summary>
        public Dictionary<string, object> AllCoveragesTotalBaseAnnualPremium;
        public Dictionary<string, object> AllCoveragesBaseModalPremium;
        public List<double?> CoverageBaseModalPremiumArray;
        public List<double?> CoverageBaseModalPremiumJointArray;
        public Dictionary<string, object> AllCoveragesTotalBaseModalPremium;
        public Dictionary<string, object> AllCoveragesBaseUnratedPremium;
        public List<double?> CoverageBaseUnratedPremiumJointArray;
        public Dictionary<string, object> AllCoveragesBaseUnratedModalPremium;
        public List<double?> CoverageBaseUnratedModalPremiumJointArray;
        public Dictionary<string, object> AllCoveragesBaseRatedExtraPremium;
        public List<double?> CoverageBaseRatedExtraPremiumArray;
        public List<double?> CoverageBaseRatedExtraPremiumJointArray;
        public Dictionary<string, object> AllCoveragesBaseRatedExtraModalPremium;
        public List<double?> CoverageBaseRatedExtraModalPremiumJointArray;
        public Dictionary<string, object> AllCoveragesBasePermFlatExtraPremium;
        public List<double?> CoverageBasePermFlatExtraPremiumArray;
        public List<double?> CoverageBasePermFlatExtraPremiumJointArray;
        public Dictionary<string, object> AllCoveragesBasePermFlatExtraModalPremium;
        public List<double?> CoverageBasePermFlatExtraModalPremiumArray;
        public List<double?> CoverageBasePermFlatExtraModalPremiumJointArray;
        public Dictionary<string, object> AllCoveragesBaseTempFlatExtraPremium;
        public List<double?> CoverageBaseTempFlatExtraPremiumArray;
        public List<double?> CoverageBaseTempFlatExtraPremiumJointArray;
        public Dictionary<string, object> AllCoveragesBaseTempFlatExtraModalPremium;
        public List<double?> CoverageBaseTempFlatExtraModalPremiumArray;
        public List<double?> CoverageBaseTempFlatExtraModalPremiumJointArray;
        /// <summary>
        /// Rate maps come in a combined form and two suffixed forms, each its own field; the class
        /// does not require any of them to be filled before the others.
        /// </summary>
        public Dictionary<string, object> AllCoveragesNCPIRate;
        public Dictionary<string, object> AllCoveragesNCPIRateNS;
        public List<double?> CoverageNCPIRateJointNSArray;
        public Dictionary<string, object> AllCoveragesNCPIRateSM;
        public List<double?> CoverageNCPIRateJointSMArray;
        public Dictionary<string, object> AllCoveragesNCPIAmount;
        public List<double?> CoverageYearlyNCPIAmountJointArray;
        /// <summary>
        /// Separate series; its length is independent of PremiumArray and every other list here.
        /// </summary>
        public List<double?> PremiumForIRRArray;
        /// <summary>
        /// Commission rate maps each pair with a list of the same stem; the map and the list are
        /// distinct objects unless the same list is stored in both.
        /// </summary>
        public Dictionary<string, object> AllSegmentsUnratedCommissionRate;
        public List<double?> SegmentUnratedCommissionRateArray;
        public Dictionary<string, object> AllSegmentsRatedCommissionRate;
        public List<double?> SegmentRatedCommissionRateArray;
        public Dictionary<string, object> AllSegmentsFlatExtraCommissionRate;
        public List<double?> SegmentFlatExtraCommissionRateArray;
        public Dictionary<string, object> AllCoveragesBaseUnratedCommissionablePremium;
        public List<double?> CoverageBaseUnratedCommissionablePremiumJointArray;
        public Dictionary<string, object> AllCoveragesBaseRatedExtraCommissionablePremium;
        public List<double?> CoverageBaseRatedExtraCommissionablePremiumJointArray;
        public Dictionary<string, object> AllCoveragesBasePermFlatExtraCommissionablePremium;
        public List<double?> CoverageBasePermFlatExtraCommissionablePremiumJointArray;
        public Dictionary<string, object> AllCoveragesBaseTempFlatExtraCommissionablePremium;
        public List<double?> CoverageBaseTempFlatExtraCommissionablePremiumJointArray;
        public Dictionary<string, object> AllCoveragesBaseUnratedCommission;
        public List<double?> CoverageBaseUnratedCommissionJointArray;
        public Dictionary<string, object> AllCoveragesBaseRatedExtraCommission;
        public List<double?> CoverageBaseRatedExtraCommissionJointArray;
        public Dictionary<string, object> AllCoveragesBasePermFlatExtraCommission;
        public List<double?> CoverageBasePermFlatExtraCommissionJointArray;
        public Dictionary<string, object> AllCoveragesBaseTempFlatExtraCommission;
        public List<double?> CoverageBaseTempFlatExtraCommissionJointArray;
        /// <summary>
        /// Benefit maps are object-valued like the coverage maps, with the same cast and
        /// missing-key rules.
        /// </summary>
        public Dictionary<string, object> AllBenefitsCommissionablePremium;
        public Dictionary<string, object> AllBenefitsCommission;
        public List<double?> BenefitCommissionArray;
        public List<double?> TotalBenefitsCommissionArray;
        public Dictionary<string, object> AllCoveragesStdT10InitialRate;
        public List<double?> CoverageStdT10InitialRateArray;
        public Dictionary<string, object> AllCoveragesStdT10RenewalRate;
        public List<double?> CoverageStdT10RenewalRateArray;
        public Dictionary<string, object> AllCoveragesStdT10Cost;
        /// <summary>
        /// Only a Coverage1 form of these joint cost lists is declared here, unlike the fifteen-way
        /// Coverage1 to Coverage15 blocks above.
        /// </summary>
        public List<double?> Coverage1StdT10CostJointArray;
        public Dictionary<string, object> AllCoveragesRPBCost;
        public List<double?> Coverage1RPBCostJointArray;
        /// <summary>
        /// Lists of string, so entries can be null and == comparisons against them are ordinal.
        /// </summary>
        public List<string> BenefitTypeArray;
        public List<string> BenefitOWTypeArray;
        public List<double?> BenefitOWPremiumWaivedArray;
        /// <summary>
        /// The object-valued variants and the double-valued Display variants below are separate
        /// maps; a value written to one is not reflected in another.
        /// </summary>
        public Dictionary<string, object> AllBenefitsTDBPremiumWaived;
        public Dictionary<string, object> AllBenefitsTDBPremiumWaived_QCMonthly;
        public Dictionary<string, object> AllBenefitsTDBPremiumWaived_QCAnnual;
        /// <summary>
        /// These maps hold double directly, unlike the object-valued maps just above, so reads need
        /// no cast and the values are not boxed.
        /// </summary>
        public Dictionary<string, double> AllBenefitsTDBPremiumWaived_DisplayMonthly;
        public Dictionary<string, double> AllBenefitsTDBPremiumWaived_DisplayAnnually;
        public Dictionary<string, double> AllClientsTDBPremium_QCMonthly;
        public Dictionary<string, double> AllClientsTDBPremium_QCAnnually;
        public Dictionary<string, object> AllBenefitsTDBPremiumWaived_SolveFor;
        /// <summary>
        /// Per-benefit maps whose stored values are object; a List&lt;double?&gt; cast out of one
        /// of them is the stored list itself, not a copy.
        /// </summary>
        public Dictionary<string, object> AllADBPremiumArray;
        public Dictionary<string, object> AllTDBPremiumArray;
        public Dictionary<string, object> AllCTBPremiumArray;
        public Dictionary<string, object> AllGIBPremiumArray;
        public Dictionary<string, object> AllBVPPremiumArray;
        public Dictionary<string, object> AllBenefitsRate;
        public List<double?> BenefitRateArray;
        public Dictionary<string, object> AllBenefitsAnnualPremium;
        public Dictionary<string, object> AllBenefitsModalPremium;
        public List<double?> TotalBenefitsModalPremiumArray;
        public List<double?> PremiumArray;
        /// <summary>
        /// Sequence-number maps keyed by string; an int value of 0 read through TryGetValue cannot
        /// be told from an absent key by the out value alone.
        /// </summary>
        public Dictionary<string, int> AllCoveragesCovIDSeqNum;
        public Dictionary<string, int> AllCoveragesPartyIDSeqNum;
        public Dictionary<string, int> AllBenefitsPartyIDSeqNum;
        /// <summary>
        /// Double-valued per-client totals; the class does not derive them from the per-coverage
        /// maps, so they stay as last written.
        /// </summary>
        public Dictionary<string, double> AllClientsTotalCoverageByClient;
        public Dictionary<string, string> AllClientsUWClassFromUI;
        public Dictionary<string, double> TDWRateByClient;
        /// <summary>
        /// Standalone int index, 0 until assigned; as an index into any list here it must lie
        /// between 0 and Count - 1.
        /// </summary>
        public int FillArrayLoopIndex;
        public Dictionary<string, object> AllCoveragesQuickCompareBaseInitialRate;
        public Dictionary<string, object> AllCoveragesQuickCompareBaseInitialRateJoint;
        /// <summary>
        /// Period and period count are separate ints; nothing here keeps the period within the
        /// count.
        /// </summary>
        public int CBOPeriod;
        public int CBOPeriodCount;
        public List<double?> CBOPercentageArray;
        public List<double?> CashBackOptionAmountArray;
        public List<double?> BOYBaseAccumulatedPremiumArray;
        public List<double?> AccumulatedPremiumArray;
        /// <summary>
        /// Amount, cost and rate are three independent doubles; a cost is not recomputed when the
        /// amount or rate changes.
        /// </summary>
        public double ADBAmount;
        public double GIBAmount;
        public double ADBCost;
        public double GIBCost;
        public double ADBRate;
        public double GIBRate;
        /// <summary>
        /// Single-life and joint flags are separate ints, each holding its own last value.
        /// </summary>
        public int Flag_ADBLimitsExceeded;
        public int Flag_ADBLimitsExceededJt;
        public int Flag_GIBLimitsExceeded;
        public int Flag_GIBLimitsExceededJt;
        /// <summary>
        /// Per-client maps hold double or int values directly; the same client key has to be
        /// written to each map separately, as they share no storage.
        /// </summary>
        public Dictionary<string, double> AllClientsADBRateByClient;
        public Dictionary<string, double> AllClientsADBAmountByClient;
        public Dictionary<string, double> AllClientsADBCostByClient;
        public Dictionary<string, double> AllClientsGIBRateByClient;
        public Dictionary<string, double> AllClientsGIBAmountByClient;
        public Dictionary<string, double> AllClientsGIBCostByClient;
        public Dictionary<string, int> AllClientsFlagADBByClient;
        public Dictionary<string, int> AllClientsFlagGIBByClient;
        /// <summary>
        /// Override and availability maps are object-valued with the default ordinal comparer;
        /// their keys must match exactly for a lookup to find them.
        /// </summary>
        public Dictionary<string, object> ParentChildRateOverrideMap;
        public Dictionary<string, object> UnisexAvailabilityMap;
        public Dictionary<string, object> DeathBenefitOverrideMap;
        public object InitializeLoopObject;
        public int InitializeLoopIndex;
        /// <summary>
        /// A count kept apart from any list; it does not change when a list of segments grows or
        /// shrinks.
        /// </summary>
        public int SegmentCount;
        /// <summary>
        /// Parallel rate and rule maps per segment kind; each is its own Dictionary, so a key
        /// present in one need not be present in the others, and the indexer throws for each absent
        /// one.
        /// </summary>
        public Dictionary<string, object> AllSegmentsRateMap;
        public Dictionary<string, object> AllSegmentsWaiverRateMap;
        public Dictionary<string, object> AllSegmentsROPRateMap;
        public Dictionary<string, object> AllSegmentsWROPRateMap;
        public Dictionary<string, object> AllSegmentsCashValueRateMap;
        public Dictionary<string, object> AllSegmentsCalculationRuleMap;
        public Dictionary<string, object> AllSegmentsWaiverCalculationRuleMap;
        public Dictionary<string, object> AllSegmentsROPCalculationRuleMap;
        public Dictionary<string, object> AllSegmentsWROPCalculationRuleMap;
        /// <summary>
        /// Grid maps of object values; one grid is not derived from another in this class, so
        /// rounded and unrounded forms can diverge.
        /// </summary>
        public Dictionary<string, object> PremiumGridMap;
        public Dictionary<string, object> UnRoundedPremiumGridMap;
        public Dictionary<string, object> TablePremiumGridMap;
        public Dictionary<string, object> WaiverPremiumGridMap;
        public Dictionary<string, object> ROPPremiumGridMap;
        public Dictionary<string, object> WROPPremiumGridMap;
        public Dictionary<string, object> AllSegmentsUnisexRateTypeRuleMap;
        public Dictionary<string, object> AllSegmentsUnisexMalePercentRuleMap;
        public Dictionary<string, object> SegmentCalculationRuleMap;
        /// <summary>
        /// Base scalars copied out of one segment remain as written even if the segment they came
        /// from later changes.
        /// </summary>
        public double BaseSegmentAmount;
        public string BaseRisk;
        public string BaseGender;
        public string BaseSmoke;
        /// <summary>
        /// A double, while IssueAge and BaseIssueAge are int; converting needs a cast that
        /// truncates, so (int)44.9 is 44, whereas Convert.ToInt32(44.9) rounds to 45.
        /// </summary>
        public double PolicyIssueAge;
        public string BaseSegmentProductCode;
        public Dictionary<string, object> PolicyLoanRulesMap;
        /// <summary>
        /// The same kind of period appears as an int here and as strings on the next lines;
        /// int.Parse of such a string throws FormatException on non-digits and
        /// ArgumentNullException on null.
        /// </summary>
        public int LevelRatePeriod;
        public string LevelGuaranteeRatePeriod;
        public string ProductCodeLevelGuaranteeRatePeriod;
        /// <summary>
        /// Object-valued collections looked up by string; PolicyModeMethodKey must match a stored
        /// key exactly, character for character and case included.
        /// </summary>
        public Dictionary<string, object> PolicyModalFactorCollection;
        public Dictionary<string, object> PolicyFeeCollection;
        public string PolicyModeMethodKey;
        /// <summary>
        /// Factor and fee values for the current mode sit beside their selected-mode variants as
        /// independent doubles.
        /// </summary>
        public double PolicyModalFactor;
        public double SelectedModePolicyModalFactor;
        public double PolicyModalFee;
        public double PolicyAnnualFee;
        /// <summary>
        /// The count is a separate int, so it can differ from AvailableModeMethodArray.Count after
        /// entries are added or removed.
        /// </summary>
        public List<string> AvailableModeMethodArray;
        public int AvailableModeMethodCount;
        /// <summary>
        /// An int result and a string test value stored side by side; neither is derived from the
        /// other here.
        /// </summary>
        public int RiderIsAvailable;
        public string RiderIsAvailableTest;
        public string UnisexIndicator;
        public string UnisexRateType;
        public string UnisexMalePercentage;
        /// <summary>
        /// String fields, not numbers; "0" does not equal the int 0, and comparing with a number
        /// needs parsing first.
        /// </summary>
        public string NinetyNine;
        public string Zero;
        public string RatesAffectedByWaiverOfPremium;
        public string RatesAffectedByROP;
        /// <summary>
        /// Int number and its text form BenNumberText are separate fields; updating one leaves the
        /// other holding its old value.
        /// </summary>
        public int BenNumber;
        public double TDWRATE;
        public double OWRATE;
        /// <summary>
        /// The current loop item as object; reading SegmentDcl members from it needs a cast, and an
        /// as-cast yields null on a mismatch.
        /// </summary>
        public object SegmentTDWInitLoopObject;
        public int SegmentTDWInitLoopIndex;
        public string SegmentPartyID;
        public object SegmentFaceAmountLoopObject;
        public int SegmentFaceAmountLoopIndex;
        /// <summary>
        /// Sequence numbers and ids for the current segment; each is overwritten per pass and keeps
        /// only the latest value.
        /// </summary>
        public int SegmentClientSeqNum;
        public int SegmentCovSeqNum;
        public string SegmentCovID;
        /// <summary>
        /// Values taken as entered and working values are kept in separate fields, so both can be
        /// held at once and compared.
        /// </summary>
        public string BaseRiskFromUI;
        public string SegmentLivesType;
        public string BaseRiskJt;
        public string BaseRiskJtFromUI;
        public string SegmentPartyIDJt;
        public List<double?> CoverageBaseInitialRateArray;
        public List<double?> CoverageBaseRenewalRateArray;
        public double SegmentAmount;
        /// <summary>
        /// These lists share stems with the All*PremiumArray maps above but are separate objects;
        /// storing one of them in a map puts that same list in it, so later Add calls appear in
        /// both places.
        /// </summary>
        public List<double?> ADBPremiumArray;
        public List<double?> TDBPremiumArray;
        public List<double?> GIBPremiumArray;
        public List<double?> CTBPremiumArray;
        public List<double?> BVPPremiumArray;
        public List<string> AllBenefitsCovID;
        /// <summary>
        /// An int year, 0 until written, so it cannot mark the difference between never set and
        /// year zero.
        /// </summary>
        public int SegmentLastCalcYear;
        public string RateLookupType;
        public string SegmentProductName;
        public string SegmentShortCode;
        public string BenNumberText;
        public string RateDescription;
        /// <summary>
        /// Keys built as text must match the stored keys in the string-keyed maps exactly, because
        /// the default comparer is ordinal and case-sensitive; a trailing space or different case
        /// misses.
        /// </summary>
        public string SegmentRateKey;
        public string PremSuffix;
        public double BaseRate;
        /// <summary>
        /// Duration list of int?; a null entry read with .Value throws, and GetValueOrDefault()
        /// reads it as 0.
        /// </summary>
        public List<int?> AllBenefitsDuration;
        /// <summary>
        /// Rating and rate scalars are independent doubles; none is recomputed when another
        /// changes.
        /// </summary>
        public double PermTableRating;
        public double AccumulatedBenCostByClient;
        public double BenCost_SolveFor;
        public double RatedRate;
        public double CTRRATE;
        public double CTRAmount;
        public double BVPRATE;
        public double BVPAmount;
        public double PPBRate;
        public int SegmentBenSetupLoopIndex;
        /// <summary>
        /// Beginning-of-year age as an int, separate from SegmentAttainedAgeBOY further down.
        /// </summary>
        public int ClientAttainedAgeBOY;
        public object SegmentPPBLoopObject;
        public int SegmentPPBSetupLoopIndex;
        public double PPBCost;
        /// <summary>
        /// Loop object and index are separate from SolveLoop and SolveLoop_Indexer near the end of
        /// the class.
        /// </summary>
        public object SolveLoopObject;
        public int SolveLoopIndex;
        public double DiscountingFactor;
        /// <summary>
        /// Band and pass counts are plain ints, unrelated here to AllBandsRates.Count.
        /// </summary>
        public int NumberOfBands;
        public int NumberOfPasses;
        public List<double?> AllBandsRates;
        public double PermTableRating1;
        public double PermFlatExtraRate;
        public double TempFlatExtraRate;
        /// <summary>
        /// Joint-life values get their own fields beside the single-life ones; writing the
        /// single-life field leaves its Jt twin unchanged.
        /// </summary>
        public string GenderJt;
        public string SmokeJt;
        public string RiskJt;
        public int IssueAgeJt;
        public List<double?> AllBandsRatesJt;
        public double PermTableRatingJt;
        public double PermFlatExtraRateJt;
        public double TempFlatExtraRateJt;
        public string DEBUG_SolvePassesLoopTrackingLoop;
        /// <summary>
        /// Nested loop indexes for passes and bands are separate ints, so resetting one does not
        /// reset the other.
        /// </summary>
        public int SolvePassesLoopIndex;
        public double ExceedingBenRate;
        public double XSRate;
        public double ADBCostJt;
        public double GIBCostJt;
        public string DEBUG_SolveRate_Content;
        public string DEBUG_SolveRateJt_Content;
        public int SolveBandLoopIndex;
        /// <summary>
        /// Solved rates as double, with joint and single forms held separately.
        /// </summary>
        public double SolveRate;
        public double DEBUG_SolveRate1;
        public double SolveRateJt;
        public double DEBUG_SolveRateJt1;
        /// <summary>
        /// Goal amounts and their portions are separate doubles; nothing here keeps a whole equal
        /// to the sum of its parts, and each holds its last write.
        /// </summary>
        public double GoalPaymentWithoutOWPremium;
        public double AnnualGoalPaymentWithoutOWPremium;
        public double OWPremiumGoalPaymentPortion;
        public double GoalPaymentWithoutOWOrTDWPremium;
        public double GoalPaymentWithoutTDWForClient1;
        public double GoalPaymentWithoutTDWForClient2;
        public double TDWPremiumGoalPaymentPortionClient1;
        public double TDWPremiumGoalPaymentPortionClient2;
        /// <summary>
        /// Solved face as double and band as int; an int band cannot hold a fractional result,
        /// since a double cast to int truncates.
        /// </summary>
        public double SolveFace;
        public int SolveBand;
        /// <summary>
        /// An int number; its text form CovNumberText is a separate field further down.
        /// </summary>
        public int CovNumber;
        public object SegmentRateArrayLoopObject;
        public int RateArrayLoopIndex;
        public string SegmentParentTypeCode;
        public int Client1Age;
        /// <summary>
        /// Integer twin of the string SegmentBenefitPeriod; int.Parse of that string throws on
        /// non-digits or null, whereas int.TryParse returns false and leaves 0.
        /// </summary>
        public int SegmentBenefitPeriodInt;
        public Dictionary<string, object> CurrentProductCodeCalculationRuleMap;
        public string BandCodeSelectionType;
        public string BasisType;
        public string CashValueType;
        /// <summary>
        /// Strings are immutable, so assigning SegmentProductCode here keeps the old text even
        /// after SegmentProductCode is later reassigned.
        /// </summary>
        public string SegmentProductCodeBackup;
        public List<string> AllCoveragesCovID;
        /// <summary>
        /// Two sets of per-life fields suffixed 1 and 2; each field is written on its own, with no
        /// grouping type that keeps a life's values together.
        /// </summary>
        public string Gender1;
        public string Smoke1;
        public string Risk1;
        public int SegmentIssueAge1;
        public string Gender2;
        public string Smoke2;
        public string Risk2;
        public int SegmentIssueAge2;
        public int TermLength;
        public string InitialSegmentProductCode;
        public string CovNumberText;
        public List<string> AllCoveragesTypeArray;
        public string InitialRenewal;
        public List<double?> Coverage1BaseInitialRateJointArray;
        public double BaseRateJoint;
        public List<double?> Coverage1BaseRenewalRateJointArray;
        /// <summary>
        /// Durations as int?; the list is independent of AllCoveragesCovID, so matching positions
        /// across them needs equal Counts.
        /// </summary>
        public List<int?> AllCoveragesDuration;
        /// <summary>
        /// Rating, flat-extra and duration values for single and joint lives; durations are int and
        /// therefore whole numbers of years.
        /// </summary>
        public double PermRating;
        public int TempFlatExtraDuration;
        public double PermTableRatingJoint;
        public double PermFlatExtraRateJoint;
        public double TempFlatExtraRateJoint;
        public int TempFlatExtraDurationJoint;
        public double StdT10BaseRate;
        public double StdT10BaseRateJoint;
        public List<double?> Coverage1StdT10InitialRateJointArray;
        public double StdT10PermRating;
        public List<double?> Coverage1StdT10RenewalRateJointArray;
        public List<double?> CoverageNCPIRateJointArray;
        public List<double?> CoverageNCPIRateSMArray;
        public List<double?> CoverageNCPIRateNSArray;
        /// <summary>
        /// Prior and new totals are separate doubles, so the difference between them is available
        /// only while both still hold their values.
        /// </summary>
        public double PriorTotalCoverage;
        public double NewTotalCoverage;
        public int SegmentSetupLoopIndex;
        /// <summary>
        /// Ages as int? here but double? in PolicyAttainedAgeArray; moving values across needs an
        /// explicit conversion.
        /// </summary>
        public List<int?> ClientAgeArray;
        /// <summary>
        /// Tracking a lowest value in an int that starts at 0 means any positive value is already
        /// above the start, so a minimum search needs a seed such as int.MaxValue or the first item
        /// before comparing.
        /// </summary>
        public int CurrentLowest;
        public int NewLowest;
        public List<int?> LowestCovStillInforceArray;
        public double BenefitSegmentAmount;
        public int SegmentADBAdjustLoopIndex;
        /// <summary>
        /// Input amount kept apart from any computed death benefit, so both remain readable after
        /// calculation.
        /// </summary>
        public double InputDeathBenefit;
        public int SegmentGIBAdjustLoopIndex;
        public List<double?> CoverageDeathBenefitArray;
        /// <summary>
        /// Nullable anniversary date; arithmetic such as AddYears needs .Value, which throws while
        /// the field is null.
        /// </summary>
        public DateTime? PolicyAnniversaryDate;
        public int MultipleADBProcessed;
        public double CumulativeNCPIAmount;
        /// <summary>
        /// Display count held separately from IllusYears, so the two can differ.
        /// </summary>
        public int Display_IllusYears;
        public double ACBPremium;
        public double AnnualPolicyFee;
        public double MonthlyPolicyFee;
        public double ModalPolicyFee;
        public double MaxOWModalPremWaived;
        public double MaxOWMonthlyPremWaived;
        public double FullYearPolicyFee;
        /// <summary>
        /// Loop index, current year and year list are three fields; the class does not keep
        /// CurrentPolicyYear equal to any list entry.
        /// </summary>
        public int AnnualLoopIndex;
        public int CurrentPolicyYear;
        public List<int?> PolicyYearArray;
        public int AgeOfInsured;
        public List<int?> AgeOfInsuredArray;
        /// <summary>
        /// Modal, annual and annualized premium scalars are independent doubles; none is recomputed
        /// when another changes.
        /// </summary>
        public double PolicyModalPremium;
        public double PolicyAnnualPremium;
        public double RidersAnnualPremium;
        public double PolicyAnnualizedModalPremium;
        public double PolicyAnnualPremiumForCostIndices;
        public double AISegmentAnnualPremiumForCostIndices;
        public double CTRSegmentAnnualPremiumForCostIndices;
        public double AISegmentDeathBenefitForCostIndices;
        public double CTRSegmentDeathBenefitForCostIndices;
        /// <summary>
        /// Loan scalars beside their per-year lists; appending a scalar to its list copies the
        /// value, so later writes to the scalar leave the list entry unchanged.
        /// </summary>
        public double LoanInterestPaid;
        public double LoanTotalAnnualInterest;
        public double LoanDistribution;
        public double AIGuaranteedPremium;
        public double CITotalPremium;
        /// <summary>
        /// Index fields used as positions must lie between 0 and Count - 1 of whatever list they
        /// index; with five coverages, valid values are 0 to 4.
        /// </summary>
        public int CovIndex;
        public int BenIndex;
        /// <summary>
        /// Totals kept as doubles, each 0 until written.
        /// </summary>
        public double TotalPolicyDeathBenefit;
        public double TotalPolicyInsuranceModalPremium;
        public double TotalModalBenefitPremium;
        public double TotalModalPolicyPremium;
        public double TotalUnratedPremium;
        public double TotalUnratedModalPremium;
        public double TotalYearlyNCPI;
        public double TotalBaseUnratedCommission;
        public double TotalBaseRatedCommission;
        public double TotalBaseFlatExtraCommission;
        public double TotalBenefitCommission;
        /// <summary>
        /// Variants for mode, monthly, annual and display are separate doubles; one is not
        /// converted from another inside this class.
        /// </summary>
        public double TotalOWPremium;
        public double TotalOWPremium_Monthly;
        public double TotalOWPremium_Annual;
        public double TotalOWPremium_DisplayMonthly;
        public double TotalOWPremium_DisplayAnnually;
        public double CoverageRPBMonthlyCost_QC;
        public double CoverageRPBAnnualCost_QC;
        public double TotalMonthlyBenefitPremium_QC;
        public double TotalAnnualBenefitPremium_QC;
        public double Display_PolicyAnnualPremium;
        public double Display_PolicyMonthlyPremium;
        public double DEBUG_AnnualPolicyFee;
        public string DEBUG_BenAnnPrem1Unrated_Contents;
        public string DEBUG_BenAnnPrem1Rated_Contents;
        public string DEBUG_BenefitAnnualPremium1;
        public object SegmentPremiumCalcLoopObject;
        public int PremArrayLoopIndex;
        /// <summary>
        /// Numeric and text forms are independent fields; updating SegmentNumber leaves
        /// SegmentNumberText holding its old text until rewritten, so 3 may sit beside "2".
        /// </summary>
        public int SegmentNumber;
        public string SegmentNumberText;
        public string SegmentPartyID_L1;
        public string SegmentPartyID_L2;
        public int SegmentAttainedAgeBOY;
        public string CovIndexText;
        /// <summary>
        /// As a list index, RateIndex must lie in 0 to Count - 1; reading a List&lt;double?&gt; at
        /// RateIndex equal to Count throws ArgumentOutOfRangeException.
        /// </summary>
        public int TermNumber;
        public int RateIndex;
        public List<double?> Coverage1BaseRateJointArray;
        public List<double?> CoverageBaseRateArray;
        public double FaceAmount;
        /// <summary>
        /// Each premium component has an annual double, a modal double and a string of the same
        /// stem, all separate; converting a double to string uses the current culture, so its text
        /// can differ by locale.
        /// </summary>
        public double BaseUnratedPremium;
        public string DEBUG_BaseUnratedPremium;
        public double BaseUnratedModalPremium;
        public double BaseRatedPremium;
        public string DEBUG_BaseRatedPremium;
        public double BaseRatedModalPremium;
        public double PermFlatExtra;
        public double BasePermFlatExtraPremium;
        public string DEBUG_BasePermFlatExtraPremium;
        public double BasePermFlatExtraModalPremium;
        public double TempFlatExtra;
        public int TempFlatDuration;
        public double BaseTempFlatExtraPremium;
        public string DEBUG_BaseTempFlatExtraPremium;
        public double BaseTempFlatExtraModalPremium;
        /// <summary>
        /// Total held apart from its components, so nothing here keeps it equal to their sum.
        /// </summary>
        public double TotalBaseAnnualPremium;
        public string DEBUG_BaseUnratedPremium_Value;
        public string DEBUG_BaseRatedPremium_Value;
        public string DEBUG_BasePermFlatExtraPremium_Value;
        public string DEBUG_BaseTempFlatExtraPremium_Value;
        /// <summary>
        /// Joint-life premium components mirror the single-life ones above as separate fields.
        /// </summary>
        public double BaseUnratedPremiumJoint;
        public string DEBUG_BaseUnratedPremiumJoint;
        public List<double?> CoverageBaseUnratedPremiumArray;
        public double BaseUnratedModalPremiumJoint;
        public List<double?> CoverageBaseUnratedModalPremiumArray;
        public double ACB_ModalPremium;
        public double BaseRatedPremiumJoint;
        public string DEBUG_BaseRatedPremiumJoint;
        public double BaseRatedModalPremiumJoint;
        public List<double?> CoverageBaseRatedExtraModalPremiumArray;
        public double CurrentPermFlatExtraRateJoint;
        public double BasePermFlatExtraPremiumJoint;
        public string DEBUG_BasePermFlatExtraPremiumJoint;
        public double BasePermFlatExtraModalPremiumJoint;
        public double CurrentTempFlatExtraJoint;
        public double BaseTempFlatExtraPremiumJoint;
        public string DEBUG_BaseTempFlatExtraPremiumJoint;
        public double BaseTempFlatExtraModalPremiumJoint;
        public string DEBUG_BaseUnratedPremiumJoint_Value;
        public string DEBUG_BaseRatedPremiumJoint_Value;
        public string DEBUG_BasePermFlatExtraPremiumJoint_Value;
        public string DEBUG_BaseTempFlatExtraPremiumJoint_Value;
        /// <summary>
        /// Per-year totals as lists; appending a double to a List&lt;double?&gt; stores a copy of
        /// the value.
        /// </summary>
        public List<double?> TotalBaseAnnualPremiumArray;
        public double TotalBaseModalPremium;
        public List<double?> TotalBaseModalPremiumArray;
        /// <summary>
        /// Premium and its display variants are separate doubles, each written on its own.
        /// </summary>
        public double TDBPremium;
        public double TDBPremium_DisplayMonthly;
        public double TDBPremium_DisplayAnnually;
        public string DEBUG_TotalBaseAnnualPremium;
        public List<double?> BenefitTDBPremiumWaivedArrayJt;
        /// <summary>
        /// Rate and amount scalars for single and joint lives; they are not derived from one
        /// another here.
        /// </summary>
        public double NCPIRate;
        public List<double?> CoverageNCPIRateArray;
        public double NCPI;
        public double NCPIRateJoint;
        public double NCPIJoint;
        public List<double?> CoverageYearlyNCPIAmountArray;
        /// <summary>
        /// Commissionable premiums beside their lists; a scalar appended to a list is copied, so
        /// later changes to the scalar leave the list entry as it was.
        /// </summary>
        public double Comm_BaseUnratedModalPremium;
        public double BaseCommissionablePremium;
        public List<double?> CoverageBaseUnratedCommissionablePremiumArray;
        public double Comm_BaseRatedModalPremium;
        public double BaseRatedCommissionablePremium;
        public List<double?> CoverageBaseRatedExtraCommissionablePremiumArray;
        public double BasePermFlatExtraCommissionablePremium;
        public List<double?> CoverageBasePermFlatExtraCommissionablePremiumArray;
        public double BaseTempFlatExtraCommissionablePremium;
        public List<double?> CoverageBaseTempFlatExtraCommissionablePremiumArray;
        public double CurrentCommissionRate;
        /// <summary>
        /// Sequence and lowest-sequence values are ints starting at 0; a search for the lowest
        /// needs a seed larger than any real value before comparing.
        /// </summary>
        public int CovSequenceNumber;
        public int LowestSequenceNumber;
        public double PolicyFeeCommission;
        public double BaseUnratedCommission;
        public double BaseRatedCommission;
        public List<double?> BaseRatedExtraCommissionArray;
        public double BasePermFlatExtraCommission;
        public List<double?> CoverageBasePermFlatExtraCommissionArray;
        public double BaseTempFlatExtraCommission;
        public List<double?> CoverageBaseTempFlatExtraCommissionArray;
        /// <summary>
        /// Rate, premium and cost values for this group are independent doubles, with joint forms
        /// kept apart.
        /// </summary>
        public double StdT10Rate;
        public double StdT10RateJoint;
        public double StdT10UnratedPremium;
        public double StdT10RatedPremium;
        public double CoverageStdT10Cost;
        public double CoverageStdT10ModalCost;
        public double StdT10UnratedPremiumJoint;
        public double StdT10RatedPremiumJoint;
        public List<double?> CoverageStdT10CostArray;
        public double RPBPremium;
        public List<double?> CoverageRPBCostArray;
        /// <summary>
        /// Text form of an index, separate from the int BenIndex; string concatenation with an int,
        /// as in "B" + 3, gives "B3".
        /// </summary>
        public string BenIndexText;
        /// <summary>
        /// Annual, monthly and modal forms are separate doubles; none updates when another is
        /// written.
        /// </summary>
        public double BenefitAnnualPremium;
        public double BenefitMonthlyPremium;
        public double BenefitModalPremium;
        public double Comm_BenCommissionablePremium;
        public double BenCommissionablePremium;
        public List<double?> PPB_ModalPremiumArray;
        public double TotalOWPremium_QCMonthly;
        public double TotalOWPremium_QCAnnual;
        public double TotalTDBModalPremium;
        public string DEBUG_BenAnnPrem2Unrated_Contents;
        public string DEBUG_BenAnnPrem2Rated_Contents;
        public string DEBUG_BenefitAnnualPremium2;
        /// <summary>
        /// Loop object for one more segment loop; reading SegmentDcl members needs a cast.
        /// </summary>
        public object SegmentTDBCalcLoopObject;
        public int SegmentTDBCalcLoopIndex;
        public double TDBPremium_QCMonthly;
        public double TDBPremium_QCAnnual;
        /// <summary>
        /// Premium variants for quick compare, modal, annual, monthly and display are each their
        /// own double.
        /// </summary>
        public double PPBPremium;
        public double PPBPremium_QCModal;
        public double PPBPremium_QCAnnual;
        public double PPBPremium_QCMonthly;
        /// <summary>
        /// Effective premium, fee and premium-plus-fee are separate doubles; their relation is not
        /// enforced here.
        /// </summary>
        public double EffectiveTDBPremium;
        public double TDBModalFee;
        public double TDBPremiumPlusFee;
        public int Flag_TDBWaiverPremiumExceeded;
        public double BenefitsOnlyTDBPremiumWaived_QCMonthly;
        public double BenefitsOnlyTDBPremiumWaived_QCAnnual;
        /// <summary>
        /// Separate from TDBPremiumPlusFee, so the two can hold different values at once; neither
        /// is kept bounded by the other in this class.
        /// </summary>
        public double TDBPremiumPlusFeeBeforeCap;
        public List<double?> BenefitTDBPremiumWaivedArray;
        public double TDBPremiumPlusFeePlusBenefitModalPremium;
        public double PPBPremium_DisplayAnnually;
        public double PPBPremium_DisplayMonthly;
        public double EffectiveTDBPremium_DisplayMonthly;
        public double EffectiveTDBPremium_DisplayAnnually;
        public double TDBModalFee_DisplayMonthly;
        public double TDBModalFee_DisplayAnnually;
        public double TDBPremiumPlusFee_DisplayMonthly;
        public double TDBPremiumPlusFee_DisplayAnnually;
        public double BaseUnratedPremium_DisplayMonthly;
        public double BaseUnratedPremium_DisplayAnnually;
        public double BaseRatedPremium_DisplayMonthly;
        public double BaseRatedPremium_DisplayAnnually;
        public double BenefitModalPremium_DisplayMonthly;
        public double BenefitModalPremium_DisplayAnnually;
        /// <summary>
        /// Independent list field; its length is not tied to BenefitAnnualPremiumArray or any other
        /// list here.
        /// </summary>
        public List<double?> BenefitModalPremiumArray;
        public object SegmentOWCalcLoopObject;
        public int SegmentOWCalcLoopIndex;
        /// <summary>
        /// Fee and premium-plus-fee values, with display forms as separate doubles.
        /// </summary>
        public double OWModalFee;
        public double OWPremiumPlusFee;
        public double OWModalFee_DisplayMonthly;
        public double OWModalFee_DisplayAnnually;
        public double OWPremiumPlusFee_DisplayMonthly;
        public double OWPremiumPlusFee_DisplayAnnually;
        public string DEBUG_BenefitAnnualPremium3_Contents;
        public double DEBUG_BenefitAnnualPremium3;
        public List<double?> BenefitAnnualPremiumArray;
        public List<double?> OwnerWaiverModalPremiumArray;
        public List<double?> BenefitCommissionablePremiumArray;
        public List<double?> BaseUnratedCommissionArray;
        /// <summary>
        /// Current scalar fee values sit beside their per-year lists, which are separate objects.
        /// </summary>
        public double CurrentModalPolicyFee;
        public List<double?> ModalPolicyFeeArray;
        public double CurrentFullYearPolicyFee;
        public List<double?> FullYearPolicyFeeArray;
        /// <summary>
        /// Per-year total series; each list must be created before any Add, since all start null.
        /// </summary>
        public List<double?> TotalPolicyDeathBenefitArray;
        public List<double?> TotalModalInsurancePremiumArray;
        public List<double?> TotalModalBenefitPremiumArray;
        public List<double?> TotalModalPolicyPremiumArray;
        /// <summary>
        /// Full-year cost scalars with matching lists; the list does not change when the scalar is
        /// later rewritten.
        /// </summary>
        public double FullYearInsuranceCost;
        public List<double?> FullYearInsuranceCostArray;
        public double FullYearBenefitCost;
        public List<double?> FullYearBenefitCostArray;
        public double FullYearPolicyCost;
        public List<double?> FullYearPolicyCostArray;
        public List<double?> TotalBaseUnratedPremiumArray;
        public List<double?> TotalBaseUnratedModalPremiumArray;
        public List<double?> TotalYearlyNCPIAmountArray;
        public List<double?> CumulativeNCPIAmountArray;
        public List<double?> ACBPremiumArray;
        /// <summary>
        /// Scalar and list pairs for cost basis values; they are separate fields with no automatic
        /// sync.
        /// </summary>
        public double RealACB;
        public List<double?> RealACBArray;
        public double AdjustedACB;
        public List<double?> AdjustedCostBasisArray;
        public double CDA;
        public List<double?> CapitalDividendAccountCreditArray;
        public List<double?> TotalBaseUnratedCommissionArray;
        public List<double?> TotalBaseRatedCommissionArray;
        public List<double?> TotalBaseFlatExtraCommissionArray;
        public List<double?> TotalBenefitCommissionArray;
        /// <summary>
        /// Totals with and without override are separate doubles, so both remain readable after
        /// override is applied.
        /// </summary>
        public double TotalCommissionNoOverride;
        public List<double?> TotalCommissionNoOverrideArray;
        public double CommissionOverrideThisYear;
        public double TotalCommission;
        public double PolicyFeeCommissionWithOverride;
        public List<double?> TotalCommissionArray;
        public List<double?> PolicyFeeCommissionArray;
        /// <summary>
        /// Despite the Array ending on some of these names, the unprefixed ones are single doubles;
        /// each REPORT_ field beside it is the List&lt;double?&gt;.
        /// </summary>
        public double ProjCompensation_BasePremium;
        public List<double?> REPORT_ProjCompensation_BasePremiumArray;
        public double ProjCompensation_BenefitPremiumArray;
        public List<double?> REPORT_ProjCompensation_BenefitPremiumArray;
        public double ProjCompensation_BaseCommissionArray;
        public List<double?> REPORT_ProjCompensation_BaseCommissionArray;
        public double ProjCompensation_BenefitCommissionArray;
        public List<double?> REPORT_ProjCompensation_BenefitCommissionArray;
        public double ProjCompensation_TotalCompensationArray;
        public List<double?> REPORT_ProjCompensation_TotalCompensationArray;
        /// <summary>
        /// Rank values as ints, 0 until written.
        /// </summary>
        public int CovRank;
        public int BenRank;
        /// <summary>
        /// Loop object and index for results; the list SegmentResultsLoop and its _Indexer are
        /// declared near the end as separate fields.
        /// </summary>
        public object SegmentResultsLoopObject;
        public int ResultsLoopIndex;
        /// <summary>
        /// Type and party ids for the current item as strings; lookups with them follow the ordinal
        /// rules of the string-keyed maps.
        /// </summary>
        public string CovType;
        public string CovPartyID;
        public string BenPartyID;
        /// <summary>
        /// Six clients each get separate ADB, TDB, GIB, CTB and BVP lists as named fields, with no
        /// indexed collection over them, so code per client number must pick each field by name.
        /// </summary>
        public List<double?> Client1_ADB_ModalPremiumArray;
        public List<double?> Client2_ADB_ModalPremiumArray;
        public List<double?> Client3_ADB_ModalPremiumArray;
        public List<double?> Client4_ADB_ModalPremiumArray;
        public List<double?> Client5_ADB_ModalPremiumArray;
        public List<double?> Client6_ADB_ModalPremiumArray;
        /// <summary>
        /// Only the TDB group pairs each client list with an int flag; flags are ints, so any value
        /// fits.
        /// </summary>
        public List<double?> Client1_TDB_ModalPremiumArray;
        public int Client1_FlagTDBExceeded;
        public List<double?> Client2_TDB_ModalPremiumArray;
        public int Client2_FlagTDBExceeded;
        public List<double?> Client3_TDB_ModalPremiumArray;
        public int Client3_FlagTDBExceeded;
        public List<double?> Client4_TDB_ModalPremiumArray;
        public int Client4_FlagTDBExceeded;
        public List<double?> Client5_TDB_ModalPremiumArray;
        public int Client5_FlagTDBExceeded;
        public List<double?> Client6_TDB_ModalPremiumArray;
        public int Client6_FlagTDBExceeded;
        public List<double?> Client1_GIB_ModalPremiumArray;
        public List<double?> Client2_GIB_ModalPremiumArray;
        public List<double?> Client3_GIB_ModalPremiumArray;
        public List<double?> Client4_GIB_ModalPremiumArray;
        public List<double?> Client5_GIB_ModalPremiumArray;
        public List<double?> Client6_GIB_ModalPremiumArray;
        public List<double?> Client1_CTB_ModalPremiumArray;
        public List<double?> Client2_CTB_ModalPremiumArray;
        public List<double?> Client3_CTB_ModalPremiumArray;
        public List<double?> Client4_CTB_ModalPremiumArray;
        public List<double?> Client5_CTB_ModalPremiumArray;
        public List<double?> Client6_CTB_ModalPremiumArray;
        public List<double?> Client1_BVP_ModalPremiumArray;
        public List<double?> Client2_BVP_ModalPremiumArray;
        public List<double?> Client3_BVP_ModalPremiumArray;
        public List<double?> Client4_BVP_ModalPremiumArray;
        public List<double?> Client5_BVP_ModalPremiumArray;
        public List<double?> Client6_BVP_ModalPremiumArray;
        /// <summary>
        /// Counter and goal values are plain scalars, 0 until written.
        /// </summary>
        public int ScenarioCounter;
        public double GoalPayment;
        /// <summary>
        /// Object holding the current transaction; members need a cast to reach.
        /// </summary>
        public object TxObject;
        /// <summary>
        /// Start and end dates are nullable; the int year fields beside them are separate and do
        /// not update when the dates change.
        /// </summary>
        public DateTime? TxStart;
        public DateTime? TxEnd;
        public int TxStartYear;
        public int TxEndYear;
        public double TxAmount;
        public double TxIncreasePct;
        public string TxPrimary;
        public string TxSecondary;
        /// <summary>
        /// LoanReviseYears is double while LoanReviseCounter is int; comparing them promotes the
        /// int, so a counter of 3 equals 3.0 but never matches 2.5.
        /// </summary>
        public double LoanIncreasePctOverride;
        public int LoanFirstYear;
        public double LoanReviseYears;
        public int LoanReviseCounter;
        /// <summary>
        /// An int count and a double value with nearly the same name; they are distinct fields.
        /// </summary>
        public int LoanOverrides;
        public double LoanOverride;
        /// <summary>
        /// Per-year loan lists of double?; a null entry read with .Value throws
        /// InvalidOperationException.
        /// </summary>
        public List<double?> IllusLoanIncreasePercent;
        public List<double?> IllusLoan;
        /// <summary>
        /// Int marker and double face are independent; the face keeps its value whatever the marker
        /// holds.
        /// </summary>
        public int SolvingForSpecifiedAmt;
        public double BaseFace;
        /// <summary>
        /// An int year, 0 until written, so it cannot mark never-set apart from a real zero.
        /// </summary>
        public int LastPolicyYearCalculated;
        /// <summary>
        /// The Scenario1_ series below mirror unprefixed fields by name but are separate
        /// references; new List&lt;T&gt;(source) copies entries, while plain assignment shares one
        /// list.
        /// </summary>
        public List<string> Scenario1_InformatoryMessagesArray;
        public List<int?> Scenario1_PolicyYearArray;
        public List<int?> Scenario1_AgeOfInsuredArray;
        public List<double?> Scenario1_TotalPolicyDeathBenefitArray;
        public List<double?> Scenario1_TotalModalInsurancePremiumArray;
        public List<double?> Scenario1_TotalModalBenefitPremiumArray;
        public List<double?> Scenario1_ModalPolicyFeeArray;
        public List<double?> Scenario1_TotalModalPolicyPremiumArray;
        public List<double?> Scenario1_FullYearInsuranceCostArray;
        public List<double?> Scenario1_FullYearBenefitCostArray;
        public List<double?> Scenario1_FullYearPolicyFeeArray;
        public List<double?> Scenario1_FullYearPolicyCostArray;
        public List<double?> Scenario1_TotalCumulativeNCPIAmountArray;
        public List<double?> Scenario1_AdjustedCostBasisArray;
        public List<double?> Scenario1_CapitalDividendAccountCreditArray;
        public List<double?> Scenario1_PolicyFeeCommissionArray;
        public List<double?> Scenario1_TotalBaseUnratedCommissionArray;
        public List<double?> Scenario1_TotalBaseRatedCommissionArray;
        public List<double?> Scenario1_TotalBaseFlatExtraCommissionArray;
        public List<double?> Scenario1_TotalBenefitCommissionArray;
        public List<double?> Scenario1_TotalCommissionArray;
        public List<double?> Scenario1_OwnerWaiverModalPremiumArray;
        public List<double?> Scenario1_PPB_ModalPremiumArray;
        /// <summary>
        /// Thirty Scenario1_ client lists, five kinds for each of six clients, each its own field.
        /// </summary>
        public List<double?> Scenario1_Client1_ADB_ModalPremiumArray;
        public List<double?> Scenario1_Client1_TDB_ModalPremiumArray;
        public List<double?> Scenario1_Client1_GIB_ModalPremiumArray;
        public List<double?> Scenario1_Client1_BVP_ModalPremiumArray;
        public List<double?> Scenario1_Client1_CTB_ModalPremiumArray;
        public List<double?> Scenario1_Client2_ADB_ModalPremiumArray;
        public List<double?> Scenario1_Client2_TDB_ModalPremiumArray;
        public List<double?> Scenario1_Client2_GIB_ModalPremiumArray;
        public List<double?> Scenario1_Client2_BVP_ModalPremiumArray;
        public List<double?> Scenario1_Client2_CTB_ModalPremiumArray;
        public List<double?> Scenario1_Client3_ADB_ModalPremiumArray;
        public List<double?> Scenario1_Client3_TDB_ModalPremiumArray;
        public List<double?> Scenario1_Client3_GIB_ModalPremiumArray;
        public List<double?> Scenario1_Client3_BVP_ModalPremiumArray;
        public List<double?> Scenario1_Client3_CTB_ModalPremiumArray;
        public List<double?> Scenario1_Client4_ADB_ModalPremiumArray;
        public List<double?> Scenario1_Client4_TDB_ModalPremiumArray;
        public List<double?> Scenario1_Client4_GIB_ModalPremiumArray;
        public List<double?> Scenario1_Client4_BVP_ModalPremiumArray;
        public List<double?> Scenario1_Client4_CTB_ModalPremiumArray;
        public List<double?> Scenario1_Client5_ADB_ModalPremiumArray;
        public List<double?> Scenario1_Client5_TDB_ModalPremiumArray;
        public List<double?> Scenario1_Client5_GIB_ModalPremiumArray;
        public List<double?> Scenario1_Client5_BVP_ModalPremiumArray;
        public List<double?> Scenario1_Client5_CTB_ModalPremiumArray;
        public List<double?> Scenario1_Client6_ADB_ModalPremiumArray;
        public List<double?> Scenario1_Client6_TDB_ModalPremiumArray;
        public List<double?> Scenario1_Client6_GIB_ModalPremiumArray;
        public List<double?> Scenario1_Client6_BVP_ModalPremiumArray;
        public List<double?> Scenario1_Client6_CTB_ModalPremiumArray;
        /// <summary>
        /// Scenario1_ coverage lists repeat the fifteen-by-three pattern as separate fields.
        /// </summary>
        public List<double?> Scenario1_Coverage1DeathBenefitArray;
        public List<double?> Scenario1_Coverage1ModalPremiumArray;
        public List<double?> Scenario1_Coverage1ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage2DeathBenefitArray;
        public List<double?> Scenario1_Coverage2ModalPremiumArray;
        public List<double?> Scenario1_Coverage2ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage3DeathBenefitArray;
        public List<double?> Scenario1_Coverage3ModalPremiumArray;
        public List<double?> Scenario1_Coverage3ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage4DeathBenefitArray;
        public List<double?> Scenario1_Coverage4ModalPremiumArray;
        public List<double?> Scenario1_Coverage4ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage5DeathBenefitArray;
        public List<double?> Scenario1_Coverage5ModalPremiumArray;
        public List<double?> Scenario1_Coverage5ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage6DeathBenefitArray;
        public List<double?> Scenario1_Coverage6ModalPremiumArray;
        public List<double?> Scenario1_Coverage6ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage7DeathBenefitArray;
        public List<double?> Scenario1_Coverage7ModalPremiumArray;
        public List<double?> Scenario1_Coverage7ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage8DeathBenefitArray;
        public List<double?> Scenario1_Coverage8ModalPremiumArray;
        public List<double?> Scenario1_Coverage8ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage9DeathBenefitArray;
        public List<double?> Scenario1_Coverage9ModalPremiumArray;
        public List<double?> Scenario1_Coverage9ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage10DeathBenefitArray;
        public List<double?> Scenario1_Coverage10ModalPremiumArray;
        public List<double?> Scenario1_Coverage10ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage11DeathBenefitArray;
        public List<double?> Scenario1_Coverage11ModalPremiumArray;
        public List<double?> Scenario1_Coverage11ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage12DeathBenefitArray;
        public List<double?> Scenario1_Coverage12ModalPremiumArray;
        public List<double?> Scenario1_Coverage12ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage13DeathBenefitArray;
        public List<double?> Scenario1_Coverage13ModalPremiumArray;
        public List<double?> Scenario1_Coverage13ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage14DeathBenefitArray;
        public List<double?> Scenario1_Coverage14ModalPremiumArray;
        public List<double?> Scenario1_Coverage14ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_Coverage15DeathBenefitArray;
        public List<double?> Scenario1_Coverage15ModalPremiumArray;
        public List<double?> Scenario1_Coverage15ModalPremiumWithoutRPBArray;
        public List<double?> Scenario1_TotalIRRonDeathArray;
        /// <summary>
        /// A string field, so each += builds a new string holding the full text so far.
        /// </summary>
        public string TrackPath_TrackingLoopValues;
        public int SSStart_SadServer;
        public string CalcmodalPremium1TrackingLoopValues;
        public string CalcmodalPremiumTrackingLoopValues;
        public string NewStrategy_TrackingLoopValues;
        public string FaceSolveRatesTrackingLoopValues;
        public string WaiverRatesTrackingLoopValues;
        /// <summary>
        /// Marker ints, each 0 until written; as ints rather than bool, readers must agree on
        /// whether they test != 0 or == 1.
        /// </summary>
        public int CheckRiderAvailability;
        public int RiderAmountDecreaseForBaseSolve;
        public int PremiumAmountTooHighUP1;
        public int PremiumAmountTooHighUP2;
        public int PremiumAmountTooHighUP3;
        public int PremiumAmountTooLowLTS;
        public int PremiumAmountDecreasedForBaseSolve;
        public int PremiumAmountIncreasedForBaseSolve;
        /// <summary>
        /// Message list of strings; it must be created before Add, and entries may be null.
        /// </summary>
        public List<string> InformatoryMessagesArray;
        public string IllustrationsTransSource;
        public string PolicyType;
        /// <summary>
        /// Counts held apart from any list, so they can differ from a list's Count.
        /// </summary>
        public int CoverageCount;
        public int BenefitCount;
        /// <summary>
        /// A GUID held as a string; == on two such strings is case-sensitive, so the same GUID
        /// written upper-case and lower-case compares unequal, while Guid.Parse on both gives equal
        /// values.
        /// </summary>
        public object RequestObject;
        public string RequestGUID;
        /// <summary>
        /// Nullable illustration dates; their difference as DateTime? is null while either is
        /// unset.
        /// </summary>
        public DateTime? IllustrationStartDate;
        public DateTime? IllustrationEndDate;
        public int IllusYears;
        /// <summary>
        /// Anchor values as int and string; neither is derived from the other here.
        /// </summary>
        public int AnchorScenario;
        public string AnnualLoopDeathBenefit_TrackingLoopVariable;
        /// <summary>
        /// Per-scenario message list plus single message and code strings, each independent.
        /// </summary>
        public List<string> ScenarioInformatoryMessagesArray;
        public string ScenarioInformatoryMessage;
        public string ScenarioInformatoryMessageCode;
        /// <summary>
        /// Scenario count and current scenario object; the object needs a cast before its members
        /// can be read.
        /// </summary>
        public int ScenarioCount;
        public object ScenarioObject;
        public string AnchorBasisIndicator;
        public int Anchor;
        /// <summary>
        /// Loop object and index; the list UpdateSegmentProductCodeLoop is declared near the end.
        /// </summary>
        public object UpdateSegmentProductCodeLoopObject;
        public int UpdateSegmentProductCodeLoopIndex;
        /// <summary>
        /// Map, identifiers and product-code list are separate fields; putting
        /// SegmentProductCodeArray into the map stores the same list, not a copy.
        /// </summary>
        public Dictionary<string, object> SegmentProductCodeMap;
        public string SegmentGUID;
        public string ShortName;
        public List<string> SegmentProductCodeArray;
        /// <summary>
        /// Object-valued availability map with the default ordinal key comparison.
        /// </summary>
        public Dictionary<string, object> RiderAvailabilityMap;
        public int SSEnd_SadServer;
        public string PoliyHoldingName;
        /// <summary>
        /// A long run of int trigger fields, each starting at 0 and holding any integer.
        /// </summary>
        public int TrackPathDebugTrack;
        public int TroubleShootTrigger_SSStart;
        public int TroubleShootTrigger_SSEnd;
        public int TroubleShootTrigger_SSInnerLoop;
        public int TroubleShootTrigger_IllusCodeSS;
        public int TroubleShootTrigger_SSIllus;
        public int TroubleShootTrigger_ULMnemonucSS;
        public int DebugTrack;
        public int SegmentGuidelinesDebugTrack;
        public int FaceSolveWithTargetDebugTrack;
        public int OuterLoopDebugTrack;
        public int TroubleShootTrigger_SSCraskPat;
        public int TroubleShootTrigger_TestGuidelinesQ;
        public int TroubleShootTrigger_Solve;
        public int TroubleShootTrigger_MonthLoopDebugTrack;
        public int TroubleShootTrigger_IllusStartCOI;
        public int TroubleShootTrigger_InitialPremiumAdjust;
        public int Track_faceSolveULDebugTrack;
        public int TroubleShootTrigger_TrialDebugTrack;
        public int Track_TrackAccountTrackPath;
        public int TroubleShootTrigger_PremiumChargeDebugTrack;
        public int Track_BucketAccountValueTrackPath;
        public int Track_MonthlyDeductionValueTrackPath;
        public int TroubleShootTrigger_SevenPaySS;
        public int TroubleShootTrigger_BOMStartCOI;
        public int TroubleShootTrigger_SurrenderChargeValues;
        public int TroubleShootTrigger_EOMCV;
        public int TroubleShootTrigger_FixedInterest;
        public int TroubleShootTrigger_MinPremBoolean;
        public int TroubleShootTrigger_FirstYearRates;
        public int TroubleShootTrigger_ROPBenefit;
        public int TroubleShootTrigger_StackOverflow;
        public int TroubleShootTrigger_MaxPrefLoanAv;
        public int TroubleShootTrigger_NARTrack;
        public int TroubleShootTrigger_ROPAnnuitization;
        public int TroubleShootTrigger_Loan;
        public int TroubleShootTrigger_PartialSurrenders;
        public int TroubleShootTrigger_LoanAmount;
        public int TroubleShootTrigger_UnloanedCV;
        public int TroubleShootTrigger_AdjustedCV;
        public int TroubleShootTrigger_FaceChangeDebugTrack;
        public int TroubleShootTrigger_COIRecalcDebugTrack;
        public int TroubleShootTrigger_PreNARDebugTrack;
        public int TroubleShootTrigger_AllValuesPerformance;
        public int TroubleShootTrigger_NLGCharge;
        public int TroubleShootTrigger_NLGAccumulated;
        public int TroubleShootTrigger_BassCrash;
        public int TroubleShootTrigger_PreNAR;
        public int TroubleShootTrigger_CostIndices;
        /// <summary>
        /// Counts and levels are ints; MaxLevelReached is not updated when CopyBookLevel changes
        /// unless written separately.
        /// </summary>
        public int CopyBookCount;
        public int DifferentCopyBookCount;
        public int CopyBookLevel;
        public int MaxLevelReached;
        /// <summary>
        /// Name list of strings and level list of int?; their Counts are not linked.
        /// </summary>
        public List<string> CopyBookNameArray;
        public List<int?> CopyBookNameAtLevel;
        /// <summary>
        /// Pointer lists of int? beside string track values; the strings are not rebuilt when the
        /// lists change.
        /// </summary>
        public List<int?> TroubleShootTrackPathPointers;
        public List<int?> TroubleShootTrackLevelPointers;
        public string TroubleShootTrackPathPointersTrackValues;
        public string TroubleShootTrackLevelPointersTrackValues;
        public int TrackPathWithArrays;
        public int QuickCompareBasePremiumLoopIndex;
        /// <summary>
        /// Current and new forms of each quick-compare premium are separate doubles, so both can be
        /// held for comparison.
        /// </summary>
        public double ThisQuickCompareBaseModalPremium_Current;
        public double ThisQuickCompareBaseAnnualPremium_Current;
        public double ThisQuickCompareBaseRate;
        /// <summary>
        /// Quick-compare rating and premium scalars for single and joint lives, each independent.
        /// </summary>
        public double QCPermRating;
        public double ThisQuickCompareBaseRateJoint;
        public double QCBaseUnratedPremium;
        public double QCBaseUnratedModalPremium;
        public double QCBaseRatedPremium;
        public double QCBaseRatedModalPremium;
        public double QCTotalBaseAnnualPremium;
        public double QCBaseUnratedPremiumJoint;
        public double QCBaseUnratedModalPremiumJoint;
        public double QCBaseRatedPremiumJoint;
        public double QCBaseRatedModalPremiumJoint;
        public double QCRPBPremium;
        public double ThisQuickCompareBaseModalPremium_New;
        public double ThisQuickCompareBaseAnnualPremium_New;
        public int QuickCompareBaseRateLoopIndex;
        public string QuickCompareSegmentProductCode;
        public string ThisQuickCompareSegmentRateDescription;
        /// <summary>
        /// Two list fields; assigning one to the other shares one list, so Add through either name
        /// shows in both.
        /// </summary>
        public List<double?> ThisQuickSegmentRateArray;
        public List<double?> QuickCompareSegmentRateArray;
        public int QuickCompareBaseRateJointLoopIndex;
        public List<double?> ThisQuickCompareSegmentRateJointArray;
        public List<double?> QuickCompareBaseRatesJointArray;
        /// <summary>
        /// Monthly fee as its own double, separate from PolicyModalFee and PolicyAnnualFee above.
        /// </summary>
        public double PolicyMonthlyFee;
        public int QuickCompareResultsLoopIndex;
        public double ThisQuickCompareBaseModalPremium;
        public double ThisQuickCompareBaseAnnualPremium;
        public double QCRPBAnnualPremium;
        public double QCRPBMonthlyPremium;
        /// <summary>
        /// Rounded totals kept beside raw ones; Math.Round defaults to MidpointRounding.ToEven, so
        /// Math.Round(2.5) is 2 and Math.Round(3.5) is 4 unless MidpointRounding.AwayFromZero is
        /// passed.
        /// </summary>
        public double TotalTDBPremium_QCMonthly;
        public double TotalTDBPremium_QCAnnual;
        public double TotalTDBPremiumRounded_QCMonthly;
        public double TotalTDBPremiumRounded_QCAnnual;
        /// <summary>
        /// Monthly and annual totals are independent doubles; one is not derived from the other
        /// here.
        /// </summary>
        public double TotalBenefitsAlreadyInTDB_QCMonthly;
        public double TotalBenefitsAlreadyInTDB_QCAnnual;
        /// <summary>
        /// Loop object for the quick-compare segment pass; members need a cast.
        /// </summary>
        public object SegmentTDBLoop_QCObject;
        public int SegmentTDBLoop_QCIndex;
        /// <summary>
        /// Parallel product lists with no shared container; nothing here keeps their lengths equal,
        /// so iterating them with one index needs each Count checked.
        /// </summary>
        public List<string> QuickCompareProductNameArray;
        public List<string> QuickCompareProductCodeArray;
        public List<double?> QuickCompareBaseRatesArray;
        public List<double?> QuickCompareTotalModalPremiumArray;
        public List<double?> QuickCompareTotalAnnualPremiumArray;
        /// <summary>
        /// Index into the product lists; valid values run from 0 to Count - 1.
        /// </summary>
        public int QuickCompareProductArrayIndex;
        public string QuickCompareProductName;
        public string QuickCompareProductCode;
        /// <summary>
        /// Loop index and term-length list of int?; a null entry read with .Value throws.
        /// </summary>
        public int QuickCompareTermLengthLoopIndex;
        public string ThisQuickCompareProduct;
        public List<int?> QuickCompareTermLengthArray;
        /// <summary>
        /// Typed lists of request, basis, transaction and result-mapping records; each starts null
        /// and must be assigned before use.
        /// </summary>
        public List<IllustrationRequestDcl> IllustrationRequest;
        public List<IllustrationBasisDcl> IllustrationBasis;
        public List<IllustrationTransactionDcl> IllustrationTransaction;
        public List<IllustrationResultMapping> IllusResultMapping;
        /// <summary>
        /// Before reading IllusTxnLoop[IllusTxnLoop_Indexer], the index must lie in 0 to Count - 1;
        /// with three transactions valid values are 0, 1 and 2, and 3 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int IllusTxnLoop_Indexer;
        public List<IllustrationTransactionDcl> IllusTxnLoop;
        /// <summary>
        /// These indexers stand alone as int counters; no list field in this class shares their
        /// name stem.
        /// </summary>
        public int ACME_CV_Loop_Indexer;
        public int RateOverrideLoop_Indexer;
        public int IRRIllusYearsLoop_Indexer;
        public int AddIssueAgeRates_Indexer;
        public int BuildRateArrayLoop_Indexer;
        public int FindMinimumLoop_Indexer;
        public int PutTogetherRates_Indexer;
        public int ProductInfoLoop_Indexer;
        /// <summary>
        /// List&lt;SegmentDcl&gt; fields from here are separate references; assigning the same list
        /// to two of them makes them share it, so removing an item through one removes it from the
        /// other.
        /// </summary>
        public List<SegmentDcl> ProductInfoLoop;
        public int LoopBaseSegment_Indexer;
        public List<SegmentDcl> LoopBaseSegment;
        public int LoopSegmentMaturityDate_Indexer;
        public List<SegmentDcl> LoopSegmentMaturityDate;
        public int FillArrayLoop_Indexer;
        public int InitializeLoop_Indexer;
        public List<SegmentDcl> InitializeLoop;
        public int SegmentTDWInitLoop_Indexer;
        public List<SegmentDcl> SegmentTDWInitLoop;
        public int SegmentFaceAmountLoop_Indexer;
        public List<SegmentDcl> SegmentFaceAmountLoop;
        public int SegmentBenSetupLoop_Indexer;
        public int SegmentPPBLoop_Indexer;
        public List<SegmentDcl> SegmentPPBLoop;
        public int SegmentPPBSetupLoop_Indexer;
        /// <summary>
        /// Solve indexers for the loop, passes and bands are separate ints; resetting one leaves
        /// the others unchanged.
        /// </summary>
        public int SolveLoop_Indexer;
        public List<SegmentDcl> SolveLoop;
        public int SolvePassesLoop_Indexer;
        public int SolveBandLoop_Indexer;
        public int SegmentRateArrayLoop_Indexer;
        public List<SegmentDcl> SegmentRateArrayLoop;
        public int SegmentSetupLoop_Indexer;
        public int SegmentADBAdjustLoop_Indexer;
        public int SegmentGIBAdjustLoop_Indexer;
        /// <summary>
        /// Standalone int counter for the annual pass, 0 until written.
        /// </summary>
        public int AnnualLoop_Indexer;
        public int SegmentPremiumCalcLoop_Indexer;
        public List<SegmentDcl> SegmentPremiumCalcLoop;
        public int SegmentTDBCalcLoop_Indexer;
        public List<SegmentDcl> SegmentTDBCalcLoop;
        public int SegmentOWCalcLoop_Indexer;
        public List<SegmentDcl> SegmentOWCalcLoop;
        public int SegmentResultsLoop_Indexer;
        public List<SegmentDcl> SegmentResultsLoop;
        public int Tx_Indexer;
        public List<IllustrationTransactionDcl> Tx;
        public int LoanRevise_Indexer;
        /// <summary>
        /// Request and IllustrationRequest have the same element type but are separate fields; they
        /// share contents only if the same list is assigned to both.
        /// </summary>
        public int Request_Indexer;
        public List<IllustrationRequestDcl> Request;
        public int AnchorBasis_Indexer;
        /// <summary>
        /// Inner-loop list of basis records with its own indexer; the index must stay within 0 to
        /// Count - 1.
        /// </summary>
        public int IllustrationInnerLoop_Indexer;
        public List<IllustrationBasisDcl> IllustrationInnerLoop;
        public int UpdateSegmentProductCodeLoop_Indexer;
        public List<SegmentDcl> UpdateSegmentProductCodeLoop;
        /// <summary>
        /// Quick-compare indexers, each an independent int.
        /// </summary>
        public int QuickCompareBasePremiumLoop_Indexer;
        public int QuickCompareBaseRateLoop_Indexer;
        public int QuickCompareBaseRateJointLoop_Indexer;
        public int QuickCompareResultsLoop_Indexer;
        public int SegmentTDBLoop_QC_Indexer;
        public List<SegmentDcl> SegmentTDBLoop_QC;
        /// <summary>
        /// An int counter starting at 0, which is already a valid first position in any non-empty
        /// list, so an unset counter and one pointing at the first element look the same.
        /// </summary>
        public int QuickCompareTermLengthLoop_Indexer;
    }
}
