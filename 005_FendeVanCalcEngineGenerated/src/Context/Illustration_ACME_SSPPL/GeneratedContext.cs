/*
 * Holds the whole working state of one calculation run as a flat set of public fields, with no
 * logic of its own. The fields fall into named code values and numeric settings, the raw request
 * inputs and keyed collections, per-item result lists, and OUTPUT_-prefixed counterparts of many
 * of those lists and values. The constructor is empty, so every field starts at its C# default
 * until something outside this class assigns it: null for strings, lists, dictionaries, objects
 * and nullable dates, 0 for int and double, false for bool. Because the members are plain fields
 * rather than properties, callers read and write them directly, and no assignment is checked,
 * converted or logged.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Interface;
using System;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPPL
{
	/// <summary>
	/// Tags the class with a fixed identifier string through the TransactionGuid attribute; the
	/// string itself is opaque here and is read only through the attribute.
	/// </summary>
	[TransactionGuid("3b3070e9-15cb-4380-a561-7232ba5e7368")]
	public class GeneratedContext : IGeneratedContext
	{
		//Local Constants
		public string AGE_NEAREST_BDAY_CALC_TYPE;
		/// <summary>
		/// Despite the "Local Constants" heading, these are mutable instance fields that nothing in
		/// this class sets, so each starts as null and can be reassigned at any time. As strings
		/// compared with ==, they match by ordinal text, and a null field never equals a non-null
		/// code.
		/// </summary>
		public string AGE_LAST_BDAY_CALC_TYPE;
		public string AGE_NEXT_BDAY_CALC_TYPE;
		public string AGE_AT_EOY_CALC_TYPE;
		public string AGE_AT_BOY_CALC_TYPE;
		/// <summary>
		/// Both month markers are plain ints that this class never assigns, so until they are set
		/// each reads 0 and the two compare equal to each other.
		/// </summary>
		public int JANUARY;
		public int DECEMBER;
		public string TERM_INIT_CODE;
		public string TERM_RENEW_CODE;
		public string NUMBER_YEARS_STOP_OPTION_CODE;
		public string MATURITY_STOP_OPTION_CODE;
		public string ANNUAL_MODE_CODE;
		public string MONTHLY_MODE_CODE;
		public string LIFE;
		public string T10_MODE_CODE;
		public string T10RPB_MODE_CODE;
		public string T15_MODE_CODE;
		public string T20_MODE_CODE;
		public string T30_MODE_CODE;
		public string SINGLE_PARTICIPANT_CODE;
		public string SPOUSE_PARTICIPANT_CODE;
		public string JOINT_PARTICIPANT_CODE;
		public string SINGLE_LIVES_TYPE;
		public string JFTD_LIVES_TYPE;
		public string JLTD_LIVES_TYPE;
		public string JPFD_LIVES_TYPE;
		public string JOINT_LIVES_TYPE;
		/// <summary>
		/// Maturity limits are held as separate int fields, some named as ages and some as years.
		/// Nothing in this class relates an age field to a year field, and each reads 0 until
		/// assigned.
		/// </summary>
		public int BASE_MATURITY_AGE;
		public int TERM_MATURITY_AGE;
		public int ADB_MATURITY_AGE;
		public int CTB_MATURITY_AGE;
		public int CTB_MATURITY_YEAR;
		public int GIB_MATURITY_AGE;
		public int BVPB_MATURITY_YEAR;
		public int TDB_MATURITY_AGE;
		public int OWB_DI_MATURITY_AGE;
		public int OWB_D_MATURITY_AGE;
		public int OWB_DD_MATURITY_AGE;
		public int OWB_MATURITY_YEAR;
		public int JUVY_AGE;
		public int ADULT_AGE;
		public int ULTIMATE_DURATION;
		public int RPU_START_YEAR;
		/// <summary>
		/// DISCOUNT_DIVIDER is a double that starts at 0. Under IEEE double rules, dividing by it
		/// while it is still 0 does not throw: 5 / 0.0 gives positive infinity and 0 / 0.0 gives
		/// NaN.
		/// </summary>
		public double DISCOUNT_DIVIDER;
		public int INTERPOLATION_PERIOD;
		public double MODAL_FACTOR;
		public string INSURED_ROLE_CODE;
		public string OWNER_ROLE_CODE;
		public string ANNUITANT_ROLE_CODE;
		public string ANNUITANTS_SPOUSE_ROLE_CODE;
		public string JOINT_ANNUITANT_ROLE_CODE;
		public string JOINT_GENDER_CODE;
		public string MALE_GENDER_CODE;
		public string FEMALE_GENDER_CODE;
		public string BLENDED_CODE;
		public string SMOKER_CODE;
		public string NON_SMOKER_CODE;
		public string ADVERSE_ECONOMIC_SCENARIO_CODE;
		public string SEGMENT_BASE;
		public string SEGMENT_ROP;
		public string SEGMENT_ADB;
		public string SEGMENT_ACTIVE;
		public string SEGMENT_PENDING;
		public string SEGMENT_INACTIVE;
		public string SEGMENT_PAIDUP;
		public string BASE_SEGMENT_PRODUCT_CODE;
		public string CTB_SEGMENT_PRODUCT_CODE;
		public string ADB_SEGMENT_PRODUCT_CODE;
		public string GIB_SEGMENT_PRODUCT_CODE;
		public string TDWB_SEGMENT_PRODUCT_CODE;
		public string OWB_SEGMENT_PRODUCT_CODE;
		public string BVPB_SEGMENT_PRODUCT_CODE;
		public string TB_SEGMENT_PRODUCT_CODE;
		public string TAIB_SEGMENT_PRODUCT_CODE;
		public string ROPD_SEGMENT_PRODUCT_CODE;
		/// <summary>
		/// DECLINED is a double, unlike the string codes around it, so any comparison with it is
		/// numeric rather than textual.
		/// </summary>
		public double DECLINED;
		public string SELDEVEX_SSPPL_BASE_LIMPAY10;
		public string SELDEVEX_SSPPL_BASE_LIMPAY15;
		public string SELDEVEX_SSPPL_BASE_LIMPAY20;
		public string SELDEVEX_SSPPL_BASE_YRT100;
		public string ANCHOR;
		public string DISABILITY_OW_TYPE_CODE;
		public string DEATH_OW_TYPE_CODE;
		public string DISCDEATH_OW_TYPE_CODE;
		public string SOLVE_FOR_DEATH_BENEFIT;
		public string SOLVE_FOR_PREMIUM;
		public string ENHANCE_DIVIDEND_OPTION_CODE;
		/// <summary>
		/// The primary and secondary transaction type codes, and the two mode codes after them, are
		/// independent strings. This class records no pairing between a secondary code and a
		/// primary one.
		/// </summary>
		public string ILLUS_TXN_PRIMARY_TYPE_TAX_BRACKET;
		public string ILLUS_TXN_PRIMARY_TYPE_SCHEDULED_DEPOSIT;
		public string ILLUS_TXN_PRIMARY_TYPE_DISTRIBUTION;
		public string ILLUS_TXN_PRIMARY_TYPE_COVERAGE;
		public string ILLUS_TXN_PRIMARY_TYPE_INTEREST_RATE;
		public string ILLUS_TXN_PRIMARY_TYPE_DIVIDEND_OPTION;
		public string ILLUS_TXN_PRIMARY_TYPE_OVERRIDE;
		public string ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_MARGINAL_TAX_RATE;
		public string ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_SCH_DEPOSIT_AMT;
		public string ILLUS_TXN_SECONDARY_TYPE_PREMIUM_PLUS_DEPOSIT_AMT;
		public string ILLUS_TXN_SECONDARY_TYPE_PREMIUM_PLUS_MAX_DEPOSIT_AMT;
		public string ILLUS_TXN_SECONDARY_TYPE_YEARLY_MINIMUM_DEPOSIT_AMT;
		public string ILLUS_TXN_SECONDARY_TYPE_WITHDRAWAL_AMT;
		public string ILLUS_TXN_SECONDARY_TYPE_LOAN_AMT;
		public string ILLUS_TXN_SECONDARY_TYPE_LOAN_INTEREST_RATE;
		public string ILLUS_TXN_SECONDARY_TYPE_MAXIMUM_COVERAGE_SOLVE;
		public string ILLUS_TXN_SECONDARY_TYPE_INTEREST_RATE_SPECIFIED;
		public string ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_CASH;
		public string ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_PUA;
		public string ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_RED;
		public string ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_DOD;
		public string ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_ENHANCE;
		public string ILLUS_TXN_SECONDARY_TYPE_COI_RATE_OVERRIDE;
		public string ILLUS_TXN_SECONDARY_TYPE_COI_PERCENTAGE_OVERRIDE;
		public string ILLUS_TXN_SECONDARY_TYPE_COMMISSION_OVERRIDE;
		public string ILLUS_TXN_MODE_ANNUAL;
		public string ILLUS_TXN_MODE_MONTHLY;
		/// <summary>
		/// The fields named _DECIMAL are double, not decimal, so arithmetic on them follows binary
		/// floating point. For example, 0.1 + 0.2 yields 0.30000000000000004 rather than 0.3, so
		/// exact equality tests against sums can fail.
		/// </summary>
		public double INFINITY_DECIMAL;
		public int ONE_INTEGER;
		public double ONE_DECIMAL;
		public double ZERO_DECIMAL;
		public int ZERO_INTEGER;
		public int NEG_ONE_INTEGER;
		public double NEG_ONE_DECIMAL;
		/// <summary>
		/// CHECKED/UNCHECKED and YES/NO are string pairs, while TRUE/FALSE are bool. Values of the
		/// two kinds cannot be compared directly without a conversion.
		/// </summary>
		public string CHECKED;
		public string UNCHECKED;
		public bool TRUE;
		public bool FALSE;
		public string YES;
		public string NO;
		/// <summary>
		/// TRIGGERED and NOT_TRIGGERED are int, which matches the int? element type of the
		/// EarlyExpiryCOITrigger lists further down. An entry from those lists can be compared with
		/// them once it is known to be non-null.
		/// </summary>
		public int TRIGGERED;
		public int NOT_TRIGGERED;
		public string NOT_APPLIES;
		public double HARD_CODED_RATE;
		public int TWO_INTEGER;
		//Local Inputs, Parameters, and Attributes
		public string PolicyGUID;
		/// <summary>
		/// The request object is typed only as object, so any use needs a cast. If the stored
		/// instance is of a different type, that cast throws InvalidCastException at run time.
		/// </summary>
		public object IllustrationRequestObject;
		public string IllustrationRequestPolicyGUID;
		/// <summary>
		/// Each Dictionary&lt;string, object&gt; returns values that must be cast before use.
		/// Reading a missing key with the indexer throws KeyNotFoundException, while TryGetValue
		/// returns false instead. The default comparer also treats keys case-sensitively, so "ABC"
		/// and "abc" are two different entries.
		/// </summary>
		public Dictionary<string, object> IllustrationInputDataCollection;
		public string IllustrationRequestGUID;
		public string ProductShortName;
		public string IllustrationStopOption;
		/// <summary>
		/// The three illustration dates are nullable, so HasValue must be checked before reading
		/// Value. Reading Value on an unset date throws InvalidOperationException.
		/// </summary>
		public DateTime? IllustrationEffectiveDate;
		public DateTime? IllustrationStartDate;
		public DateTime? IllustrationEndDate;
		public Dictionary<string, object> SegmentsDataCollection;
		public Dictionary<string, object> RolesDataCollection;
		public Dictionary<string, object> PremiumsDataCollection;
		public string SolveType;
		public string DividendOption;
		public Dictionary<string, object> FunctionOutputCollection;
		/// <summary>
		/// JointAge and YearsToIllustrate are non-nullable ints, so an unassigned value reads as 0
		/// and cannot be told apart from a real 0.
		/// </summary>
		public int JointAge;
		public string IllustrationType;
		public int YearsToIllustrate;
		/// <summary>
		/// Every result list uses nullable elements, which keeps "no value" distinct from 0 within
		/// a single entry. If such a list is summed with LINQ Sum, null entries are skipped, so
		/// [100, null, 50] totals 150. The list itself is null until it is created and assigned.
		/// </summary>
		public List<double?> OUTPUT_BaseCommissionArray;
		public List<double?> OUTPUT_BenefitCommissionArray;
		public List<double?> OUTPUT_TotalCommissionArray;
		public List<double?> OUTPUT_TotalPolicyCompensationArray;
		public string PremiumFrequency;
		public List<double?> PolicyFeeArray;
		public List<int?> AgeNearestArray;
		public List<int?> PolicyAnniversaryArray;
		/// <summary>
		/// SpecifiedPremium is a plain double, unlike the nullable list entries around it, so an
		/// unset premium and a premium of 0 look the same.
		/// </summary>
		public double SpecifiedPremium;
		public List<double?> BaseUnratedPremiumArray;
		public List<double?> BaseRatedPremiumArray;
		public List<double?> BasePermFlatExtraPremiumArray;
		public List<double?> BasePermTempExtraPremiumArray;
		public List<double?> OUTPUT_TotalBasePremiumArray;
		public List<double?> OUTPUT_TotalBenefitPremiumArray;
		public List<double?> TotalBasePremiumWithPolFeeArray;
		public List<double?> PrimaryTermCOIRateArray;
		public List<double?> PrimaryTermUnratedPremiumArray;
		public List<double?> PrimaryTermRatedPremiumArray;
		public List<double?> PrimaryTermPermFlatExtraPremiumArray;
		public List<double?> PrimaryTermPermTempExtraPremiumArray;
		public List<double?> PrimaryTotalTermPremiumArray;
		public List<double?> PrimaryAdditionalTermCOIRateArray;
		public List<double?> PrimaryAdditionalTermUnratedPremiumArray;
		public List<double?> PrimaryAdditionalTermRatedPremiumArray;
		public List<double?> PrimaryAdditionalTermPermFlatExtraPremiumArray;
		public List<double?> PrimaryAdditionalTermPermTempExtraPremiumArray;
		public List<double?> PrimaryAdditionalTotalTermPremiumArray;
		public List<double?> SecondaryTermCOIRateArray;
		public List<double?> SecondaryTermUnratedPremiumArray;
		public List<double?> SecondaryTermRatedPremiumArray;
		public List<double?> SecondaryTermPermFlatExtraPremiumArray;
		public List<double?> SecondaryTermPermTempExtraPremiumArray;
		public List<double?> SecondaryTotalTermPremiumArray;
		public List<double?> SecondaryAdditionalTermCOIRateArray;
		public List<double?> SecondaryAdditionalTermUnratedPremiumArray;
		public List<double?> SecondaryAdditionalTermRatedPremiumArray;
		public List<double?> SecondaryAdditionalTermPermFlatExtraPremiumArray;
		public List<double?> SecondaryAdditionalTermPermTempExtraPremiumArray;
		public List<double?> SecondaryAdditionalTotalTermPremiumArray;
		public List<double?> TotalTermPremiumArray;
		/// <summary>
		/// The four trigger lists hold int? rather than double?, so their entries are whole-number
		/// flags. A null entry is neither of the TRIGGERED or NOT_TRIGGERED values.
		/// </summary>
		public List<int?> PrimaryTermEarlyExpiryCOITriggerArray;
		public List<int?> PrimaryAdditionalTermEarlyExpiryCOITriggerArray;
		public List<int?> SecondaryTermEarlyExpiryCOITriggerArray;
		public List<int?> SecondaryAdditionalTermEarlyExpiryCOITriggerArray;
		public List<double?> PrimaryADBCOIRateArray;
		public List<double?> PrimaryTotalADBPremiumArray;
		public List<double?> SecondaryADBCOIRateArray;
		public List<double?> SecondaryTotalADBPremiumArray;
		public List<double?> PrimaryCTBCOIRateArray;
		public List<double?> PrimaryTotalCTBPremiumArray;
		public List<double?> SecondaryCTBCOIRateArray;
		public List<double?> SecondaryTotalCTBPremiumArray;
		public List<double?> TotalCTBPremiumArray;
		public List<double?> GIBCOIRateArray;
		public List<double?> TotalGIBPremiumArray;
		public List<double?> BVPBCOIRateArray;
		public List<double?> TotalBVPBPremiumArray;
		public List<double?> PrimaryTDBCOIRateArray;
		public List<double?> PrimaryTotalTDBPremiumArray;
		public List<double?> SecondaryTDBCOIRateArray;
		public List<double?> SecondaryTotalTDBPremiumArray;
		public List<double?> OWBCOIRateArray;
		public List<double?> TotalOWBPremiumArray;
		public List<double?> ROPDCOIRateArray;
		public List<double?> TotalROPDPremiumArray;
		public List<double?> TotalBenefitPremiumArray;
		public List<double?> TotalPremiumArray;
		public List<double?> TotalBenefitWithoutTermPremiumArray;
		public List<double?> AnnualTotalPremiumArray;
		public List<double?> ROPDDeathBenefitArray;
		public List<double?> TotalDeathBenefitArray;
		public List<double?> BaseDeathBenefitArray;
		public List<double?> PrimaryTermDeathBenefitArray;
		public List<double?> SecondaryTermDeathBenefitArray;
		public List<double?> PrimaryAdditionalTermDeathBenefitArray;
		public List<double?> SecondaryAdditionalTermDeathBenefitArray;
		public List<double?> BaseNPRRateArray;
		public List<double?> PrimaryTermNPRRateArray;
		public List<double?> PrimaryAdditionalTermNPRRateArray;
		public List<double?> SecondaryTermNPRRateArray;
		public List<double?> SecondaryAdditionalTermNPRRateArray;
		public List<double?> BaseNAARArray;
		public List<double?> PrimaryTermNAARArray;
		public List<double?> PrimaryAdditionalTermNAARArray;
		public List<double?> SecondaryTermNAARArray;
		public List<double?> SecondaryAdditionalTermNAARArray;
		public List<double?> ROPDNAARArray;
		public List<double?> NSPRateArray;
		public List<double?> BaseNCPIRateArray;
		public List<double?> PrimaryTermNCPIRateArray;
		public List<double?> PrimaryAdditionalTermNCPIRateArray;
		public List<double?> SecondaryTermNCPIRateArray;
		public List<double?> SecondaryAdditionalTermNCPIRateArray;
		public List<double?> ROPDNCPIRateArray;
		public List<double?> BaseNCPIAmountArray;
		public List<double?> PrimaryTermNCPIAmountArray;
		public List<double?> PrimaryAdditionalTermNCPIAmountArray;
		public List<double?> SecondaryTermNCPIAmountArray;
		public List<double?> SecondaryAdditionalTermNCPIAmountArray;
		public List<double?> ROPDNCPIAmountArray;
		public List<double?> TotalNCPIAmountBeforeROPDArray;
		public List<double?> TotalNCPIAmountArray;
		public List<double?> ACBPreliminaryArray;
		public List<double?> ACBArray;
		public List<double?> CDAArray;
		public List<double?> FullYearInsuranceCostArray;
		public List<double?> CSVRateArray;
		public List<double?> GUARCSVArray;
		public List<double?> CSVArray;
		public List<double?> TaxableCSVArray;
		public List<double?> TaxOnCSVArray;
		public List<double?> AfterTaxCSVArray;
		public List<double?> CSVIncreaseArray;
		public List<double?> MarginalTaxRateArray;
		public List<double?> RPURateArray;
		public List<double?> RPUAmountArray;
		public List<double?> IRRDeathBenefitArray;
		/// <summary>
		/// The Monthly lists are separate fields from their unprefixed counterparts. Nothing in
		/// this class derives one from the other or keeps their lengths equal.
		/// </summary>
		public List<double?> MonthlyPrimaryTotalTermPremiumArray;
		public List<double?> MonthlyPrimaryAdditionalTotalTermPremiumArray;
		public List<double?> MonthlySecondaryTotalTermPremiumArray;
		public List<double?> MonthlySecondaryAdditionalTotalTermPremiumArray;
		public List<double?> MonthlyPrimaryTotalADBPremiumArray;
		public List<double?> MonthlySecondaryTotalADBPremiumArray;
		public List<double?> MonthlyPrimaryTotalCTBPremiumArray;
		public List<double?> MonthlySecondaryTotalCTBPremiumArray;
		public List<double?> MonthlyPrimaryTotalTDBPremiumArray;
		public List<double?> MonthlySecondaryTotalTDBPremiumArray;
		public List<double?> MonthlyTotalBasePremiumWithPolFeeArray;
		public List<double?> MonthlyTotalGIBPremiumArray;
		public List<double?> MonthlyTotalBVPBPremiumArray;
		public List<double?> MonthlyTotalOWBPremiumArray;
		public List<double?> MonthlyTotalROPDPremiumArray;
		public List<double?> MonthlyPolicyFeeArray;
		public List<double?> MonthlyTotalTermPremiumArray;
		public List<double?> MonthlyTotalCTBPremiumArray;
		public List<double?> MonthlyTotalBenefitPremiumArray;
		public List<double?> MonthlyTotalBenefitWithoutTermPremiumArray;
		public List<double?> MonthlyTotalPremiumArray;
		/// <summary>
		/// OUTPUT_DefaultBaseCOI is a single double rather than a list, so it carries one value for
		/// the whole run.
		/// </summary>
		public double OUTPUT_DefaultBaseCOI;
		/// <summary>
		/// These three per-client collections are keyed by string with object values, so the same
		/// casting and missing-key rules apply as for the input dictionaries above.
		/// </summary>
		public Dictionary<string, object> AllClientsTotalCoverageByClient;
		public Dictionary<string, object> AllClientsADBAmountByClient;
		public Dictionary<string, object> AllClientsGIBAmountByClient;
		/// <summary>
		/// JointRatingPercent and its OUTPUT_ counterpart are independent doubles. Changing one
		/// does not change the other.
		/// </summary>
		public double JointRatingPercent;
		public double OUTPUT_JointRatingPercent;
		/// <summary>
		/// FlagC118 is bool but OUTPUT_FlagC118 is string, so copying the flag across needs a
		/// conversion. For example, true.ToString() produces "True", with a capital first letter.
		/// </summary>
		public bool FlagC118;
		public string OUTPUT_FlagC118;
		/// <summary>
		/// Each OUTPUT_ list is its own field. If the same List instance is assigned to both an
		/// OUTPUT_ field and its working field, the two alias each other, and a later change made
		/// through one is seen through the other.
		/// </summary>
		public List<int?> OUTPUT_PolicyAnniversaryArray;
		public List<int?> OUTPUT_AgeNearestArray;
		public List<double?> OUTPUT_GUARCSVArray;
		public List<double?> OUTPUT_CSVArray;
		public List<double?> OUTPUT_BaseDeathBenefitArray;
		public List<double?> OUTPUT_RPUAmountArray;
		public List<double?> OUTPUT_PrimaryTermDeathBenefitArray;
		public List<double?> OUTPUT_SecondaryTermDeathBenefitArray;
		public List<double?> OUTPUT_PrimaryAdditionalTermDeathBenefitArray;
		public List<double?> OUTPUT_SecondaryAdditionalTermDeathBenefitArray;
		public List<double?> OUTPUT_MarginalTaxRateArray;
		public List<double?> OUTPUT_CSVIncreaseArray;
		public List<double?> OUTPUT_IRRDeathBenefitArray;
		public List<double?> OUTPUT_TotalNCPIAmountArray;
		public List<double?> OUTPUT_ACBArray;
		public List<double?> OUTPUT_CDAArray;
		public List<double?> OUTPUT_TaxOnCSVArray;
		public List<double?> OUTPUT_TaxableCSVArray;
		public List<double?> OUTPUT_AfterTaxCSVArray;
		public List<double?> OUTPUT_TotalDeathBenefitArray;
		public List<double?> OUTPUT_ROPDDeathBenefitArray;
		public List<double?> OUTPUT_TotalPremiumArray;
		public List<double?> OUTPUT_PolicyFeeArray;
		public List<double?> OUTPUT_TotalTermPremiumArray;
		public List<double?> OUTPUT_TotalBenefitWithoutTermPremiumArray;
		public List<double?> OUTPUT_PrimaryTotalTermPremiumArray;
		public List<double?> OUTPUT_SecondaryTotalTermPremiumArray;
		public List<double?> OUTPUT_PrimaryAdditionalTotalTermPremiumArray;
		public List<double?> OUTPUT_SecondaryAdditionalTotalTermPremiumArray;
		public List<double?> OUTPUT_PrimaryTotalADBPremiumArray;
		public List<double?> OUTPUT_SecondaryTotalADBPremiumArray;
		public List<double?> OUTPUT_PrimaryTotalTDBPremiumArray;
		public List<double?> OUTPUT_SecondaryTotalTDBPremiumArray;
		public List<double?> OUTPUT_TotalGIBPremiumArray;
		public List<double?> OUTPUT_TotalCTBPremiumArray;
		public List<double?> OUTPUT_TotalBVPBPremiumArray;
		public List<double?> OUTPUT_TotalROPDPremiumArray;
		public List<double?> OUTPUT_TotalOWBPremiumArray;
		/// <summary>
		/// OUTPUT_SolvedCoverageAmount is a string rather than a double, so any numeric value has
		/// to be formatted before it is stored here.
		/// </summary>
		public string OUTPUT_SolvedCoverageAmount;
		/// <summary>
		/// Validation message identifiers are collected as a list of strings. This class places no
		/// limit on duplicates or order.
		/// </summary>
		public List<string> OUTPUT_ValidationMessageIDArray;
		public List<string> QuickCompareShortNameArray;
		public int TDBTrigger;
		public int OWBTrigger;
		public double AnnualQuickCompareAmount;
		public double MonthlyQuickCompareAmount;
		/// <summary>
		/// QuickCompareLoopIndex and QuickCompareLoop_Indexer near the end of the class are two
		/// separate ints. Updating one leaves the other unchanged.
		/// </summary>
		public int QuickCompareLoopIndex;
		public string QuickCompareType;
		/// <summary>
		/// Exactly four numbered quick-compare sets exist, QC1 through QC4, each with its own
		/// annual list, monthly list and Test double. A fifth comparison has no field to hold it.
		/// </summary>
		public List<double?> QC1_AnnualTotalPremiumArray;
		public List<double?> QC1_MonthlyTotalPremiumArray;
		public double QC1_Test;
		public List<double?> QC2_AnnualTotalPremiumArray;
		public List<double?> QC2_MonthlyTotalPremiumArray;
		public double QC2_Test;
		public List<double?> QC3_AnnualTotalPremiumArray;
		public List<double?> QC3_MonthlyTotalPremiumArray;
		public double QC3_Test;
		public List<double?> QC4_AnnualTotalPremiumArray;
		public List<double?> QC4_MonthlyTotalPremiumArray;
		public double QC4_Test;
		/// <summary>
		/// The combined annual and monthly quick-compare lists, and their OUTPUT_ counterparts, are
		/// distinct fields from the four numbered sets, with no link between them in this class.
		/// </summary>
		public List<double?> AnnualQuickCompareArray;
		public List<double?> MonthlyQuickCompareArray;
		public List<double?> OUTPUT_AnnualQuickCompareArray;
		public List<double?> OUTPUT_MonthlyQuickCompareArray;
		public List<double?> OUTPUT_BaseCommissionPremiumArray;
		public List<double?> OUTPUT_BenefitCommissionPremiumArray;
		/// <summary>
		/// OUTPUT_FirstYearCommissionOverrideRate is a single double that reads 0 until it is
		/// assigned.
		/// </summary>
		public double OUTPUT_FirstYearCommissionOverrideRate;
		/// <summary>
		/// The report loop state is held as plain ints, and each starts at 0, which is the first
		/// valid index of a List. Indexing a list that is null or empty with it fails: null throws
		/// NullReferenceException and an empty list throws ArgumentOutOfRangeException.
		/// </summary>
		public int QuickCompareReportLoopIndex;
		public int QuickCompareYear;
		public int QuickCompareAnniversary;
		/// <summary>
		/// The per-report totals are scalar doubles, while the list fields below hold values across
		/// entries. Writing a scalar does not add it to any list.
		/// </summary>
		public double QC1_AnnualReportTotalPremium;
		public double QC1_MonthlyReportTotalPremium;
		public double QC2_AnnualReportTotalPremium;
		public double QC2_MonthlyReportTotalPremium;
		public double QC3_AnnualReportTotalPremium;
		public double QC3_MonthlyReportTotalPremium;
		public double QC4_AnnualReportTotalPremium;
		public double QC4_MonthlyReportTotalPremium;
		/// <summary>
		/// The four Reports_Test doubles are separate from the QC1 to QC4 Test fields declared
		/// earlier.
		/// </summary>
		public double QC1_Reports_Test;
		public double QC2_Reports_Test;
		public double QC3_Reports_Test;
		public double QC4_Reports_Test;
		/// <summary>
		/// Report total lists come in annual and monthly pairs for each of the four quick-compare
		/// sets, with an OUTPUT_ counterpart for each list.
		/// </summary>
		public List<double?> QC1_AnnualReportTotalPremiumArray;
		public List<double?> QC1_MonthlyReportTotalPremiumArray;
		public List<double?> QC2_AnnualReportTotalPremiumArray;
		public List<double?> QC2_MonthlyReportTotalPremiumArray;
		public List<double?> QC3_AnnualReportTotalPremiumArray;
		public List<double?> QC3_MonthlyReportTotalPremiumArray;
		public List<double?> QC4_AnnualReportTotalPremiumArray;
		public List<double?> QC4_MonthlyReportTotalPremiumArray;
		public List<double?> OUTPUT_QC1_AnnualReportTotalPremiumArray;
		public List<double?> OUTPUT_QC1_MonthlyReportTotalPremiumArray;
		public List<double?> OUTPUT_QC2_AnnualReportTotalPremiumArray;
		public List<double?> OUTPUT_QC2_MonthlyReportTotalPremiumArray;
		public List<double?> OUTPUT_QC3_AnnualReportTotalPremiumArray;
		public List<double?> OUTPUT_QC3_MonthlyReportTotalPremiumArray;
		public List<double?> OUTPUT_QC4_AnnualReportTotalPremiumArray;
		public List<double?> OUTPUT_QC4_MonthlyReportTotalPremiumArray;
		/// <summary>
		/// The rate and table description fields are strings that stay null until assigned, so any
		/// lookup that uses one as a key or name gets null before then.
		/// </summary>
		public string GCSVRateDescription;
		public string MortalityTableRateDescription;
		public string MortalityFactorProductFromRules;
		public string NCPIRateDescription;
		public string JuvenileNCPIRateDescription;
		public string NPRRateDescription;
		public string RatingFactorJointTableDescription;
		public string RatingFactorSingleTableDescription;
		public string RPURateDescription;
		/// <summary>
		/// The FromRules values and the minimums and factors that follow are doubles that start at
		/// 0. A minimum of 0 would let any non-negative amount pass a greater-than-or-equal check.
		/// </summary>
		public double JointRatingIntRateFromRules;
		/// <summary>
		/// NUMBER_OF_QUICK_COMPARE is an int that this class does not tie to the four QC sets. A
		/// loop that runs past four has no QC fields to write into.
		/// </summary>
		public int NUMBER_OF_QUICK_COMPARE;
		public string RPU_NSP_RateDescription;
		public string RPURatingFactorDescription;
		public double DivPUA_GIntRateFromRules;
		public double DODInterestRateFromRules;
		public double MinimumLoanFromRules;
		public double MinimumWithdrawalFromRules;
		public double MinimumEnhancementAmount;
		public double MinimumPlusPremiumAmount;
		public double PlusPremiumLoadFactor;
		/// <summary>
		/// The request, basis and transaction lists hold the library's Dcl types. Each list is null
		/// until assigned, so iterating one before then throws NullReferenceException.
		/// </summary>
		public List<IllustrationRequestDcl> IllustrationRequest;
		public List<IllustrationBasisDcl> IllustrationBasis;
		public List<IllustrationTransactionDcl> IllustrationTransaction;
		public List<IllustrationResultMapping> IllusResultMapping;
		/// <summary>
		/// IllustrationRequestsLoop_Indexer is kept beside IllustrationRequestsLoop as a separate
		/// int. Nothing in this class keeps the index within the list's bounds.
		/// </summary>
		public int IllustrationRequestsLoop_Indexer;
		public List<IllustrationRequestDcl> IllustrationRequestsLoop;
		/// <summary>
		/// The two quick-compare loop indexers are independent ints that both start at 0.
		/// </summary>
		public int QuickCompareLoop_Indexer;
		public int QuickCompareReportLoop_Indexer;

		/// <summary>
		/// Empty constructor: it sets nothing, so every field keeps its type's default until it is
		/// assigned from outside this class.
		/// </summary>
		public GeneratedContext()
		{
		}
	}
}
