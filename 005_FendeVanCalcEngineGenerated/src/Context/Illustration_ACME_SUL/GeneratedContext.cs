/*
 * Holds a flat set of public fields that other code reads and writes as shared state. The fields
 * are string, int, double and bool code values, per-scenario lists of yearly and monthly results
 * for scenarios 1 to 3, string-keyed dictionaries, request, basis and transaction lists, and loop
 * counters. No field has logic attached. The constructor is empty and only three indexers carry an
 * initializer, so a new instance starts with null references, zeros and false in every field.
 * Callers decide the fill order, but a list or dictionary must be assigned before anything is
 * added to it.
 */
using FendeVan.Engine.Library.Interface;
using System.Collections.Generic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using System;
using FendeVan.Engine.Library.Helpers;

namespace FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SUL
{
	/// <summary>
	/// Attaches a GUID-formatted string to the class through the TransactionGuid attribute. Any
	/// code that reads that attribute by reflection sees this exact text, so editing it changes
	/// what such code finds. The class also implements IGeneratedContext, so it can be handed
	/// around through that interface.
	/// </summary>
	[TransactionGuid("a34c68aa-179c-4181-8183-e77d69470384")]
	public class GeneratedContext : IGeneratedContext
   {
/// <summary>
/// These code fields are declared without initializers, so each holds null until something assigns
/// it. String equality with == treats two nulls as equal. If AGE_NEAREST_BDAY_CALC_TYPE and
/// AGE_LAST_BDAY_CALC_TYPE are both still unset, comparing an input against either one gives the
/// same answer, so they must be filled before any branching on them.
/// </summary>
public string AGE_NEAREST_BDAY_CALC_TYPE;
public string AGE_LAST_BDAY_CALC_TYPE;
public string AGE_NEXT_BDAY_CALC_TYPE;
public string AGE_AT_EOY_CALC_TYPE;
public string AGE_AT_BOY_CALC_TYPE;
/// <summary>
/// These are plain ints with a default of 0, not compile-time constants. JANUARY and DECEMBER
/// compare equal until assigned, and nothing here checks that an assigned value lies in any month
/// range.
/// </summary>
public int JANUARY;
public int DECEMBER;
/// <summary>
/// Layer-type codes are strings, so matching them against input is an ordinal, case-sensitive
/// comparison when == is used; "x" and "X" would not match.
/// </summary>
public string INDEXED_LAYER_TYPE;
public string EXEMPT_LAYER_TYPE;
/// <summary>
/// The term and stop-option codes follow the same pattern: uninitialized string fields whose values
/// must come from whatever populates the context.
/// </summary>
public string TERM_INIT_CODE;
public string TERM_RENEW_CODE;
public string NUMBER_YEARS_STOP_OPTION_CODE;
public string MATURITY_STOP_OPTION_CODE;
/// <summary>
/// The mode codes are separate string fields; nothing in this class ties one mode code to another
/// or stops two of them from holding the same text.
/// </summary>
public string ANNUAL_MODE_CODE;
public string MONTHLY_MODE_CODE;
public string T10_MODE_CODE;
public string T10RPB_MODE_CODE;
public string T15_MODE_CODE;
public string T20_MODE_CODE;
public string T30_MODE_CODE;
/// <summary>
/// Participant, lives, role, gender and smoker codes are each a distinct field; an assigned
/// duplicate value would make two codes indistinguishable to any comparison.
/// </summary>
public string SINGLE_PARTICIPANT_CODE;
public string SPOUSE_PARTICIPANT_CODE;
public string JOINT_PARTICIPANT_CODE;
public string SINGLE_LIVES_TYPE;
public string JFTD_LIVES_TYPE;
public string JLTD_LIVES_TYPE;
public string JPFD_LIVES_TYPE;
/// <summary>
/// Role codes, like every code here, can be overwritten at any time because they are public fields
/// rather than read-only members.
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
/// <summary>
/// Plan names are strings as well; a null plan field compared against input text yields false
/// rather than throwing.
/// </summary>
public string RRIF_PLAN;
public string RRSP_PLAN;
public string TFSA_PLAN;
public string NRSA_PLAN;
/// <summary>
/// Segment codes cover both kinds of value and states by name only; the class itself attaches no
/// meaning or ordering to them.
/// </summary>
public string SEGMENT_BASE;
public string SEGMENT_ROP;
public string SEGMENT_ADB;
public string SEGMENT_ACTIVE;
public string SEGMENT_PENDING;
public string SEGMENT_INACTIVE;
public string SEGMENT_PAIDUP;
/// <summary>
/// The COI calculation type codes are strings, matched against input by text rather than by an enum
/// value.
/// </summary>
public string COI_CALCULATION_TYPE_LEVEL;
public string COI_CALCULATION_TYPE_YRT;
/// <summary>
/// Solve-type codes are text values. A switch on a string against these fields cannot use them as
/// case labels because they are not constants, so matching them takes if/else comparisons.
/// </summary>
public string YEARLY_MINIMUM_DEPOSIT_SOLVE_TYPE;
public string YEARLY_MAXIMUM_DEPOSIT_SOLVE_TYPE;
public string LEVEL_MINIMUM_DEPOSIT_SOLVE_TYPE;
public string LEVEL_MAXIMUM_DEPOSIT_SOLVE_TYPE;
public string MINIMUM_DEPOSIT_PERIOD_SOLVE_TYPE;
/// <summary>
/// Despite their wording, MINIMUM_COVERAGE_AMOUNT and MAXIMUM_COVERAGE_AMOUNT are declared string,
/// so they carry a code, not a number, and cannot enter arithmetic without parsing.
/// </summary>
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
/// <summary>
/// The constraint, trial and algorithm codes are strings that start as null like the rest.
/// </summary>
public string NO_LAPSE_CONSTRAINT;
public string NO_SERVICE_ACCOUNT_CONSTRAINT;
public string MINIMUM_AMOUNT_TRIAL;
public string MAXIMUM_AMOUNT_TRIAL;
public string ALGORITHM_DRIVEN_TRIAL;
public string BISECTION_ALGORITHM_TYPE;
public string LINEAR_ALGORITHM_TYPE;
/// <summary>
/// The death benefit option codes are kept as separate strings; which one applies is decided
/// wherever these fields are compared, not here.
/// </summary>
public string DEATH_BENEFIT_OPTION_LEVEL;
public string DEATH_BENEFIT_OPTION_INDEXED;
public string DEATH_BENEFIT_OPTION_RETURN_OF_PAYMENT;
public string DEATH_BENEFIT_OPTION_RETURN_OF_ACB;
public string DEATH_BENEFIT_OPTION_FACE_PLUS_FUND;
/// <summary>
/// The tax-exempt strategy codes are further string codes of the same kind, with no link to each
/// other in this class.
/// </summary>
public string TAX_EXEMPT_STRATEGY_RETAINED;
public string TAX_EXEMPT_STRATEGY_INCREASE;
public string TAX_EXEMPT_STRATEGY_INCREASE_AND_REVERSE;
/// <summary>
/// The segment product codes are separate from the SEGMENT_ codes above; the two sets are
/// independent fields and may hold different text.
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
/// <summary>
/// These distribution codes, like the other string codes, start as null until assigned.
/// </summary>
public string DISTRIBUTION_BEFORE_TAX;
public string DISTRIBUTION_AFTER_TAX;
/// <summary>
/// All three ETP fields are ints defaulting to 0. Before assignment, a value of 0 matches
/// ETP_RESTART_DURATION, ETP_CONTEXT_REGULAR and ETP_CONTEXT_250PERCENT_TEST at once, so a test
/// against one context can't single it out until real values are set.
/// </summary>
public int ETP_RESTART_DURATION;
public int ETP_CONTEXT_REGULAR;
public int ETP_CONTEXT_250PERCENT_TEST;
/// <summary>
/// Rounding and rating-factor codes are strings; which rounding runs is decided elsewhere by
/// comparing against these.
/// </summary>
public string STANDARD_TWODIG_ROUNDING;
public string TWOSTEP_TWODIG_ROUNDING;
public string RATING_FACTOR_TYPE_MORT_RATING;
public string RATING_FACTOR_TYPE_ADDITIONAL_COI;
/// <summary>
/// The transaction classification codes come in three tiers: primary, secondary and tertiary. The
/// class stores them as independent strings and does not enforce which secondary code may go with
/// which primary.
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
/// <summary>
/// The secondary transaction codes start as null like every other string here. A transaction whose
/// secondary type is null therefore matches any still-unset code under ==.
/// </summary>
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
/// <summary>
/// Tertiary codes reuse some wording of secondary ones, such as specified scheduled deposit, but
/// are separate fields, so assigning one does not set the other.
/// </summary>
public string ILLUS_TXN_TERTIARY_TYPE_SPECIFIED_SCH_DEPOSIT_AMT;
public string ILLUS_TXN_TERTIARY_TYPE_YEARLY_MAXIMUM_DEPOSIT_AMT;
public string ILLUS_TXN_TERTIARY_TYPE_LEVEL_MAXIMUM_DEPOSIT_AMT;
public string ILLUS_TXN_TERTIARY_TYPE_TXNAMT_BFRTAX;
public string ILLUS_TXN_TERTIARY_TYPE_TXNAMT_AFTTAX;
/// <summary>
/// Transaction mode and solve-kind codes are strings, kept apart from ANNUAL_MODE_CODE and
/// MONTHLY_MODE_CODE above.
/// </summary>
public string ILLUS_TXN_MODE_MONTHLY;
public string ILLUS_TXN_MODE_ANNUAL;
public string ILLUS_TXN_NO_SOLVE;
public string ILLUS_TXN_SOLVE_FOR_AMOUNT;
public string ILLUS_TXN_SOLVE_FOR_DURATION;
/// <summary>
/// These numeric fields are ordinary variables, not literals. Each starts at 0 or 0.0, including
/// ONE_INTEGER, ONE_DECIMAL, NEG_ONE_INTEGER and INFINITY_DECIMAL. Before assignment, amount *
/// ONE_DECIMAL yields 0.0, and dividing a double by ZERO_DECIMAL gives infinity or NaN rather than
/// an exception.
/// </summary>
public double INFINITY_DECIMAL;
public int ONE_INTEGER;
public double ONE_DECIMAL;
public double ZERO_DECIMAL;
public int ZERO_INTEGER;
public int NEG_ONE_INTEGER;
public double NEG_ONE_DECIMAL;
/// <summary>
/// CHECKED and UNCHECKED are text values, separate from the bool fields below; code working with
/// check states uses these strings.
/// </summary>
public string CHECKED;
public string UNCHECKED;
/// <summary>
/// TRUE and FALSE are ordinary bool fields, so both read false until assigned; their names do not
/// set their values.
/// </summary>
public bool TRUE;
public bool FALSE;
/// <summary>
/// YES and NO are strings, while TRIGGERED and NOT_TRIGGERED are ints defaulting to 0. The two
/// pairs use different types and cannot be compared with each other directly.
/// </summary>
public string YES;
public string NO;
public int TRIGGERED;
public int NOT_TRIGGERED;
/// <summary>
/// NOT_APPLIES, HARD_CODED_RATE and TWO_INTEGER are likewise plain fields whose values come from
/// outside this class; HARD_CODED_RATE reads 0.0 until set.
/// </summary>
public string NOT_APPLIES;
public double HARD_CODED_RATE;
public int TWO_INTEGER;
/// <summary>
/// PolicyGUID is held as a string, not a System.Guid, so no format check happens on assignment.
/// </summary>
public string PolicyGUID;
/// <summary>
/// IllustrationRequestObject is typed object, so a reader must cast it to its real type, and a
/// wrong cast throws InvalidCastException at run time.
/// </summary>
public Object IllustrationRequestObject;
public string IllustrationRequestPolicyGUID;
/// <summary>
/// The values in this dictionary are object, so each lookup needs a cast. Reading a missing key
/// with the indexer throws KeyNotFoundException, while TryGetValue returns false instead. The
/// dictionary itself is null until assigned.
/// </summary>
public Dictionary<string,object> ScenariosOutputArraysCollection;
/// <summary>
/// One bool per scenario, all false by default; nothing here links them to NumberOfScenarios or to
/// which SCENARIOn lists are filled.
/// </summary>
public bool Scenario1Flag;
public bool Scenario2Flag;
public bool Scenario3Flag;
/// <summary>
/// Per-client totals are stored as object values keyed by string, with the same cast and
/// missing-key rules as the other dictionaries.
/// </summary>
public Dictionary<string,object> AllClientsTotalCoverageByClient;
public Dictionary<string,object> AllClientsGIBAmountByClient;
public Dictionary<string,object> AllClientsADBAmountByClient;
/// <summary>
/// The OUTPUT_ scalars are non-nullable. An unassigned OUTPUT_PremiumTaxRate reads 0.0, which can't
/// be told apart from an assigned rate of 0.0.
/// </summary>
public int OUTPUT_PolicyDuration;
public int OUTPUT_EffIssueAge;
public double OUTPUT_EffAdditionalCOI;
public double OUTPUT_EffPermTableRating;
public double OUTPUT_PremiumTaxRate;
public int NumberOfScenarios;
/// <summary>
/// Each default base COI value sits next to its base coverage ID as a numbered pair, 1 and 2, held
/// in separate fields with no structure joining them.
/// </summary>
public double OUTPUT_DefaultBaseCOI1;
public string OUTPUT_BaseCoverageID1;
public double OUTPUT_DefaultBaseCOI2;
public string OUTPUT_BaseCoverageID2;
/// <summary>
/// DepositModality is a string, so it is compared as text against mode codes rather than through a
/// typed value.
/// </summary>
public string DepositModality;
/// <summary>
/// Per-scenario result lists use nullable elements. An entry can be null as distinct from 0.0, and
/// both the list reference and its entries must be checked. Each list is null until assigned, so
/// calling Add on it first throws NullReferenceException.
/// </summary>
public List<double?> SCENARIO1_OUTPUT_FullYearPrimaryBaseCOIArray;
public List<double?> SCENARIO1_OUTPUT_FullYearSecondaryBaseCOIArray;
/// <summary>
/// Fields with only the OUTPUT_ prefix exist once, not per scenario, so every scenario that writes
/// them shares the same list.
/// </summary>
public List<double?> OUTPUT_FullYearPrimaryTermCOIArray;
public List<double?> OUTPUT_FullYearSecondaryTermCOIArray;
public List<double?> OUTPUT_FullYearPrimaryAdditionalTermCOIArray;
public List<double?> OUTPUT_FullYearSecondaryAdditionalTermCOIArray;
public List<double?> OUTPUT_FullYearPrimaryADBCOIArray;
public List<double?> OUTPUT_FullYearSecondaryADBCOIArray;
public List<double?> SCENARIO1_OUTPUT_FullYearPrimaryTDWCOIArray;
public List<double?> SCENARIO1_OUTPUT_FullYearSecondaryTDWCOIArray;
public List<double?> OUTPUT_FullYearGIBCOIArray;
public List<double?> OUTPUT_FullYearPrimaryCTBCOIArray;
public List<double?> OUTPUT_FullYearSecondaryCTBCOIArray;
public List<double?> OUTPUT_FullYearBVPBCOIArray;
public List<double?> SCENARIO1_OUTPUT_FullYearOWBCOIArray;
public List<double?> SCENARIO1_OUTPUT_PrimaryBaseBenefitArray;
public List<double?> SCENARIO1_OUTPUT_SecondaryBaseBenefitArray;
public List<double?> OUTPUT_PrimaryTermBenefitArray;
public List<double?> OUTPUT_SecondaryTermBenefitArray;
public List<double?> OUTPUT_PrimaryAdditionalTermBenefitArray;
public List<double?> OUTPUT_SecondaryAdditionalTermBenefitArray;
public List<double?> SCENARIO1_OUTPUT_YearlyDeathBenefitIndexedPctArrayArray;
public List<double?> SCENARIO1_OUTPUT_YearlySurrenderChargeArray;
public List<double?> SCENARIO1_OUTPUT_YearlyGuaranteedCashValueArray;
/// <summary>
/// These two lists hold int? rather than double?. A null entry and 0 are different values, but
/// GetValueOrDefault() turns both into 0.
/// </summary>
public List<int?> SCENARIO1_OUTPUT_YearlyNumYearsRemainInforceArray;
public List<int?> SCENARIO1_OUTPUT_YearlyNumYearsDisplayInforceArray;
public List<double?> SCENARIO1_OUTPUT_YearlyNAARArray;
public List<double?> SCENARIO1_OUTPUT_YearlyTotalDepositsArray;
public List<double?> SCENARIO1_OUTPUT_MonthlyPlannedDepositsArray;
public List<double?> SCENARIO1_OUTPUT_YearlyFundValueDepositsArray;
public List<double?> SCENARIO1_OUTPUT_YearlyServiceAccountDepositsArray;
public List<double?> SCENARIO1_OUTPUT_SolveYearlyMaxDepositsArray;
public List<double?> SCENARIO1_OUTPUT_SolveMonthlyMaxDepositsArray;
public List<double?> SCENARIO1_OUTPUT_SolveYearlyMinDepositsArray;
public List<double?> SCENARIO1_OUTPUT_SolveMonthlyMinDepositsArray;
public List<double?> SCENARIO1_OUTPUT_YearlyPremiumTaxArray;
public List<double?> SCENARIO1_OUTPUT_YearlyFaceAmountULArray;
public List<double?> SCENARIO1_OUTPUT_YearlyFaceAmountTermArray;
public List<double?> SCENARIO1_OUTPUT_YearlyNPRBlendedRateULArray;
public List<double?> SCENARIO1_OUTPUT_YearlyNPRBlendedRateTermArray;
public List<double?> SCENARIO1_OUTPUT_YearlyNPRBlendedRateFundArray;
public List<double?> SCENARIO1_OUTPUT_YearlyFullYearPolicyFeeArray;
public List<double?> SCENARIO1_OUTPUT_YearlyModalPolicyFeeArray;
public List<double?> SCENARIO1_OUTPUT_YearlyModalPolicyCOIArray;
public List<double?> SCENARIO1_OUTPUT_YearlyFullYearPolicyCostArray;
public List<double?> SCENARIO1_OUTPUT_YearlyFullYearTermCOIArray;
public List<double?> OUTPUT_YearlyFullYearBenefitCOIArray;
public List<double?> SCENARIO1_OUTPUT_YearlyServiceAccountInterestEarnedArray;
public List<double?> SCENARIO1_OUTPUT_YearlyPrelimACBArray;
public List<double?> SCENARIO1_OUTPUT_YearlyPreTaxWithdrawalsArray;
public List<double?> SCENARIO1_OUTPUT_YearlyAfterTaxWithdrawalsArray;
public List<double?> SCENARIO1_OUTPUT_YearlyFundValueWithdrawalsArray;
public List<double?> SCENARIO1_OUTPUT_YearlyServiceAccountWithdrawalsArray;
public List<double?> SCENARIO1_OUTPUT_YearlyTaxableWithdrawalsArray;
public List<double?> SCENARIO1_OUTPUT_YearlyWithdrawalsImpactArray;
public List<double?> SCENARIO1_OUTPUT_YearlyTaxOnWithdrawalsArray;
public List<double?> SCENARIO1_OUTPUT_YearlyRequestedPreTaxLoansArray;
public List<double?> SCENARIO1_OUTPUT_YearlyLoansArray;
public List<double?> SCENARIO1_OUTPUT_YearlyOutstandingLoansArray;
public List<double?> SCENARIO1_OUTPUT_YearlyTaxableLoansArray;
public List<double?> SCENARIO1_OUTPUT_YearlyLoansImpactArray;
public List<double?> SCENARIO1_OUTPUT_YearlyAfterTaxLoansArray;
public List<double?> SCENARIO1_OUTPUT_YearlyTaxOnLoansArray;
public List<double?> SCENARIO1_OUTPUT_YearlyPolicyCDAArray;
public List<double?> SCENARIO1_OUTPUT_YearlyNCPIArray;
public List<double?> SCENARIO1_OUTPUT_YearlyDeathBenefitIRRArray;
public List<double?> SCENARIO1_OUTPUT_YearlyTaxableCSVArray;
public List<double?> SCENARIO1_OUTPUT_YearlyTaxOnCSVArray;
public List<double?> SCENARIO1_OUTPUT_YearlyCSVIncreaseArray;
public List<double?> SCENARIO1_OUTPUT_YearlyPreTaxCSVIRRArray;
public List<double?> SCENARIO1_OUTPUT_YearlyAfterTaxCSVIRRArray;
public List<double?> SCENARIO1_OUTPUT_YearlyTotalTransferToServiceAccountArray;
public List<double?> SCENARIO1_OUTPUT_YearlyTaxableServiceAccountTransferArray;
public List<double?> SCENARIO1_OUTPUT_YearlyAfterTaxServiceAccountTransferArray;
public List<double?> SCENARIO1_OUTPUT_YearlyTotalTransferFromServiceAccountArray;
public List<double?> SCENARIO1_OUTPUT_YearlyTaxOnServiceAccountArray;
public List<double?> SCENARIO1_OUTPUT_YearlyRPUTransferArray;
public List<double?> SCENARIO1_OUTPUT_YearlyExemptTestNewFundValueArray;
public List<double?> SCENARIO1_OUTPUT_YearlyExemptTestNewFaceAmountULArray;
public List<double?> SCENARIO1_OUTPUT_YearlyAccumulationFundArray;
public List<double?> SCENARIO1_OUTPUT_YearlySuckInArray;
public List<double?> SCENARIO1_OUTPUT_TotalTargetPaymentArray;
public List<double?> SCENARIO1_OUTPUT_BaseCommissionArray;
public List<double?> SCENARIO1_OUTPUT_BenefitCommissionArray;
public List<double?> SCENARIO1_OUTPUT_TermCommissionArray;
public List<double?> SCENARIO1_OUTPUT_AssetCommissionArray;
public List<double?> SCENARIO1_OUTPUT_TotalCommissionArray;
public List<double?> SCENARIO1_OUTPUT_TotalPolicyCompensationArray;
/// <summary>
/// Validation message IDs are kept as a string list, and only the scenario 1 set has one in this
/// class.
/// </summary>
public List<string> SCENARIO1_OUTPUT_ValidationMessageIDArray;
/// <summary>
/// The scenario 2 block holds the same kinds of lists as scenario 1 but has no commission or
/// validation-message lists. Its fund-value interest list is declared here, while the scenario 1
/// and 3 ones appear further down.
/// </summary>
public List<double?> SCENARIO2_OUTPUT_FullYearPrimaryBaseCOIArray;
public List<double?> SCENARIO2_OUTPUT_FullYearSecondaryBaseCOIArray;
public List<double?> SCENARIO2_OUTPUT_FullYearPrimaryTDWCOIArray;
public List<double?> SCENARIO2_OUTPUT_FullYearSecondaryTDWCOIArray;
public List<double?> SCENARIO2_OUTPUT_FullYearOWBCOIArray;
public List<double?> SCENARIO2_OUTPUT_YearlyDeathBenefitIndexedPctArrayArray;
public List<double?> SCENARIO2_OUTPUT_YearlySurrenderChargeArray;
public List<double?> SCENARIO2_OUTPUT_YearlyGuaranteedCashValueArray;
public List<int?> SCENARIO2_OUTPUT_YearlyNumYearsRemainInforceArray;
public List<int?> SCENARIO2_OUTPUT_YearlyNumYearsDisplayInforceArray;
public List<double?> SCENARIO2_OUTPUT_YearlyNAARArray;
public List<double?> SCENARIO2_OUTPUT_YearlyTotalDepositsArray;
public List<double?> SCENARIO2_OUTPUT_MonthlyPlannedDepositsArray;
public List<double?> SCENARIO2_OUTPUT_YearlyFundValueDepositsArray;
public List<double?> SCENARIO2_OUTPUT_YearlyServiceAccountDepositsArray;
public List<double?> SCENARIO2_OUTPUT_SolveYearlyMaxDepositsArray;
public List<double?> SCENARIO2_OUTPUT_SolveMonthlyMaxDepositsArray;
public List<double?> SCENARIO2_OUTPUT_SolveYearlyMinDepositsArray;
public List<double?> SCENARIO2_OUTPUT_SolveMonthlyMinDepositsArray;
public List<double?> SCENARIO2_OUTPUT_YearlyPremiumTaxArray;
public List<double?> SCENARIO2_OUTPUT_YearlyFaceAmountULArray;
public List<double?> SCENARIO2_OUTPUT_YearlyFaceAmountTermArray;
public List<double?> SCENARIO2_OUTPUT_YearlyNPRBlendedRateULArray;
public List<double?> SCENARIO2_OUTPUT_YearlyNPRBlendedRateTermArray;
public List<double?> SCENARIO2_OUTPUT_YearlyNPRBlendedRateFundArray;
public List<double?> SCENARIO2_OUTPUT_YearlyFullYearPolicyFeeArray;
public List<double?> SCENARIO2_OUTPUT_YearlyModalPolicyFeeArray;
public List<double?> SCENARIO2_OUTPUT_YearlyModalPolicyCOIArray;
public List<double?> SCENARIO2_OUTPUT_YearlyFullYearPolicyCostArray;
public List<double?> SCENARIO2_OUTPUT_YearlyFullYearTermCOIArray;
public List<double?> SCENARIO2_OUTPUT_YearlyFundValueInterestEarnedArray;
public List<double?> SCENARIO2_OUTPUT_YearlyServiceAccountInterestEarnedArray;
public List<double?> SCENARIO2_OUTPUT_YearlyPrelimACBArray;
public List<double?> SCENARIO2_OUTPUT_YearlyPreTaxWithdrawalsArray;
public List<double?> SCENARIO2_OUTPUT_YearlyAfterTaxWithdrawalsArray;
public List<double?> SCENARIO2_OUTPUT_YearlyFundValueWithdrawalsArray;
public List<double?> SCENARIO2_OUTPUT_YearlyServiceAccountWithdrawalsArray;
public List<double?> SCENARIO2_OUTPUT_YearlyTaxableWithdrawalsArray;
public List<double?> SCENARIO2_OUTPUT_YearlyWithdrawalsImpactArray;
public List<double?> SCENARIO2_OUTPUT_YearlyTaxOnWithdrawalsArray;
public List<double?> SCENARIO2_OUTPUT_YearlyRequestedPreTaxLoansArray;
public List<double?> SCENARIO2_OUTPUT_YearlyLoansArray;
public List<double?> SCENARIO2_OUTPUT_YearlyOutstandingLoansArray;
public List<double?> SCENARIO2_OUTPUT_YearlyTaxableLoansArray;
public List<double?> SCENARIO2_OUTPUT_YearlyLoansImpactArray;
public List<double?> SCENARIO2_OUTPUT_YearlyAfterTaxLoansArray;
public List<double?> SCENARIO2_OUTPUT_YearlyTaxOnLoansArray;
public List<double?> SCENARIO2_OUTPUT_YearlyPolicyCDAArray;
public List<double?> SCENARIO2_OUTPUT_YearlyNCPIArray;
public List<double?> SCENARIO2_OUTPUT_YearlyDeathBenefitIRRArray;
public List<double?> SCENARIO2_OUTPUT_YearlyTaxableCSVArray;
public List<double?> SCENARIO2_OUTPUT_YearlyTaxOnCSVArray;
public List<double?> SCENARIO2_OUTPUT_YearlyCSVIncreaseArray;
public List<double?> SCENARIO2_OUTPUT_YearlyPreTaxCSVIRRArray;
public List<double?> SCENARIO2_OUTPUT_YearlyAfterTaxCSVIRRArray;
public List<double?> SCENARIO2_OUTPUT_YearlyTotalTransferToServiceAccountArray;
public List<double?> SCENARIO2_OUTPUT_YearlyTaxableServiceAccountTransferArray;
public List<double?> SCENARIO2_OUTPUT_YearlyAfterTaxServiceAccountTransferArray;
public List<double?> SCENARIO2_OUTPUT_YearlyTotalTransferFromServiceAccountArray;
public List<double?> SCENARIO2_OUTPUT_YearlyTaxOnServiceAccountArray;
public List<double?> SCENARIO2_OUTPUT_YearlyRPUTransferArray;
public List<double?> SCENARIO2_OUTPUT_YearlyExemptTestNewFundValueArray;
public List<double?> SCENARIO2_OUTPUT_YearlyExemptTestNewFaceAmountULArray;
public List<double?> SCENARIO2_OUTPUT_YearlyAccumulationFundArray;
public List<double?> SCENARIO2_OUTPUT_YearlySuckInArray;
/// <summary>
/// The scenario 3 block matches the shape of scenario 2; its list names differ from scenario 1 only
/// by prefix, so a name-built lookup would need the SCENARIO3_ prefix.
/// </summary>
public List<double?> SCENARIO3_OUTPUT_FullYearPrimaryBaseCOIArray;
public List<double?> SCENARIO3_OUTPUT_FullYearSecondaryBaseCOIArray;
public List<double?> SCENARIO3_OUTPUT_FullYearPrimaryTDWCOIArray;
public List<double?> SCENARIO3_OUTPUT_FullYearSecondaryTDWCOIArray;
public List<double?> SCENARIO3_OUTPUT_FullYearOWBCOIArray;
public List<double?> SCENARIO3_OUTPUT_YearlyDeathBenefitIndexedPctArrayArray;
public List<double?> SCENARIO3_OUTPUT_YearlySurrenderChargeArray;
public List<double?> SCENARIO3_OUTPUT_YearlyGuaranteedCashValueArray;
public List<int?> SCENARIO3_OUTPUT_YearlyNumYearsRemainInforceArray;
public List<int?> SCENARIO3_OUTPUT_YearlyNumYearsDisplayInforceArray;
public List<double?> SCENARIO3_OUTPUT_YearlyNAARArray;
public List<double?> SCENARIO3_OUTPUT_YearlyTotalDepositsArray;
public List<double?> SCENARIO3_OUTPUT_MonthlyPlannedDepositsArray;
public List<double?> SCENARIO3_OUTPUT_YearlyFundValueDepositsArray;
public List<double?> SCENARIO3_OUTPUT_YearlyServiceAccountDepositsArray;
public List<double?> SCENARIO3_OUTPUT_SolveYearlyMaxDepositsArray;
public List<double?> SCENARIO3_OUTPUT_SolveMonthlyMaxDepositsArray;
public List<double?> SCENARIO3_OUTPUT_SolveYearlyMinDepositsArray;
public List<double?> SCENARIO3_OUTPUT_SolveMonthlyMinDepositsArray;
public List<double?> SCENARIO3_OUTPUT_YearlyPremiumTaxArray;
public List<double?> SCENARIO3_OUTPUT_YearlyFaceAmountULArray;
public List<double?> SCENARIO3_OUTPUT_YearlyFaceAmountTermArray;
public List<double?> SCENARIO3_OUTPUT_YearlyNPRBlendedRateULArray;
public List<double?> SCENARIO3_OUTPUT_YearlyNPRBlendedRateTermArray;
public List<double?> SCENARIO3_OUTPUT_YearlyNPRBlendedRateFundArray;
public List<double?> SCENARIO3_OUTPUT_YearlyFullYearPolicyFeeArray;
public List<double?> SCENARIO3_OUTPUT_YearlyModalPolicyFeeArray;
public List<double?> SCENARIO3_OUTPUT_YearlyModalPolicyCOIArray;
public List<double?> SCENARIO3_OUTPUT_YearlyFullYearPolicyCostArray;
public List<double?> SCENARIO3_OUTPUT_YearlyFullYearTermCOIArray;
public List<double?> SCENARIO3_OUTPUT_YearlyServiceAccountInterestEarnedArray;
public List<double?> SCENARIO3_OUTPUT_YearlyPrelimACBArray;
public List<double?> SCENARIO3_OUTPUT_YearlyPreTaxWithdrawalsArray;
public List<double?> SCENARIO3_OUTPUT_YearlyAfterTaxWithdrawalsArray;
public List<double?> SCENARIO3_OUTPUT_YearlyFundValueWithdrawalsArray;
public List<double?> SCENARIO3_OUTPUT_YearlyServiceAccountWithdrawalsArray;
public List<double?> SCENARIO3_OUTPUT_YearlyTaxableWithdrawalsArray;
public List<double?> SCENARIO3_OUTPUT_YearlyWithdrawalsImpactArray;
public List<double?> SCENARIO3_OUTPUT_YearlyTaxOnWithdrawalsArray;
public List<double?> SCENARIO3_OUTPUT_YearlyRequestedPreTaxLoansArray;
public List<double?> SCENARIO3_OUTPUT_YearlyLoansArray;
public List<double?> SCENARIO3_OUTPUT_YearlyOutstandingLoansArray;
public List<double?> SCENARIO3_OUTPUT_YearlyTaxableLoansArray;
public List<double?> SCENARIO3_OUTPUT_YearlyLoansImpactArray;
public List<double?> SCENARIO3_OUTPUT_YearlyAfterTaxLoansArray;
public List<double?> SCENARIO3_OUTPUT_YearlyTaxOnLoansArray;
public List<double?> SCENARIO3_OUTPUT_YearlyPolicyCDAArray;
public List<double?> SCENARIO3_OUTPUT_YearlyNCPIArray;
public List<double?> SCENARIO3_OUTPUT_YearlyDeathBenefitIRRArray;
public List<double?> SCENARIO3_OUTPUT_YearlyTaxableCSVArray;
public List<double?> SCENARIO3_OUTPUT_YearlyTaxOnCSVArray;
public List<double?> SCENARIO3_OUTPUT_YearlyCSVIncreaseArray;
public List<double?> SCENARIO3_OUTPUT_YearlyPreTaxCSVIRRArray;
public List<double?> SCENARIO3_OUTPUT_YearlyAfterTaxCSVIRRArray;
public List<double?> SCENARIO3_OUTPUT_YearlyTotalTransferToServiceAccountArray;
public List<double?> SCENARIO3_OUTPUT_YearlyTaxableServiceAccountTransferArray;
public List<double?> SCENARIO3_OUTPUT_YearlyAfterTaxServiceAccountTransferArray;
public List<double?> SCENARIO3_OUTPUT_YearlyTotalTransferFromServiceAccountArray;
public List<double?> SCENARIO3_OUTPUT_YearlyTaxOnServiceAccountArray;
public List<double?> SCENARIO3_OUTPUT_YearlyRPUTransferArray;
public List<double?> SCENARIO3_OUTPUT_YearlyExemptTestNewFundValueArray;
public List<double?> SCENARIO3_OUTPUT_YearlyExemptTestNewFaceAmountULArray;
public List<double?> SCENARIO3_OUTPUT_YearlyAccumulationFundArray;
public List<double?> SCENARIO3_OUTPUT_YearlySuckInArray;
/// <summary>
/// ScenarioIndex and ScenarioNumber are separate ints, both 0 by default; this class does not keep
/// them consistent with each other.
/// </summary>
public int ScenarioIndex;
public int ScenarioNumber;
/// <summary>
/// OutputArraysCollection is a second string-to-object dictionary, distinct from
/// ScenariosOutputArraysCollection above; adding to one does not affect the other.
/// </summary>
public Dictionary<string,object> OutputArraysCollection;
/// <summary>
/// The first-year and first-month deposit figures are plain doubles and default to 0.0 when nothing
/// writes them.
/// </summary>
public double OUTPUT_FirstYearMaxDeposit;
public double OUTPUT_FirstYearMinDeposit;
public double OUTPUT_FirstYearPlannedDeposit;
public double OUTPUT_FirstMonthMaxDeposit;
public double OUTPUT_FirstMonthMinDeposit;
public double OUTPUT_FirstMonthPlannedDeposit;
/// <summary>
/// OUTPUT_SolveForTargetTrigger is an int, the same type as TRIGGERED and NOT_TRIGGERED, so it can
/// be compared against them directly.
/// </summary>
public int OUTPUT_SolveForTargetTrigger;
/// <summary>
/// OUTPUT_SolvedPaymentDuration is a double, unlike the int duration fields, so a fractional value
/// such as 7.5 can be stored here without truncation.
/// </summary>
public double OUTPUT_SolvedPaymentAmount;
public double OUTPUT_SolvedPaymentDuration;
public double OUTPUT_SolvedWDLoanAmount;
public double OUTPUT_SolvedCoverageAmount;
/// <summary>
/// LapseFlag is a bool, while SCENARIO1_OUTPUT_LapseFlag is a string, so the two hold the same idea
/// in different forms that must each be set.
/// </summary>
public int SCENARIO1_OUTPUT_LastIllustratedYear;
public bool LapseFlag;
public string SCENARIO1_OUTPUT_LapseFlag;
public int SCENARIO1_OUTPUT_LapseYear;
/// <summary>
/// BasesTIBArray and EffYearlyMinDepositsArray appear only with the SCENARIO1_ prefix in this
/// class.
/// </summary>
public List<double?> SCENARIO1_OUTPUT_BasesTIBArray;
public List<double?> SCENARIO1_OUTPUT_YearlyMaxDepositsArray;
/// <summary>
/// NumberOfElements is an int defaulting to 0; no list in this class is sized from it
/// automatically.
/// </summary>
public int NumberOfElements;
public List<double?> SCENARIO1_OUTPUT_EffYearlyMinDepositsArray;
/// <summary>
/// This unprefixed COI list is another single copy shared by all scenarios, like the other OUTPUT_
/// lists.
/// </summary>
public List<double?> OUTPUT_YearlyFullYearNonTermBenefitCOIArray;
public List<double?> SCENARIO1_OUTPUT_YearlyPolicyChargesWithTaxArray;
public List<double?> SCENARIO1_OUTPUT_YearlyFundValueInterestEarnedArray;
public List<double?> SCENARIO1_OUTPUT_YearlyInvestmentBonusArray;
public List<double?> SCENARIO1_OUTPUT_YearlyPlannedDepositsArray;
public List<double?> SCENARIO1_OUTPUT_YearlyNetAnnualPaymentsArray;
public List<double?> SCENARIO1_OUTPUT_YearlyNetAnnualCostArray;
public List<double?> SCENARIO1_OUTPUT_YearlyFundValueArray;
public List<double?> SCENARIO1_OUTPUT_YearlyServiceAccountArray;
public List<double?> SCENARIO1_OUTPUT_YearlyPolicyACBArray;
public List<double?> SCENARIO1_OUTPUT_YearlyPolicyDeathBenefitArray;
public List<double?> SCENARIO1_OUTPUT_YearlyPreTaxCSVArray;
public List<double?> SCENARIO1_OUTPUT_YearlyAfterTaxCSVArray;
public List<double?> SCENARIO1_OUTPUT_YearlyGuaranteedCSVArray;
/// <summary>
/// The commission override rate is a scalar double held for scenario 1 only.
/// </summary>
public double SCENARIO1_OUTPUT_FirstYearCommissionOverrideRate;
/// <summary>
/// Scenario 2 keeps its last illustrated year, lapse flag text and lapse year in its own fields,
/// separate from scenario 1.
/// </summary>
public int SCENARIO2_OUTPUT_LastIllustratedYear;
public string SCENARIO2_OUTPUT_LapseFlag;
public int SCENARIO2_OUTPUT_LapseYear;
public List<double?> SCENARIO2_OUTPUT_YearlyMaxDepositsArray;
public List<double?> SCENARIO2_OUTPUT_YearlyPolicyChargesWithTaxArray;
public string Dummy;
public List<double?> SCENARIO2_OUTPUT_YearlyInvestmentBonusArray;
public List<double?> SCENARIO2_OUTPUT_YearlyPlannedDepositsArray;
public List<double?> SCENARIO2_OUTPUT_YearlyNetAnnualPaymentsArray;
public List<double?> SCENARIO2_OUTPUT_YearlyNetAnnualCostArray;
public List<double?> SCENARIO2_OUTPUT_YearlyFundValueArray;
public List<double?> SCENARIO2_OUTPUT_YearlyServiceAccountArray;
public List<double?> SCENARIO2_OUTPUT_YearlyPolicyACBArray;
public List<double?> SCENARIO2_OUTPUT_YearlyPolicyDeathBenefitArray;
public List<double?> SCENARIO2_OUTPUT_YearlyPreTaxCSVArray;
public List<double?> SCENARIO2_OUTPUT_YearlyAfterTaxCSVArray;
public List<double?> SCENARIO2_OUTPUT_YearlyGuaranteedCSVArray;
/// <summary>
/// Scenario 3 has its own last-year, lapse and yearly total lists, mirroring scenario 2's set.
/// </summary>
public int SCENARIO3_OUTPUT_LastIllustratedYear;
public string SCENARIO3_OUTPUT_LapseFlag;
public int SCENARIO3_OUTPUT_LapseYear;
public List<double?> SCENARIO3_OUTPUT_YearlyMaxDepositsArray;
public List<double?> SCENARIO3_OUTPUT_YearlyPolicyChargesWithTaxArray;
public List<double?> SCENARIO3_OUTPUT_YearlyFundValueInterestEarnedArray;
public List<double?> SCENARIO3_OUTPUT_YearlyInvestmentBonusArray;
public List<double?> SCENARIO3_OUTPUT_YearlyPlannedDepositsArray;
public List<double?> SCENARIO3_OUTPUT_YearlyNetAnnualPaymentsArray;
public List<double?> SCENARIO3_OUTPUT_YearlyNetAnnualCostArray;
public List<double?> SCENARIO3_OUTPUT_YearlyFundValueArray;
public List<double?> SCENARIO3_OUTPUT_YearlyServiceAccountArray;
public List<double?> SCENARIO3_OUTPUT_YearlyPolicyACBArray;
public List<double?> SCENARIO3_OUTPUT_YearlyPolicyDeathBenefitArray;
public List<double?> SCENARIO3_OUTPUT_YearlyPreTaxCSVArray;
public List<double?> SCENARIO3_OUTPUT_YearlyAfterTaxCSVArray;
public List<double?> SCENARIO3_OUTPUT_YearlyGuaranteedCSVArray;
/// <summary>
/// OUTPUT_YearlyRPUFaceAmountArray is shared across scenarios rather than kept per scenario.
/// </summary>
public List<double?> OUTPUT_YearlyRPUFaceAmountArray;
/// <summary>
/// ExpectedDuration and NumberOfElementsToRemove are ints defaulting to 0; any trimming of lists
/// based on them happens outside this class.
/// </summary>
public int ExpectedDuration;
public int NumberOfElementsToRemove;
/// <summary>
/// Year-duration and attained-age lists hold int? entries, while the marginal tax rate list holds
/// double?.
/// </summary>
public List<int?> OUTPUT_YearDurationYearlyArray;
public List<int?> OUTPUT_AttainedAgeYearlyArray;
public List<double?> OUTPUT_YearlyMarginalTaxRateArray;
/// <summary>
/// Interest-rate lists exist for all three scenarios, for both fund value and service account.
/// </summary>
public List<double?> SCENARIO1_OUTPUT_YearlyFundValueInterestRateArray;
public List<double?> SCENARIO1_OUTPUT_YearlyServiceAccountInterestRateArray;
public List<double?> SCENARIO2_OUTPUT_YearlyFundValueInterestRateArray;
public List<double?> SCENARIO2_OUTPUT_YearlyServiceAccountInterestRateArray;
public List<double?> SCENARIO3_OUTPUT_YearlyFundValueInterestRateArray;
public List<double?> SCENARIO3_OUTPUT_YearlyServiceAccountInterestRateArray;
/// <summary>
/// Each flag comes in two forms: a _Bool field and a string field with the same stem. Nothing here
/// keeps the two in step, so code that reads both must see both written.
/// </summary>
public bool FlagWDLoanIllustrated_Bool;
public string FlagWDLoanIllustrated;
/// <summary>
/// The first and last year and age fields are ints defaulting to 0, so an unset range reads as 0 to
/// 0.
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
/// The sums are non-nullable doubles while the loan arrays hold double?, so null entries have to be
/// handled when totals are built from them.
/// </summary>
public double SumPrimaryWDLoans;
public List<double?> SecondaryWDLoansArray;
public double SumSecondaryWDLoans;
/// <summary>
/// FirstDuration and YearIndex are plain ints starting at 0.
/// </summary>
public int FirstDuration;
public int YearIndex;
/// <summary>
/// The per-year primary, secondary and alternate amounts are scalar doubles that sit beside the
/// matching list and sum fields.
/// </summary>
public double PrimaryWDLoan;
public double SecondaryWDLoan;
public bool FlagWDLoanDifferentAlternate_Bool;
public string FlagWDLoanDifferentAlternate;
public List<double?> PrimaryWDLoansArray;
public List<double?> AlternateWDLoansArray;
public double SumAlternateWDLoans;
public double AlternateWDLoan;
/// <summary>
/// The request, basis and transaction data arrive as lists of typed records. Each list is null
/// until assigned, and counting or looping over one before then throws.
/// </summary>
public List<IllustrationRequestDcl> IllustrationRequest;
public List<IllustrationBasisDcl> IllustrationBasis;
public List<IllustrationTransactionDcl> IllustrationTransaction;
/// <summary>
/// IllusResultMapping is a list of IllustrationResultMapping, null until assigned like the other
/// lists.
/// </summary>
public List<IllustrationResultMapping> IllusResultMapping;
		/// <summary>
		/// The explicit 0 matches the int default. Before IllustrationRequestsLoop is indexed with
		/// this counter, the value must lie in 0 to Count-1, or List&lt;T&gt; throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int IllustrationRequestsLoop_Indexer = 0;
		public List<IllustrationRequestDcl> IllustrationRequestsLoop;
		/// <summary>
		/// These two counters start at 0 and have no list field paired with them in this class.
		/// </summary>
		public int ScenariosOutputLoop_Indexer = 0;
		public int YearLoop_Indexer = 0;

		/// <summary>
		/// The constructor sets nothing, so every field keeps its language default apart from the
		/// three indexers set to 0 above.
		/// </summary>
		public GeneratedContext()
		{
		}
   }
}
