/*
 * Holds the working state of one illustration calculation as a flat set of public fields. The
 * fields cover request identifiers and input dictionaries, per-year lists of rates, premiums and
 * commissions, scalar results, quick-compare values, loop counters and a long run of fields named
 * like constants. The class declares no constructor, initializers or methods, so every field
 * starts at its C# default: null for strings, lists, dictionaries and the nullable date, 0 for
 * numbers, and false for booleans. A field gets a value only from code that assigns it. Because
 * the fields are public and mutable, any step holding the instance sees what earlier steps wrote.
 */
using System;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Dcl;
using System.Collections.Generic;
using FendeVan.Engine.Library.Helpers;
namespace FendeVan.CalcEngine.Generated.Context.Illustration_ACME_CII
{
    /// <summary>
    /// The GUID is a compile-time string literal on the attribute, so it is the same for every
    /// instance and is read back by reflecting over the type, not from any field.
    /// </summary>
    [global::FendeVan.Engine.Library.TransactionGuidAttribute("2172274e-a4df-4469-a1b4-f4b0b08c0d22")]
    public class GeneratedContext: IGeneratedContext
    {
    	/// <summary>
    	/// Identifiers such as PolicyGUID are plain strings rather than System.Guid, so nothing
    	/// checks their format on assignment, and == compares them as ordinal, case-sensitive text;
    	/// "ABC" and "abc" are different values.
    	/// </summary>
    	public System.String PolicyGUID;
    	/// <summary>
    	/// Typed as Object, so any value can be stored and readers must cast it back; a wrong cast
    	/// throws InvalidCastException at the reader, not here.
    	/// </summary>
    	public System.Object IllustrationRequestObject;
    	public System.String IllustrationRequestPolicyGUID;
    	/// <summary>
    	/// The input collections map string keys to boxed objects. Reading a missing key with the
    	/// indexer throws KeyNotFoundException, which TryGetValue avoids. The dictionary itself is
    	/// null until some code creates one, so before then even a lookup fails with
    	/// NullReferenceException.
    	/// </summary>
    	public System.Collections.Generic.Dictionary<System.String, System.Object> IllustrationInputDataCollection;
    	public System.String IllustrationRequestGUID;
    	public System.String ProductShortName;
    	public System.String IllustrationStopOption;
    	/// <summary>
    	/// Nullable, so null marks a date that was never supplied, which stays distinct from
    	/// DateTime.MinValue.
    	/// </summary>
    	public System.DateTime? IllustrationEffectiveDate;
    	public System.Collections.Generic.Dictionary<System.String, System.Object> SegmentsDataCollection;
    	public System.Collections.Generic.Dictionary<System.String, System.Object> RolesDataCollection;
    	public System.Collections.Generic.Dictionary<System.String, System.Object> PremiumsDataCollection;
    	public System.String SolveType;
    	/// <summary>
    	/// The trigger flags are ints, and so are TRIGGERED and NOT_TRIGGERED further down, which
    	/// nothing here initializes. Until they are set all of them read 0, so ROPDTrigger ==
    	/// TRIGGERED and ROPDTrigger == NOT_TRIGGERED are both true.
    	/// </summary>
    	public System.Int32 ROPDTrigger;
    	public System.Int32 ROPCTrigger;
    	public System.Int32 POLICY_IS_ADULT;
    	/// <summary>
    	/// Per-year lists use nullable elements, so a year can hold null instead of a number.
    	/// Lifted arithmetic carries the null along: an element of null plus 1 gives null, and
    	/// casting a null element to int throws InvalidOperationException. Nothing in the class
    	/// ties the lengths of the year, age and amount lists together.
    	/// </summary>
    	public System.Collections.Generic.List<System.Int32?> PolicyYearArray;
    	public System.Collections.Generic.List<System.Int32?> PolicyAgeArray;
    	public System.Collections.Generic.List<System.Double?> DeathBenefitArray;
    	public System.Collections.Generic.List<System.Double?> BaseCOIRateArray;
    	public System.Collections.Generic.List<System.Double?> BaseUnratedPremiumArray;
    	public System.Collections.Generic.List<System.Double?> BaseRatedPremiumArray;
    	public System.Collections.Generic.List<System.Double?> BasePremiumArray;
    	public System.Collections.Generic.List<System.Double?> ROPDCOIRateArray;
    	public System.Collections.Generic.List<System.Double?> ROPDPremiumArray;
    	public System.Collections.Generic.List<System.Double?> ROPCCOIRateArray;
    	public System.Collections.Generic.List<System.Double?> ROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> LTCCOCOIRateArray;
    	public System.Collections.Generic.List<System.Double?> LTCCOPremiumArray;
    	public System.Collections.Generic.List<System.Double?> TDBCOIRateArray;
    	public System.Collections.Generic.List<System.Double?> TDBPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OWB_D_COIRateArray;
    	public System.Collections.Generic.List<System.Double?> OWB_DI_COIRateArray;
    	public System.Collections.Generic.List<System.Double?> OWBCOIRateArray;
    	public System.Collections.Generic.List<System.Double?> OWBPremiumArray;
    	/// <summary>
    	/// The monthly, full-year and plain premium lists are independent objects, and changing one
    	/// never updates another. Any relation among them holds only if the code that fills them
    	/// keeps it.
    	/// </summary>
    	public System.Collections.Generic.List<System.Double?> MonthlyBasePremiumArray;
    	public System.Collections.Generic.List<System.Double?> MonthlyROPDPremiumArray;
    	public System.Collections.Generic.List<System.Double?> MonthlyROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> MonthlyLTCCOPremiumArray;
    	public System.Collections.Generic.List<System.Double?> MonthlyTDBPremiumArray;
    	public System.Collections.Generic.List<System.Double?> MonthlyOWBPremiumArray;
    	public System.Collections.Generic.List<System.Double?> PolicyFeeArray;
    	public System.Collections.Generic.List<System.Double?> MonthlyPolicyFeeArray;
    	public System.Collections.Generic.List<System.Double?> TotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> MonthlyTotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> FullYearBasePremiumArray;
    	public System.Collections.Generic.List<System.Double?> FullYearPolicyFeeArray;
    	public System.Collections.Generic.List<System.Double?> FullYearROPDPremiumArray;
    	public System.Collections.Generic.List<System.Double?> FullYearROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> FullYearLTCCOPremiumArray;
    	public System.Collections.Generic.List<System.Double?> FullYearTDBPremiumArray;
    	public System.Collections.Generic.List<System.Double?> FullYearOWBPremiumArray;
    	public System.Collections.Generic.List<System.Double?> FullYearTotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> ROPDAmountArray;
    	public System.Collections.Generic.List<System.Double?> ROPCAmountArray;
    	public System.Collections.Generic.List<System.Double?> ROPCIRRArray;
    	public System.Collections.Generic.List<System.Double?> OtherOptionalBenefitsArray;
    	public System.Collections.Generic.List<System.Double?> MonthlyOtherOptionalBenefitsArray;
    	public System.Collections.Generic.List<System.Double?> TotalBaseCOMMArray;
    	public System.Collections.Generic.List<System.Double?> TotalCOMMArray;
    	public System.Collections.Generic.List<System.Double?> TotalBenefitCOMMArray;
    	public System.Collections.Generic.List<System.Double?> TotalCOMMNoOverrideArray;
    	/// <summary>
    	/// CrossoverYear and OUTPUT_CrossoverYear are two separate fields, so writing one leaves
    	/// the other at its previous value, which is 0 by default.
    	/// </summary>
    	public System.Int32 CrossoverYear;
    	public System.String PremiumFrequency;
    	/// <summary>
    	/// The scalar results are non-nullable doubles and ints, so a result that was never
    	/// computed reads as 0 rather than as missing, unlike the null entries the nullable lists
    	/// allow.
    	/// </summary>
    	public System.Double OUTPUT_YearlyTotalPremium;
    	public System.Double OUTPUT_MonthlyTotalPremium;
    	public System.Double OUTPUT_FirstYearCommissionOverrideRate;
    	public System.Int32 OUTPUT_CrossoverYear;
    	/// <summary>
    	/// The message-ID list is null until assigned, and calling Add on it before a List is
    	/// created throws NullReferenceException, so whatever collects messages has to create the
    	/// list first.
    	/// </summary>
    	public System.Collections.Generic.List<System.String> OUTPUT_ValidationMessageIDArray;
    	public System.Int32 OUTPUT_ROPC40FirstPayoutYear;
    	public System.Double OUTPUT_IllusSummaryLTCCOConversionAmount;
    	public System.Double OUTPUT_IllusSummaryLTCCOBenefitAmount;
    	public System.Collections.Generic.List<System.Int32?> ROPCTriggerQCArray;
    	public System.Collections.Generic.List<System.Double?> QCMonthlyTotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QCYearlyTotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QCMonthlyROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QCYearlyROPCPremiumArray;
    	/// <summary>
    	/// BASE_CII_MATURITY_AGE and BASE_MATURITY_AGE further down are separate fields, so setting
    	/// one does not change the other.
    	/// </summary>
    	public System.Int32 BASE_CII_MATURITY_AGE;
    	public System.Int32 BaseIssueAge;
    	public System.Int32 NewBaseMaturityYear;
    	public System.Int32 OldBaseMaturityYear;
    	public System.Int32 DeltaBaseMaturityYear;
    	/// <summary>
    	/// ResizeArraysLoopIndexPlusOne is stored, not computed, so it equals ResizeArraysLoopIndex
    	/// plus one only while writers keep both in step; at the start both are 0.
    	/// </summary>
    	public System.Int32 ResizeArraysLoopIndex;
    	public System.Int32 ResizeArraysLoopIndexPlusOne;
    	public System.Int32 RemoveIndex;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_FullYearTotalPremiumArray;
    	public System.Collections.Generic.List<System.Int32?> OUTPUT_PolicyYearArray;
    	public System.Collections.Generic.List<System.Int32?> OUTPUT_PolicyAgeArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_InsuranceBenefitArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_TotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_PolicyFeeArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_BasePremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_ROPDPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_ROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_LTCCOPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_TDBPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_OWBPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_FullYearPolicyFeeArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_FullYearBasePremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_FullYearROPDPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_FullYearROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_FullYearTDBPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_FullYearOWBPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_FullYearLTCCOPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_ROPDAmountArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_ROPCAmountArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_ROPCIRRArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_OtherOptionalBenefitsArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_TotalBaseCOMMArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_TotalBenefitCOMMArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_TotalCOMMArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_TotalCOMMNoOverrideArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_BasePremiumWithPolicyFeeArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_FullYearBenefitPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_SO_ROPPremArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_SO_BaseCovPremArray;
    	public System.String BaseSegmentShortName;
    	/// <summary>
    	/// The quick-compare figures are kept as three parallel sets of scalars, one per slot
    	/// (First/Second/Third, QC1/QC2/QC3), rather than as arrays, so a fourth slot would need a
    	/// new set of fields and lists.
    	/// </summary>
    	public System.Double FirstQCMonthlyTotalPremium;
    	public System.Double SecondQCMonthlyTotalPremium;
    	public System.Double ThirdQCMonthlyTotalPremium;
    	public System.Double FirstQCYearlyTotalPremium;
    	public System.Double SecondQCYearlyTotalPremium;
    	public System.Double ThirdQCYearlyTotalPremium;
    	public System.Double FirstQCMonthlyROPCPremium;
    	public System.Double SecondQCMonthlyROPCPremium;
    	public System.Double ThirdQCMonthlyROPCPremium;
    	public System.Double FirstQCYearlyROPCPremium;
    	public System.Double SecondQCYearlyROPCPremium;
    	public System.Double ThirdQCYearlyROPCPremium;
    	public System.Collections.Generic.List<System.Double?> QC1_TotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QC1_ROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QC2_TotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QC2_ROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QC3_TotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QC3_ROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_QCMonthlyTotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_QCYearlyTotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_QCMonthlyROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_QCYearlyROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> ORDER_QC1_TotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> ORDER_QC2_TotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> ORDER_QC3_TotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> ORDER_QC1_ROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> ORDER_QC2_ROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> ORDER_QC3_ROPCPremiumArray;
    	/// <summary>
    	/// BaseSegmentQCArray holds strings and, like every other list here, is null until
    	/// assigned.
    	/// </summary>
    	public System.Collections.Generic.List<System.String> BaseSegmentQCArray;
    	public System.String QC1_ShortName;
    	public System.String QC2_ShortName;
    	public System.String QC3_ShortName;
    	public System.Int32 QC1_MaturityAge;
    	public System.Int32 QC2_MaturityAge;
    	public System.Int32 QC3_MaturityAge;
    	public System.Double QC1_FirstYearTotalPremium;
    	public System.Double QC1_FirstYearROPCPremium;
    	public System.Double QC2_FirstYearTotalPremium;
    	public System.Double QC2_FirstYearROPCPremium;
    	public System.Double QC3_FirstYearTotalPremium;
    	public System.Double QC3_FirstYearROPCPremium;
    	/// <summary>
    	/// YearsToIllustrate, ShowValueTrigger and ThisPolicyAge are plain ints, so a count of
    	/// years read before assignment is 0.
    	/// </summary>
    	public System.Int32 YearsToIllustrate;
    	public System.Int32 QuickCompareLoopIndex;
    	public System.Int32 ShowValueTrigger;
    	public System.Int32 ThisPolicyAge;
    	public System.Double QC1_ReportTotalPremium;
    	public System.Double QC1_ReportROPCPremium;
    	public System.Double QC2_ReportTotalPremium;
    	public System.Double QC2_ReportROPCPremium;
    	public System.Double QC3_ReportTotalPremium;
    	public System.Double QC3_ReportROPCPremium;
    	public System.Int32 ReportIndex;
    	public System.Int32 QuickCompareReportLoopIndex;
    	public System.Collections.Generic.List<System.Double?> QC1_ReportTotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QC1_ReportROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QC2_ReportTotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QC2_ReportROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QC3_ReportTotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> QC3_ReportROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_QC1_ReportTotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_QC1_ReportROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_QC2_ReportTotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_QC2_ReportROPCPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_QC3_ReportTotalPremiumArray;
    	public System.Collections.Generic.List<System.Double?> OUTPUT_QC3_ReportROPCPremiumArray;
    	public System.Collections.Generic.List<System.String> OUTPUT_ValidationMessageReportIDArray;
    	/// <summary>
    	/// The code-like string fields from here on are ordinary instance fields, not const, so
    	/// each starts null. Two unassigned ones compare equal, since null == null is true, and a
    	/// comparison against an unset code matches only an input that is also null.
    	/// </summary>
    	public System.String AGE_NEAREST_BDAY_CALC_TYPE;
    	public System.String AGE_LAST_BDAY_CALC_TYPE;
    	public System.String AGE_NEXT_BDAY_CALC_TYPE;
    	public System.String AGE_AT_EOY_CALC_TYPE;
    	public System.String AGE_AT_BOY_CALC_TYPE;
    	/// <summary>
    	/// JANUARY and DECEMBER both read 0 until assigned, so until then they are equal to each
    	/// other.
    	/// </summary>
    	public System.Int32 JANUARY;
    	public System.Int32 DECEMBER;
    	public System.String NUMBER_YEARS_STOP_OPTION_CODE;
    	public System.String MATURITY_STOP_OPTION_CODE;
    	public System.String ANNUAL_MODE_CODE;
    	public System.String MONTHLY_MODE_CODE;
    	public System.String LIFE;
    	public System.String SINGLE_PARTICIPANT_CODE;
    	public System.String SPOUSE_PARTICIPANT_CODE;
    	public System.String JOINT_PARTICIPANT_CODE;
    	public System.String SINGLE_LIVES_TYPE;
    	public System.String JFTD_LIVES_TYPE;
    	public System.String JLTD_LIVES_TYPE;
    	public System.String JPFD_LIVES_TYPE;
    	public System.String JOINT_LIVES_TYPE;
    	public System.Int32 BASE_MATURITY_AGE;
    	public System.Int32 LTCCO_MATURITY_AGE;
    	public System.Int32 TDB_MATURITY_AGE;
    	public System.Int32 OWB_DI_MATURITY_AGE;
    	public System.Int32 OWB_D_MATURITY_AGE;
    	public System.Int32 OWB_DD_MATURITY_AGE;
    	public System.Int32 OWB_MATURITY_YEAR;
    	public System.Int32 JUVY_AGE;
    	public System.Int32 ADULT_AGE;
    	public System.Int32 ULTIMATE_DURATION;
    	/// <summary>
    	/// MODAL_FACTOR and ANNUAL_FACTOR default to 0.0, so a premium multiplied by either before
    	/// it is set comes out 0.
    	/// </summary>
    	public System.Double MODAL_FACTOR;
    	public System.Double ANNUAL_FACTOR;
    	public System.String INSURED_ROLE_CODE;
    	public System.String OWNER_ROLE_CODE;
    	public System.String ANNUITANT_ROLE_CODE;
    	public System.String ANNUITANTS_SPOUSE_ROLE_CODE;
    	public System.String JOINT_ANNUITANT_ROLE_CODE;
    	public System.String JOINT_GENDER_CODE;
    	public System.String MALE_GENDER_CODE;
    	public System.String FEMALE_GENDER_CODE;
    	public System.String BLENDED_CODE;
    	public System.String SMOKER_CODE;
    	public System.String NON_SMOKER_CODE;
    	public System.String SEGMENT_ACTIVE;
    	public System.String SEGMENT_PENDING;
    	public System.String SEGMENT_INACTIVE;
    	public System.String SEGMENT_PAIDUP;
    	public System.String BASE_SEGMENT_PRODUCT_CODE;
    	public System.String TDWB_SEGMENT_PRODUCT_CODE;
    	public System.String OWB_SEGMENT_PRODUCT_CODE;
    	public System.String ROPD_SEGMENT_PRODUCT_CODE;
    	public System.String ROPC_SEGMENT_PRODUCT_CODE;
    	public System.String LTCCO_SEGMENT_PRODUCT_CODE;
    	public System.String DISABILITY_OW_TYPE_CODE;
    	public System.String DEATH_OW_TYPE_CODE;
    	public System.String DISCDEATH_OW_TYPE_CODE;
    	public System.String SOLVE_FOR_DEATH_BENEFIT;
    	public System.String SOLVE_FOR_PREMIUM;
    	/// <summary>
    	/// The solve limits and band limits are doubles starting at 0.0, so every band limit equals
    	/// every other one until assigned.
    	/// </summary>
    	public System.Double TDBSolveLimit;
    	public System.Double OWBSolveLimit;
    	public System.Double BAND_ONE_ADULT_LIMIT;
    	public System.Double BAND_TWO_ADULT_LIMIT;
    	public System.Double BAND_THREE_ADULT_LIMIT;
    	public System.Double BAND_FOUR_ADULT_LIMIT;
    	public System.Double BAND_ONE_JUVY_LIMIT;
    	public System.Double BAND_TWO_JUVY_LIMIT;
    	public System.Int32 MAX_BAND_ADULT_NUMBER;
    	public System.Int32 MAX_BAND_JUVY_NUMBER;
    	public System.String SELDEVEX_CII_T10_LIFEPAY;
    	public System.String SELDEVEX_CII_T75_LIFEPAY;
    	public System.String SELDEVEX_CII_T100_LIFEPAY;
    	public System.String SELDEVEX_CII_T75_LIMPAY15;
    	public System.String SELDEVEX_CII_T100_LIMPAY10;
    	public System.String SELDEVEX_CII_T100_LIMPAY15;
    	/// <summary>
    	/// QC_EXPIRED and QC_PAIDUP are both 0.0 until set, so before then a value cannot be told
    	/// apart between the two.
    	/// </summary>
    	public System.Double QC_EXPIRED;
    	public System.Double QC_PAIDUP;
    	public System.String ILLUS_TXN_MODE_MONTHLY;
    	public System.String ILLUS_TXN_MODE_ANNUAL;
    	public System.String ILLUS_TXN_SOLVE_FOR_DURATION;
    	public System.String ILLUS_TXN_PRIMARY_TYPE_SCHEDULED_DEPOSIT;
    	public System.String ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_SCH_DEPOSIT_AMT;
    	public System.String ILLUS_TXN_SECONDARY_TYPE_YEARLY_MINIMUM_DEPOSIT_AMT;
    	public System.String ILLUS_TXN_PRIMARY_TYPE_OVERRIDE;
    	public System.String ILLUS_TXN_SECONDARY_TYPE_COMMISSION_OVERRIDE;
    	/// <summary>
    	/// Whatever their names say, INFINITY_DECIMAL, ONE_INTEGER, ONE_DECIMAL and NEG_ONE_INTEGER
    	/// hold 0 until code assigns them. Only ZERO_DECIMAL and ZERO_INTEGER already match their
    	/// names on a fresh instance.
    	/// </summary>
    	public System.Double INFINITY_DECIMAL;
    	public System.Int32 ONE_INTEGER;
    	public System.Double ONE_DECIMAL;
    	public System.Double ZERO_DECIMAL;
    	public System.Int32 ZERO_INTEGER;
    	public System.Int32 NEG_ONE_INTEGER;
    	public System.Double NEG_ONE_DECIMAL;
    	public System.String CHECKED;
    	public System.String UNCHECKED;
    	/// <summary>
    	/// TRUE and FALSE are both false until assigned, so TRUE == FALSE holds on a fresh
    	/// instance.
    	/// </summary>
    	public System.Boolean TRUE;
    	public System.Boolean FALSE;
    	public System.String YES;
    	public System.String NO;
    	public System.Int32 TRIGGERED;
    	public System.Int32 NOT_TRIGGERED;
    	public System.String NOT_APPLIES;
    	public System.Double HARD_CODED_RATE;
    	public System.Int32 TWO_INTEGER;
    	/// <summary>
    	/// The request, basis and transaction lists hold library DCL objects. Each list is null
    	/// until assigned and, holding a reference type, can also contain null entries.
    	/// </summary>
    	public System.Collections.Generic.List<FendeVan.Engine.Library.Dcl.IllustrationRequestDcl> IllustrationRequest;
    	public System.Collections.Generic.List<FendeVan.Engine.Library.Dcl.IllustrationBasisDcl> IllustrationBasis;
    	public System.Collections.Generic.List<FendeVan.Engine.Library.Dcl.IllustrationTransactionDcl> IllustrationTransaction;
    	public System.Collections.Generic.List<FendeVan.Engine.Library.Helpers.IllustrationResultMapping> IllusResultMapping;
    	/// <summary>
    	/// IllustrationRequestsLoop_Indexer is a field, not a local, so its last value stays on the
    	/// instance after a pass over IllustrationRequestsLoop ends.
    	/// </summary>
    	public Int32 IllustrationRequestsLoop_Indexer;
    	public List<IllustrationRequestDcl> IllustrationRequestsLoop;
    	/// <summary>
    	/// These indexers are separate from ResizeArraysLoopIndex, QuickCompareLoopIndex and
    	/// QuickCompareReportLoopIndex above; nothing keeps each pair equal.
    	/// </summary>
    	public System.Int32 ResizeArraysLoop_Indexer;
    	public System.Int32 QuickCompareLoop_Indexer;
    	public System.Int32 QuickCompareReportLoop_Indexer;
	}
}
