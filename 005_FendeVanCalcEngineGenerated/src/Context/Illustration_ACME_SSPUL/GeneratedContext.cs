/*
 * Holds, as one mutable object, the values an illustration calculation works with: string and
 * numeric codes, the incoming request, basis and transaction lists, yearly result lists for three
 * scenarios, single-value outputs, withdrawal and loan flags and totals, and loop counters. The
 * class declares public fields only, with no constructor and no methods, so each field starts at
 * its type default (null, 0, 0.0 or false) until some other code assigns it. Any code holding the
 * instance can read or overwrite any field directly, with no checks.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers;

namespace FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPUL
{
/// <summary>
/// Attaches a fixed identifier string to the class as metadata, which reflection can read from the
/// type without creating an instance. The value is a literal, so it is the same for every instance,
/// and nothing in this class reads it.
/// </summary>
[TransactionGuidAttribute("9a1d78e1-b3a4-4160-8097-95902b97a9e8")]
public class GeneratedContext : IGeneratedContext
{

/// <summary>
/// The code fields from here down to TWO_INTEGER are plain instance fields, not const or readonly,
/// so they hold values only once other code assigns them and can be reassigned at any time. Until
/// then every string code is null, and comparing two of them with == gives true:
/// AGE_NEAREST_BDAY_CALC_TYPE == AGE_LAST_BDAY_CALC_TYPE holds on a new instance, and x ==
/// AGE_AT_EOY_CALC_TYPE is true only when x is null.
/// </summary>
public string AGE_NEAREST_BDAY_CALC_TYPE;
public string AGE_LAST_BDAY_CALC_TYPE;
public string AGE_NEXT_BDAY_CALC_TYPE;
public string AGE_AT_EOY_CALC_TYPE;
public string AGE_AT_BOY_CALC_TYPE;
/// <summary>
/// Both month fields start at 0, so before assignment JANUARY == DECEMBER, and a month test against
/// either one matches month 0 rather than a first or last month.
/// </summary>
public int JANUARY;
public int DECEMBER;
/// <summary>
/// Layer type strings. The string == operator is ordinal and case-sensitive, so once these are set,
/// a value that differs only in letter case or carries a trailing space won't match.
/// </summary>
public string INDEXED_LAYER_TYPE;
public string EXEMPT_LAYER_TYPE;
public string TERM_INIT_CODE;
public string TERM_RENEW_CODE;
public string NUMBER_YEARS_STOP_OPTION_CODE;
public string MATURITY_STOP_OPTION_CODE;
/// <summary>
/// These mode codes, like every code field here, are instance fields and not const, so they can't
/// be used as case labels in a switch statement. Matching a value against them takes an if/else
/// chain or case guards with when, and a value that matches none of them falls to whatever default
/// branch the caller writes.
/// </summary>
public string ANNUAL_MODE_CODE;
public string MONTHLY_MODE_CODE;
public string T10_MODE_CODE;
public string T10RPB_MODE_CODE;
public string T15_MODE_CODE;
public string T20_MODE_CODE;
public string T30_MODE_CODE;
/// <summary>
/// Three participant codes. A null string used as a Dictionary key throws ArgumentNullException, so
/// these need values before any lookup is keyed by them.
/// </summary>
public string SINGLE_PARTICIPANT_CODE;
public string SPOUSE_PARTICIPANT_CODE;
public string JOINT_PARTICIPANT_CODE;
public string SINGLE_LIVES_TYPE;
public string JFTD_LIVES_TYPE;
public string JLTD_LIVES_TYPE;
public string JPFD_LIVES_TYPE;
/// <summary>
/// Five role code strings. They are separate fields with no enum behind them, so the compiler can't
/// check that a comparison uses a role code rather than some other string field of the class.
/// </summary>
public string INSURED_ROLE_CODE;
public string OWNER_ROLE_CODE;
public string ANNUITANT_ROLE_CODE;
public string ANNUITANTS_SPOUSE_ROLE_CODE;
public string JOINT_ANNUITANT_ROLE_CODE;
public string JOINT_GENDER_CODE;
public string MALE_GENDER_CODE;
public string FEMALE_GENDER_CODE;
public string SMOKER_CODE;
public string NON_SMOKER_CODE;
public string ADVERSE_ECONOMIC_SCENARIO_CODE;
public string RRIF_PLAN;
public string RRSP_PLAN;
public string TFSA_PLAN;
public string NRSA_PLAN;
public string SEGMENT_BASE;
public string SEGMENT_ROP;
public string SEGMENT_ADB;
public string SEGMENT_ACTIVE;
public string SEGMENT_PENDING;
public string SEGMENT_INACTIVE;
public string SEGMENT_PAIDUP;
/// <summary>
/// COI calculation types held as strings. Two fields that are both still null compare equal, so
/// telling LEVEL from YRT depends on both having been assigned distinct text.
/// </summary>
public string COI_CALCULATION_TYPE_LEVEL;
public string COI_CALCULATION_TYPE_YRT;
/// <summary>
/// The solve-type, target, constraint and trial strings from here through LINEAR_ALGORITHM_TYPE are
/// all plain strings of the same class. A comparison that mixes names from different groups
/// compiles without complaint, so only the assigned text decides whether two of them ever match.
/// </summary>
public string YEARLY_MINIMUM_DEPOSIT_SOLVE_TYPE;
public string YEARLY_MAXIMUM_DEPOSIT_SOLVE_TYPE;
public string LEVEL_MINIMUM_DEPOSIT_SOLVE_TYPE;
public string LEVEL_MAXIMUM_DEPOSIT_SOLVE_TYPE;
public string MINIMUM_DEPOSIT_PERIOD_SOLVE_TYPE;
public string MINIMUM_COVERAGE_AMOUNT;
public string MAXIMUM_COVERAGE_AMOUNT;
public string MINIMUM_DEPOSIT_PERIOD_WITH_SPECIFIED_AMOUNT;
public string MINIMUM_DEPOSIT_PERIOD_WITH_YEARLY_MAX_AMT;
public string MINIMUM_DEPOSIT_PERIOD_WITH_LEVEL_MAX_AMT;
public string TARGET_CASH_VALUE;
public string TARGET_DEATH_BENEFIT;
public string LEVEL_MAXIMUM_WITHDRAWAL_SOLVE;
public string LEVEL_MAXIMUM_LOAN_SOLVE;
public string COVERAGE_MAXIMUM_SOLVE;
public string COVERAGE_MINIMUM_SOLVE;
public string NO_LAPSE_CONSTRAINT;
public string NO_SERVICE_ACCOUNT_CONSTRAINT;
public string MINIMUM_AMOUNT_TRIAL;
public string MAXIMUM_AMOUNT_TRIAL;
public string ALGORITHM_DRIVEN_TRIAL;
public string BISECTION_ALGORITHM_TYPE;
public string LINEAR_ALGORITHM_TYPE;
/// <summary>
/// Five death benefit option strings, separate from the ILLUS_TXN_SECONDARY_TYPE_*_DB strings
/// further down. The two sets are distinct fields, so they can hold different text, and a value
/// that equals one set's entry need not equal the other's.
/// </summary>
public string DEATH_BENEFIT_OPTION_LEVEL;
public string DEATH_BENEFIT_OPTION_INDEXED;
public string DEATH_BENEFIT_OPTION_RETURN_OF_PAYMENT;
public string DEATH_BENEFIT_OPTION_RETURN_OF_ACB;
public string DEATH_BENEFIT_OPTION_FACE_PLUS_FUND;
public string TAX_EXEMPT_STRATEGY_RETAINED;
public string TAX_EXEMPT_STRATEGY_INCREASE;
public string TAX_EXEMPT_STRATEGY_INCREASE_AND_REVERSE;
/// <summary>
/// Nine segment product code strings, apart from the seven SEGMENT_ strings above. Both sets are
/// strings, so a comparison across the two sets still compiles.
/// </summary>
public string BASE_SEGMENT_PRODUCT_CODE;
public string CTB_SEGMENT_PRODUCT_CODE;
public string ADB_SEGMENT_PRODUCT_CODE;
public string GIB_SEGMENT_PRODUCT_CODE;
public string TDWB_SEGMENT_PRODUCT_CODE;
public string OWB_SEGMENT_PRODUCT_CODE;
public string BVPB_SEGMENT_PRODUCT_CODE;
public string TB_SEGMENT_PRODUCT_CODE;
public string TAIB_SEGMENT_PRODUCT_CODE;
public string DISTRIBUTION_BEFORE_TAX;
public string DISTRIBUTION_AFTER_TAX;
/// <summary>
/// Three int codes that read 0 until assigned, so ETP_CONTEXT_REGULAR ==
/// ETP_CONTEXT_250PERCENT_TEST on a new instance. ETP_RESTART_DURATION shares the prefix but is a
/// separate value.
/// </summary>
public int ETP_RESTART_DURATION;
public int ETP_CONTEXT_REGULAR;
public int ETP_CONTEXT_250PERCENT_TEST;
/// <summary>
/// Rounding choices are held as strings, not as a MidpointRounding value, so whatever rounding they
/// select is carried out by code that compares against them, not by these fields.
/// </summary>
public string STANDARD_TWODIG_ROUNDING;
public string TWOSTEP_TWODIG_ROUNDING;
public string RATING_FACTOR_TYPE_MORT_RATING;
public string RATING_FACTOR_TYPE_ADDITIONAL_COI;
/// <summary>
/// Ten primary type strings, followed by 35 secondary and 5 tertiary ones. The three tiers are only
/// a naming convention: all are flat string fields of this class, and nothing links a secondary or
/// tertiary value to a primary one.
/// </summary>
public string ILLUS_TXN_PRIMARY_TYPE_DBO;
public string ILLUS_TXN_PRIMARY_TYPE_TAX_BRACKET;
public string ILLUS_TXN_PRIMARY_TYPE_SCHEDULED_DEPOSIT;
public string ILLUS_TXN_PRIMARY_TYPE_LUMPSUM_DEPOSIT;
public string ILLUS_TXN_PRIMARY_TYPE_DISTRIBUTION;
public string ILLUS_TXN_PRIMARY_TYPE_COVERAGE;
public string ILLUS_TXN_PRIMARY_TYPE_INTEREST_RATE;
public string ILLUS_TXN_PRIMARY_TYPE_TARGET;
public string ILLUS_TXN_PRIMARY_TYPE_TAX_EXEMPT_STRATEGY;
public string ILLUS_TXN_PRIMARY_TYPE_OVERRIDE;
public string ILLUS_TXN_SECONDARY_TYPE_LEVEL_DB;
public string ILLUS_TXN_SECONDARY_TYPE_INDEXED_DB;
public string ILLUS_TXN_SECONDARY_TYPE_ROP_DB;
public string ILLUS_TXN_SECONDARY_TYPE_ROACB_DB;
public string ILLUS_TXN_SECONDARY_TYPE_FACEPLUSFUND_DB;
public string ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_MARGINAL_TAX_RATE;
public string ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_SCH_DEPOSIT_AMT;
public string ILLUS_TXN_SECONDARY_TYPE_GDB_SCH_DEPOSIT_AMT;
public string ILLUS_TXN_SECONDARY_TYPE_YEARLY_MINIMUM_DEPOSIT_AMT;
public string ILLUS_TXN_SECONDARY_TYPE_YEARLY_MAXIMUM_DEPOSIT_AMT;
public string ILLUS_TXN_SECONDARY_TYPE_LEVEL_MINIMUM_DEPOSIT_AMT;
public string ILLUS_TXN_SECONDARY_TYPE_LEVEL_MAXIMUM_DEPOSIT_AMT;
public string ILLUS_TXN_SECONDARY_TYPE_MINIMUM_DEPOSIT_PERIOD;
public string ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_LUMPSUM_DEPOSIT_AMT;
public string ILLUS_TXN_SECONDARY_TYPE_WITHDRAWAL_AMT;
public string ILLUS_TXN_SECONDARY_TYPE_LOAN_AMT;
public string ILLUS_TXN_SECONDARY_TYPE_LOAN_INTEREST_RATE;
public string ILLUS_TXN_SECONDARY_TYPE_LEVEL_MAXIMUM_WITHDRAWAL_AMT;
public string ILLUS_TXN_SECONDARY_TYPE_LEVEL_MAXIMUM_LOAN_AMT;
public string ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_DEATH_BENEFIT;
public string ILLUS_TXN_SECONDARY_TYPE_INTEREST_RATE_SPECIFIED;
public string ILLUS_TXN_SECONDARY_TYPE_RETAINED_FACE_AMOUNT;
public string ILLUS_TXN_SECONDARY_TYPE_INCREASE_FACE_AMOUNT;
public string ILLUS_TXN_SECONDARY_TYPE_INCREASE_AND_REVERSE_FACE_AMOUNT;
public string ILLUS_TXN_SECONDARY_TYPE_TARGET_CASH_VALUE;
public string ILLUS_TXN_SECONDARY_TYPE_TARGET_DEATH_BENEFIT;
public string ILLUS_TXN_SECONDARY_TYPE_COI_SWITCH_LIMPAY10;
public string ILLUS_TXN_SECONDARY_TYPE_COI_SWITCH_LIMPAY15;
public string ILLUS_TXN_SECONDARY_TYPE_COI_SWITCH_LIMPAY20;
public string ILLUS_TXN_SECONDARY_TYPE_COI_SWITCH_LEVEL;
public string ILLUS_TXN_SECONDARY_TYPE_MAXIMUM_COVERAGE_SOLVE;
public string ILLUS_TXN_SECONDARY_TYPE_MINIMUM_COVERAGE_SOLVE;
public string ILLUS_TXN_SECONDARY_TYPE_COI_RATE_OVERRIDE;
public string ILLUS_TXN_SECONDARY_TYPE_COI_PERCENTAGE_OVERRIDE;
public string ILLUS_TXN_SECONDARY_TYPE_COMMISSION_OVERRIDE;
public string ILLUS_TXN_TERTIARY_TYPE_SPECIFIED_SCH_DEPOSIT_AMT;
public string ILLUS_TXN_TERTIARY_TYPE_YEARLY_MAXIMUM_DEPOSIT_AMT;
public string ILLUS_TXN_TERTIARY_TYPE_LEVEL_MAXIMUM_DEPOSIT_AMT;
public string ILLUS_TXN_TERTIARY_TYPE_TXNAMT_BFRTAX;
public string ILLUS_TXN_TERTIARY_TYPE_TXNAMT_AFTTAX;
/// <summary>
/// Separate from MONTHLY_MODE_CODE and ANNUAL_MODE_CODE above. The two pairs are distinct fields,
/// so they can hold different text, and a value that matches one pair need not match the other.
/// </summary>
public string ILLUS_TXN_MODE_MONTHLY;
public string ILLUS_TXN_MODE_ANNUAL;
public string ILLUS_TXN_NO_SOLVE;
public string ILLUS_TXN_SOLVE_FOR_AMOUNT;
public string ILLUS_TXN_SOLVE_FOR_DURATION;
/// <summary>
/// Starts at 0.0 like every double here. A double can hold double.PositiveInfinity; then
/// Math.Min(x, value) returns x for any finite x, but infinity minus infinity gives NaN, and NaN
/// compares false against every number, itself included.
/// </summary>
public double INFINITY_DECIMAL;
/// <summary>
/// The numeric constants come in int and double pairs (ONE, ZERO, NEG_ONE). Mixing them in one
/// expression promotes the int to double, but a division between two ints stays integral: 1 / 2
/// gives 0, while 1.0 / 2 gives 0.5.
/// </summary>
public int ONE_INTEGER;
public double ONE_DECIMAL;
public double ZERO_DECIMAL;
public int ZERO_INTEGER;
public int NEG_ONE_INTEGER;
public double NEG_ONE_DECIMAL;
/// <summary>
/// CHECKED and UNCHECKED, like YES and NO below, are string flags kept apart from the bool TRUE and
/// FALSE fields. Nothing here converts between the string and bool forms.
/// </summary>
public string CHECKED;
public string UNCHECKED;
/// <summary>
/// Ordinary bool fields, so both read false until assigned. On a new instance, flag == TRUE is true
/// for a false flag and TRUE == FALSE holds.
/// </summary>
public bool TRUE;
public bool FALSE;
public string YES;
public string NO;
/// <summary>
/// Both triggers are ints starting at 0, so they can't be told apart until assigned.
/// OUTPUT_SolveForTargetTrigger is also an int, so it compares directly with them.
/// </summary>
public int TRIGGERED;
public int NOT_TRIGGERED;
public string NOT_APPLIES;
/// <summary>
/// A rate held as a double that is 0.0 until set. Multiplying by it then gives 0, and dividing by
/// it gives infinity or NaN instead of an exception, because double division by zero doesn't throw.
/// </summary>
public double HARD_CODED_RATE;
public int TWO_INTEGER;
/// <summary>
/// The two GUID values are held as text, not as System.Guid, so comparing them is a string
/// comparison. The same GUID written in upper and lower case, or with and without braces, won't be
/// equal under ==, whereas values parsed with Guid.Parse would be.
/// </summary>
public string PolicyGUID;
/// <summary>
/// Typed as object, so whatever is stored keeps its runtime type but has to be cast back before
/// use. A wrong cast throws InvalidCastException, while the as operator or an is pattern gives null
/// or false instead.
/// </summary>
public object IllustrationRequestObject;
public string IllustrationRequestPolicyGUID;
/// <summary>
/// Values are object, so a list stored here comes back needing a cast, as in
/// (List&lt;double?&gt;)ScenariosOutputArraysCollection[key]. The indexer throws
/// KeyNotFoundException for an absent key, where TryGetValue returns false. Assigning through the
/// indexer replaces an existing entry, while Add throws on a duplicate key. The field itself starts
/// null, so it needs a dictionary assigned before any access.
/// </summary>
public System.Collections.Generic.Dictionary<string,object> ScenariosOutputArraysCollection;
/// <summary>
/// One bool per scenario, all false on a new instance. NumberOfScenarios is a separate int, and
/// nothing in the class ties that count to how many of these flags are true.
/// </summary>
public bool Scenario1Flag;
public bool Scenario2Flag;
public bool Scenario3Flag;
/// <summary>
/// Three per-client dictionaries keyed by string. The default comparer for string keys is ordinal
/// and case-sensitive, so keys that differ only in case become separate entries, and a null key
/// throws ArgumentNullException.
/// </summary>
public System.Collections.Generic.Dictionary<string,object> AllClientsTotalCoverageByClient;
public System.Collections.Generic.Dictionary<string,object> AllClientsGIBAmountByClient;
public System.Collections.Generic.Dictionary<string,object> AllClientsADBAmountByClient;
/// <summary>
/// Single-value outputs. Each int or double starts at 0, so a 0 read back can mean a computed zero
/// or a value never written, and the field type can't tell the two apart, unlike the nullable
/// elements of the yearly lists.
/// </summary>
public int OUTPUT_PolicyDuration;
public int OUTPUT_EffIssueAge;
public double OUTPUT_EffAdditionalCOI;
public double OUTPUT_EffPermTableRating;
public double OUTPUT_PremiumTaxRate;
public int NumberOfScenarios;
/// <summary>
/// The 1 and 2 suffixes pair a default base COI value with a coverage ID string. The pairing exists
/// only in the names, so code that fills one member of a pair has to fill the other to keep them
/// matched.
/// </summary>
public double OUTPUT_DefaultBaseCOI1;
public string OUTPUT_BaseCoverageID1;
public double OUTPUT_DefaultBaseCOI2;
public string OUTPUT_BaseCoverageID2;
public string DepositModality;
/// <summary>
/// The yearly and full-year lists hold double? elements, so a slot can be null, which is distinct
/// from 0.0. LINQ Sum and Average skip nulls: {100, null, 50} sums to 150 and averages to 75, while
/// a plain loop adding .Value throws InvalidOperationException on the null. Each list field starts
/// null and needs a List assigned before Add or indexing.
/// </summary>
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_FullYearPrimaryBaseCOIArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_FullYearSecondaryBaseCOIArray;
/// <summary>
/// Fields with the OUTPUT_ prefix and no SCENARIO prefix, such as these term and benefit COI lists,
/// exist once rather than once per scenario, so each holds a single list at a time for all three
/// scenarios.
/// </summary>
public System.Collections.Generic.List<double?> OUTPUT_FullYearPrimaryTermCOIArray;
public System.Collections.Generic.List<double?> OUTPUT_FullYearSecondaryTermCOIArray;
public System.Collections.Generic.List<double?> OUTPUT_FullYearPrimaryAdditionalTermCOIArray;
public System.Collections.Generic.List<double?> OUTPUT_FullYearSecondaryAdditionalTermCOIArray;
public System.Collections.Generic.List<double?> OUTPUT_FullYearPrimaryADBCOIArray;
public System.Collections.Generic.List<double?> OUTPUT_FullYearSecondaryADBCOIArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_FullYearPrimaryTDWCOIArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_FullYearSecondaryTDWCOIArray;
public System.Collections.Generic.List<double?> OUTPUT_FullYearGIBCOIArray;
public System.Collections.Generic.List<double?> OUTPUT_FullYearPrimaryCTBCOIArray;
public System.Collections.Generic.List<double?> OUTPUT_FullYearSecondaryCTBCOIArray;
public System.Collections.Generic.List<double?> OUTPUT_FullYearBVPBCOIArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_FullYearOWBCOIArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_PrimaryBaseBenefitArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_SecondaryBaseBenefitArray;
public System.Collections.Generic.List<double?> OUTPUT_PrimaryTermBenefitArray;
public System.Collections.Generic.List<double?> OUTPUT_SecondaryTermBenefitArray;
public System.Collections.Generic.List<double?> OUTPUT_PrimaryAdditionalTermBenefitArray;
public System.Collections.Generic.List<double?> OUTPUT_SecondaryAdditionalTermBenefitArray;
/// <summary>
/// The type is a flat List&lt;double?&gt;, so each element is a single double? and no element is
/// itself a list.
/// </summary>
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyDeathBenefitIndexedPctArrayArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlySurrenderChargeArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyGuaranteedCashValueArray;
/// <summary>
/// These two lists hold int? rather than double?. LINQ Sum over them returns int? and skips nulls.
/// Combining an element with a double promotes it, so 3 * 0.5 gives 1.5, while 3 / 2 between ints
/// gives 1.
/// </summary>
public System.Collections.Generic.List<int?> SCENARIO1_OUTPUT_YearlyNumYearsRemainInforceArray;
public System.Collections.Generic.List<int?> SCENARIO1_OUTPUT_YearlyNumYearsDisplayInforceArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyNAARArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyTotalDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_MonthlyPlannedDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyFundValueDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyServiceAccountDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_SolveYearlyMaxDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_SolveMonthlyMaxDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_SolveYearlyMinDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_SolveMonthlyMinDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyPremiumTaxArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyFaceAmountULArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyFaceAmountTermArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyNPRBlendedRateULArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyNPRBlendedRateTermArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyNPRBlendedRateFundArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyFullYearPolicyFeeArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyModalPolicyFeeArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyModalPolicyCOIArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyFullYearPolicyCostArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyFullYearTermCOIArray;
public System.Collections.Generic.List<double?> OUTPUT_YearlyFullYearBenefitCOIArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyServiceAccountInterestEarnedArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyPrelimACBArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyPreTaxWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyAfterTaxWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyFundValueWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyServiceAccountWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyTaxableWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyWithdrawalsImpactArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyTaxOnWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyRequestedPreTaxLoansArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyLoansArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyOutstandingLoansArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyTaxableLoansArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyLoansImpactArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyAfterTaxLoansArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyTaxOnLoansArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyPolicyCDAArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyNCPIArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyDeathBenefitIRRArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyTaxableCSVArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyTaxOnCSVArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyCSVIncreaseArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyPreTaxCSVIRRArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyAfterTaxCSVIRRArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyTotalTransferToServiceAccountArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyTaxableServiceAccountTransferArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyAfterTaxServiceAccountTransferArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyTotalTransferFromServiceAccountArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyTaxOnServiceAccountArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyRPUTransferArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyExemptTestNewFundValueArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyExemptTestNewFaceAmountULArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyAccumulationFundArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlySuckInArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TotalTargetPaymentArray;
/// <summary>
/// The commission and compensation lists from here, the validation message list below,
/// BasesTIBArray, the effective minimum deposit list and the first-year commission override rate
/// exist for scenario 1 only. The scenario 2 and 3 groups have no counterparts, so per-scenario
/// code has to treat them as present for scenario 1 alone.
/// </summary>
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_BaseCommissionArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_BenefitCommissionArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TermCommissionArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_AssetCommissionArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TotalCommissionArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TotalPolicyCompensationArray;
/// <summary>
/// Holds string IDs, not numbers. List&lt;string&gt; allows null and duplicate entries, and
/// Contains uses ordinal, case-sensitive equality.
/// </summary>
public System.Collections.Generic.List<string> SCENARIO1_OUTPUT_ValidationMessageIDArray;
/// <summary>
/// The scenario 2 group has the base, TDW and OWB COI lists and the yearly lists, but not the
/// primary and secondary base benefit lists, which appear only with SCENARIO1, or the term benefit
/// lists, which carry the shared OUTPUT_ prefix.
/// </summary>
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_FullYearPrimaryBaseCOIArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_FullYearSecondaryBaseCOIArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_FullYearPrimaryTDWCOIArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_FullYearSecondaryTDWCOIArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_FullYearOWBCOIArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyDeathBenefitIndexedPctArrayArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlySurrenderChargeArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyGuaranteedCashValueArray;
public System.Collections.Generic.List<int?> SCENARIO2_OUTPUT_YearlyNumYearsRemainInforceArray;
public System.Collections.Generic.List<int?> SCENARIO2_OUTPUT_YearlyNumYearsDisplayInforceArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyNAARArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyTotalDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_MonthlyPlannedDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyFundValueDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyServiceAccountDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_SolveYearlyMaxDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_SolveMonthlyMaxDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_SolveYearlyMinDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_SolveMonthlyMinDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyPremiumTaxArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyFaceAmountULArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyFaceAmountTermArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyNPRBlendedRateULArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyNPRBlendedRateTermArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyNPRBlendedRateFundArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyFullYearPolicyFeeArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyModalPolicyFeeArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyModalPolicyCOIArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyFullYearPolicyCostArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyFullYearTermCOIArray;
/// <summary>
/// Scenario 2's fund value interest earned list is declared in this group, while the scenario 1 and
/// scenario 3 equivalents are declared further down. Declaration order has no effect on fields, so
/// this only changes where each one is found.
/// </summary>
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyFundValueInterestEarnedArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyServiceAccountInterestEarnedArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyPrelimACBArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyPreTaxWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyAfterTaxWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyFundValueWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyServiceAccountWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyTaxableWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyWithdrawalsImpactArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyTaxOnWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyRequestedPreTaxLoansArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyLoansArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyOutstandingLoansArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyTaxableLoansArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyLoansImpactArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyAfterTaxLoansArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyTaxOnLoansArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyPolicyCDAArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyNCPIArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyDeathBenefitIRRArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyTaxableCSVArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyTaxOnCSVArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyCSVIncreaseArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyPreTaxCSVIRRArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyAfterTaxCSVIRRArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyTotalTransferToServiceAccountArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyTaxableServiceAccountTransferArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyAfterTaxServiceAccountTransferArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyTotalTransferFromServiceAccountArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyTaxOnServiceAccountArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyRPUTransferArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyExemptTestNewFundValueArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyExemptTestNewFaceAmountULArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyAccumulationFundArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlySuckInArray;
/// <summary>
/// The scenario 3 group has the same lists as scenario 2's group, apart from the fund value
/// interest earned list, which for scenario 3 is declared further down.
/// </summary>
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_FullYearPrimaryBaseCOIArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_FullYearSecondaryBaseCOIArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_FullYearPrimaryTDWCOIArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_FullYearSecondaryTDWCOIArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_FullYearOWBCOIArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyDeathBenefitIndexedPctArrayArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlySurrenderChargeArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyGuaranteedCashValueArray;
public System.Collections.Generic.List<int?> SCENARIO3_OUTPUT_YearlyNumYearsRemainInforceArray;
public System.Collections.Generic.List<int?> SCENARIO3_OUTPUT_YearlyNumYearsDisplayInforceArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyNAARArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyTotalDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_MonthlyPlannedDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyFundValueDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyServiceAccountDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_SolveYearlyMaxDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_SolveMonthlyMaxDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_SolveYearlyMinDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_SolveMonthlyMinDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyPremiumTaxArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyFaceAmountULArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyFaceAmountTermArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyNPRBlendedRateULArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyNPRBlendedRateTermArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyNPRBlendedRateFundArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyFullYearPolicyFeeArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyModalPolicyFeeArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyModalPolicyCOIArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyFullYearPolicyCostArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyFullYearTermCOIArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyServiceAccountInterestEarnedArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyPrelimACBArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyPreTaxWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyAfterTaxWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyFundValueWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyServiceAccountWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyTaxableWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyWithdrawalsImpactArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyTaxOnWithdrawalsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyRequestedPreTaxLoansArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyLoansArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyOutstandingLoansArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyTaxableLoansArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyLoansImpactArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyAfterTaxLoansArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyTaxOnLoansArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyPolicyCDAArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyNCPIArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyDeathBenefitIRRArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyTaxableCSVArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyTaxOnCSVArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyCSVIncreaseArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyPreTaxCSVIRRArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyAfterTaxCSVIRRArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyTotalTransferToServiceAccountArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyTaxableServiceAccountTransferArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyAfterTaxServiceAccountTransferArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyTotalTransferFromServiceAccountArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyTaxOnServiceAccountArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyRPUTransferArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyExemptTestNewFundValueArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyExemptTestNewFaceAmountULArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyAccumulationFundArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlySuckInArray;
/// <summary>
/// Two separate scenario ints, both 0 on a new instance. Nothing here derives one from the other,
/// so each has to be set wherever it is read.
/// </summary>
public int ScenarioIndex;
public int ScenarioNumber;
/// <summary>
/// A second string-to-object dictionary, distinct from ScenariosOutputArraysCollection. Storing an
/// entry in one doesn't add it to the other. The same List object can be referenced from both, and
/// then changes to its contents show through each.
/// </summary>
public System.Collections.Generic.Dictionary<string,object> OutputArraysCollection;
/// <summary>
/// Money amounts held as double carry binary rounding: 0.1 + 0.2 gives 0.30000000000000004, so an
/// exact == against a computed total can fail where a comparison after Math.Round(x, 2) succeeds.
/// Math.Round defaults to rounding half to even, so Math.Round(0.125, 2) gives 0.12, and
/// MidpointRounding.AwayFromZero gives 0.13.
/// </summary>
public double OUTPUT_FirstYearMaxDeposit;
public double OUTPUT_FirstYearMinDeposit;
public double OUTPUT_FirstYearPlannedDeposit;
public double OUTPUT_FirstMonthMaxDeposit;
public double OUTPUT_FirstMonthMinDeposit;
public double OUTPUT_FirstMonthPlannedDeposit;
public int OUTPUT_SolveForTargetTrigger;
public double OUTPUT_SolvedPaymentAmount;
/// <summary>
/// The solved duration is a double rather than an int, so it can carry a fraction. Casting it to
/// int truncates toward zero, so (int)7.9 gives 7, whereas Math.Round(7.9) gives 8.
/// </summary>
public double OUTPUT_SolvedPaymentDuration;
public double OUTPUT_SolvedWDLoanAmount;
public double OUTPUT_SolvedCoverageAmount;
public int SCENARIO1_OUTPUT_LastIllustratedYear;
/// <summary>
/// LapseFlag is a single bool, while each scenario also has its own string LapseFlag field. Nothing
/// in the class converts one into the other, so writing one leaves the others unchanged.
/// LastIllustratedYear and LapseYear are ints that start at 0.
/// </summary>
public bool LapseFlag;
public string SCENARIO1_OUTPUT_LapseFlag;
public int SCENARIO1_OUTPUT_LapseYear;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_BasesTIBArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyMaxDepositsArray;
public int NumberOfElements;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_EffYearlyMinDepositsArray;
public System.Collections.Generic.List<double?> OUTPUT_YearlyFullYearNonTermBenefitCOIArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyPolicyChargesWithTaxArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyFundValueInterestEarnedArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyInvestmentBonusArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyPlannedDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyNetAnnualPaymentsArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyNetAnnualCostArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyFundValueArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyServiceAccountArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyPolicyACBArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyPolicyDeathBenefitArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyPreTaxCSVArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyAfterTaxCSVArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyGuaranteedCSVArray;
public double SCENARIO1_OUTPUT_FirstYearCommissionOverrideRate;
public int SCENARIO2_OUTPUT_LastIllustratedYear;
public string SCENARIO2_OUTPUT_LapseFlag;
public int SCENARIO2_OUTPUT_LapseYear;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyMaxDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyPolicyChargesWithTaxArray;
public string Dummy;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyInvestmentBonusArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyPlannedDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyNetAnnualPaymentsArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyNetAnnualCostArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyFundValueArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyServiceAccountArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyPolicyACBArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyPolicyDeathBenefitArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyPreTaxCSVArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyAfterTaxCSVArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyGuaranteedCSVArray;
public int SCENARIO3_OUTPUT_LastIllustratedYear;
public string SCENARIO3_OUTPUT_LapseFlag;
public int SCENARIO3_OUTPUT_LapseYear;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyMaxDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyPolicyChargesWithTaxArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyFundValueInterestEarnedArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyInvestmentBonusArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyPlannedDepositsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyNetAnnualPaymentsArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyNetAnnualCostArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyFundValueArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyServiceAccountArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyPolicyACBArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyPolicyDeathBenefitArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyPreTaxCSVArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyAfterTaxCSVArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyGuaranteedCSVArray;
public System.Collections.Generic.List<double?> OUTPUT_YearlyRPUFaceAmountArray;
public int ExpectedDuration;
/// <summary>
/// An int count that starts at 0. When a count like this is passed to List&lt;T&gt;.RemoveRange,
/// one that runs past the end throws ArgumentException: a 10-element list with index 8 and count 3
/// fails. A negative count throws ArgumentOutOfRangeException.
/// </summary>
public int NumberOfElementsToRemove;
/// <summary>
/// The year-duration and attained-age lists carry the shared OUTPUT_ prefix, so one sequence of
/// each exists, not one per scenario.
/// </summary>
public System.Collections.Generic.List<int?> OUTPUT_YearDurationYearlyArray;
public System.Collections.Generic.List<int?> OUTPUT_AttainedAgeYearlyArray;
public System.Collections.Generic.List<double?> OUTPUT_YearlyMarginalTaxRateArray;
/// <summary>
/// Each scenario gets its own fund value and service account interest rate lists, six fields in
/// all, unlike the marginal tax rate list just above, which exists once.
/// </summary>
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyFundValueInterestRateArray;
public System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyServiceAccountInterestRateArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyFundValueInterestRateArray;
public System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyServiceAccountInterestRateArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyFundValueInterestRateArray;
public System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyServiceAccountInterestRateArray;
/// <summary>
/// Each flag from here comes twice, as a _Bool field and as a string field with the same base name.
/// They are independent fields: setting FlagWDLoanIllustrated_Bool to true leaves
/// FlagWDLoanIllustrated as it was (null on a new instance), so code that fills one form has to
/// fill the other if both are read.
/// </summary>
public bool FlagWDLoanIllustrated_Bool;
public string FlagWDLoanIllustrated;
/// <summary>
/// Four ints for the first and last year and age, all starting at 0. An unset range therefore reads
/// as 0 to 0, and a loop with an inclusive upper bound over it still runs once.
/// </summary>
public int WDLoanFirstYearPrimary;
public int WDLoanLastYearPrimary;
public int WDLoanFirstAgePrimary;
public int WDLoanLastAgePrimary;
public bool FlagWDIllustratedFirst20Years_Bool;
public string FlagWDIllustratedFirst20Years;
public bool FlagAssetCommissionFirst20Years_Bool;
public string FlagAssetCommissionFirst20Years;
public bool FlagPartialN132_Bool;
public string FlagPartialN132;
public bool FlagWDLoanDifferentSecondary_Bool;
public string FlagWDLoanDifferentSecondary;
/// <summary>
/// Each running total here is a double field, not a local, so it keeps its value between uses.
/// Adding into it without resetting it first carries an earlier total forward: an earlier 500.0
/// plus a new 300.0 reads 800.0.
/// </summary>
public double SumPrimaryWDLoans;
/// <summary>
/// The primary, secondary and alternate lists share the double? element type, so year-by-year
/// comparisons between them use lifted operators. a == b is true when both are null and false when
/// only one is, and a &lt; b is false whenever either side is null.
/// </summary>
public System.Collections.Generic.List<double?> SecondaryWDLoansArray;
public double SumSecondaryWDLoans;
/// <summary>
/// Working values kept as fields rather than locals, so they outlast any single method call and
/// keep their last value. YearIndex is an int, and indexing a list with it outside 0 to Count - 1
/// throws ArgumentOutOfRangeException.
/// </summary>
public int FirstDuration;
public int YearIndex;
public double PrimaryWDLoan;
public double SecondaryWDLoan;
public bool FlagWDLoanDifferentAlternate_Bool;
public string FlagWDLoanDifferentAlternate;
public System.Collections.Generic.List<double?> PrimaryWDLoansArray;
public System.Collections.Generic.List<double?> AlternateWDLoansArray;
public double SumAlternateWDLoans;
public double AlternateWDLoan;
/// <summary>
/// The request, basis and transaction inputs are lists of their own element types. Each starts
/// null, so Count or foreach on it before assignment throws NullReferenceException, while an
/// assigned empty list gives a Count of 0 and a loop that runs no times.
/// </summary>
public System.Collections.Generic.List<IllustrationRequestDcl> IllustrationRequest;
public System.Collections.Generic.List<IllustrationBasisDcl> IllustrationBasis;
public System.Collections.Generic.List<IllustrationTransactionDcl> IllustrationTransaction;
public System.Collections.Generic.List<IllustrationResultMapping> IllusResultMapping;
/// <summary>
/// As fields, the _Indexer ints keep their last value after a loop ends. A loop that reads one
/// without first setting it starts from wherever the previous loop left it, not from 0.
/// </summary>
public int IllustrationRequestsLoop_Indexer;
/// <summary>
/// Has the same element type as IllustrationRequest but is a separate field. Assigning one list to
/// the other makes both refer to the same List, so Add or Remove through either shows in both,
/// whereas new List&lt;IllustrationRequestDcl&gt;(other) builds an independent list of the same
/// elements.
/// </summary>
public System.Collections.Generic.List<IllustrationRequestDcl> IllustrationRequestsLoop;
public int ScenariosOutputLoop_Indexer;
public int YearLoop_Indexer;
}
}
