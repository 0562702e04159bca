/*
 * Holds the whole working state of an illustration calculation as public fields on one mutable
 * object. That state covers code values and settings named like constants, request and basis
 * inputs, loop positions, intermediate values and per-year result lists. The class has no
 * constructor, initializers or methods, so every field starts at its type's default (null, 0, 0.0
 * or false) and means something only after other code writes it. Fields with an OUTPUT_ prefix sit
 * beside inputs and working values, and scenario results come in three parallel sets named
 * SCENARIO1_, SCENARIO2_ and SCENARIO3_. Nothing here synchronizes access or keeps related fields
 * in step.
 */
namespace FendeVan.CalcEngine.Generated.Context.Illustration_ACME_PAR
{
    /// <summary>
    /// Attaches a fixed GUID string to the type through TransactionGuidAttribute; the class body
    /// never reads it, so the value is only reachable from the type's metadata.
    /// </summary>
    [global::FendeVan.Engine.Library.TransactionGuidAttribute("90ae81b8-236e-41c2-8ece-461a63ccbb19")]
    public class GeneratedContext : global::FendeVan.Engine.Library.Interface.IGeneratedContext
    {
        /// <summary>
        /// The five age calculation type codes are plain strings that start null; two such codes
        /// left unset compare equal with ==, because null == null is true in C#.
        /// </summary>
        public string AGE_NEAREST_BDAY_CALC_TYPE;
        public string AGE_LAST_BDAY_CALC_TYPE;
        public string AGE_NEXT_BDAY_CALC_TYPE;
        public string AGE_AT_EOY_CALC_TYPE;
        public string AGE_AT_BOY_CALC_TYPE;
        /// <summary>
        /// JANUARY and DECEMBER are instance fields, not const, so every instance carries its own
        /// copy and both read 0 until assigned; a month range check between them would see the
        /// range 0 to 0.
        /// </summary>
        public int JANUARY;
        public int DECEMBER;
        public string TERM_INIT_CODE;
        public string TERM_RENEW_CODE;
        public string NUMBER_YEARS_STOP_OPTION_CODE;
        public string MATURITY_STOP_OPTION_CODE;
        public string ANNUAL_MODE_CODE;
        public string MONTHLY_MODE_CODE;
        /// <summary>
        /// LIFE and the T10, T10RPB, T15, T20 and T30 mode codes are independent strings, and no
        /// field collects them, so any check against all of them has to name each field.
        /// </summary>
        public string LIFE;
        public string T10_MODE_CODE;
        public string T10RPB_MODE_CODE;
        public string T15_MODE_CODE;
        public string T20_MODE_CODE;
        public string T30_MODE_CODE;
        /// <summary>
        /// The three participant codes and the five lives type codes are two separate groups of
        /// strings; no field here links a participant code to a lives type.
        /// </summary>
        public string SINGLE_PARTICIPANT_CODE;
        public string SPOUSE_PARTICIPANT_CODE;
        public string JOINT_PARTICIPANT_CODE;
        public string SINGLE_LIVES_TYPE;
        public string JFTD_LIVES_TYPE;
        public string JLTD_LIVES_TYPE;
        public string JPFD_LIVES_TYPE;
        public string JOINT_LIVES_TYPE;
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
        /// <summary>
        /// JUVY_AGE and ADULT_AGE are ordinary ints; before assignment both are 0, so an age test
        /// against either one sees the same threshold.
        /// </summary>
        public int JUVY_AGE;
        public int ADULT_AGE;
        public int ULTIMATE_DURATION;
        public int RPU_START_YEAR;
        /// <summary>
        /// DISCOUNT_DIVIDER is a double, so division by it never throws: at the default 0.0, 5.0 /
        /// 0.0 gives positive infinity and 0.0 / 0.0 gives NaN.
        /// </summary>
        public double DISCOUNT_DIVIDER;
        public int INTERPOLATION_PERIOD;
        /// <summary>
        /// MODAL_FACTOR is a double; a product with it taken before assignment evaluates to 0.0.
        /// </summary>
        public double MODAL_FACTOR;
        public string INSURED_ROLE_CODE;
        public string OWNER_ROLE_CODE;
        public string ANNUITANT_ROLE_CODE;
        public string ANNUITANTS_SPOUSE_ROLE_CODE;
        public string JOINT_ANNUITANT_ROLE_CODE;
        /// <summary>
        /// JOINT_GENDER_CODE sits with the male and female codes as a third string value; none of
        /// them is checked for uniqueness here.
        /// </summary>
        public string JOINT_GENDER_CODE;
        public string MALE_GENDER_CODE;
        public string FEMALE_GENDER_CODE;
        /// <summary>
        /// BLENDED_CODE, SMOKER_CODE and NON_SMOKER_CODE are independent strings with no link
        /// between them enforced by the class.
        /// </summary>
        public string BLENDED_CODE;
        public string SMOKER_CODE;
        public string NON_SMOKER_CODE;
        /// <summary>
        /// ADVERSE_ECONOMIC_SCENARIO_CODE is a string, while ScenarioNumber, ScenarioIndex and
        /// ScenarioNumberArray hold ints, so matching a scenario against this code needs a
        /// conversion done elsewhere.
        /// </summary>
        public string ADVERSE_ECONOMIC_SCENARIO_CODE;
        public string SEGMENT_BASE;
        public string SEGMENT_ROP;
        public string SEGMENT_ADB;
        public string SEGMENT_ACTIVE;
        public string SEGMENT_PENDING;
        public string SEGMENT_INACTIVE;
        public string SEGMENT_PAIDUP;
        /// <summary>
        /// Ten segment product code strings follow, one field per product; they share names with,
        /// but are not tied to, the maturity age and year ints above.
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
        public string ROPD_SEGMENT_PRODUCT_CODE;
        /// <summary>
        /// DECLINED is a double among string codes, so any test against it is an exact
        /// floating-point comparison with ==.
        /// </summary>
        public double DECLINED;
        public string DISABILITY_OW_TYPE_CODE;
        public string DEATH_OW_TYPE_CODE;
        public string DISCDEATH_OW_TYPE_CODE;
        public string SOLVE_FOR_DEATH_BENEFIT;
        public string SOLVE_FOR_PREMIUM;
        public string SOLVE_FOR_OFFSET_YEAR;
        public string SOLVE_FOR_DISTRIBUTION;
        public string SOLVE_FOR_EARLIEST_SWITCH_TO_CASH;
        public string SPECIFIED_WITHDRAWAL_DISTRIBUTION_CODE;
        public string SPECIFIED_LOAN_DISTRIBUTION_CODE;
        public string LEVEL_MAXIMUM_WITHDRAWAL_DISTRIBUTION_CODE;
        public string LEVEL_MAXIMUM_LOAN_DISTRIBUTION_CODE;
        public string CASH_DIVIDEND_OPTION_CODE;
        public string PUA_DIVIDEND_OPTION_CODE;
        public string PREMIUM_DIVIDEND_OPTION_CODE;
        public string DEPOSIT_DIVIDEND_OPTION_CODE;
        public string ENHANCE_DIVIDEND_OPTION_CODE;
        public string DIVIDENDS_OFFSET_METHOD_CODE;
        public string AUTOMATIC_OFFSET_METHOD_CODE;
        public string SPECIFIED_SWITCHTOCASH_YEAR_METHOD_CODE;
        public string SOLVE_FOR_SWITCHTOCASH_YEAR_METHOD_CODE;
        /// <summary>
        /// Seven primary transaction type strings follow; a transaction's type is then narrowed by
        /// the secondary types below.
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
        public string ILLUS_TXN_SECONDARY_TYPE_LEVEL_MAXIMUM_WITHDRAWAL_AMT;
        public string ILLUS_TXN_SECONDARY_TYPE_LOAN_AMT;
        public string ILLUS_TXN_SECONDARY_TYPE_LEVEL_MAXIMUM_LOAN_AMT;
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
        public string ILLUS_TXN_TERTIARY_TYPE_TXNAMT_BFRTAX;
        public string ILLUS_TXN_MODE_ANNUAL;
        public string ILLUS_TXN_MODE_MONTHLY;
        public string PREMIUM_OFFSET_NONE;
        public string PREMIUM_OFFSET_DIVIDENDS;
        public string PREMIUM_OFFSET_AUTOMATIC;
        public string SOLVE_FOR_AMOUNT;
        public string SOLVE_FOR_DURATION;
        /// <summary>
        /// INFINITY_DECIMAL is a double, so if it is given double.PositiveInfinity it compares
        /// greater than every finite double; until then it reads 0.0.
        /// </summary>
        public double INFINITY_DECIMAL;
        /// <summary>
        /// Numeric fields named as constants hold no fixed value: before assignment ONE_INTEGER,
        /// ZERO_INTEGER, TWO_INTEGER and NEG_ONE_INTEGER all read 0, and the double ones read 0.0.
        /// </summary>
        public int ONE_INTEGER;
        public double ONE_DECIMAL;
        public double ZERO_DECIMAL;
        public int ZERO_INTEGER;
        public int NEG_ONE_INTEGER;
        public double NEG_ONE_DECIMAL;
        public string CHECKED;
        public string UNCHECKED;
        /// <summary>
        /// TRUE and FALSE are bool fields, and both start as false, so a comparison against either
        /// gives a useful answer only after they are set.
        /// </summary>
        public bool TRUE;
        public bool FALSE;
        /// <summary>
        /// YES and NO are strings; the string flags such as OUTPUT_FlagC118 and the SCENARIOn
        /// LapseFlag fields are of the same type.
        /// </summary>
        public string YES;
        public string NO;
        public int TRIGGERED;
        public int NOT_TRIGGERED;
        /// <summary>
        /// NOT_APPLIES is a string; it is not tied to any one field in the class.
        /// </summary>
        public string NOT_APPLIES;
        /// <summary>
        /// HARD_CODED_RATE is a double field, not a literal, so it can be changed on any instance
        /// like any other field.
        /// </summary>
        public double HARD_CODED_RATE;
        public int TWO_INTEGER;
        /// <summary>
        /// PolicyGUID and IllustrationRequestPolicyGUID are two separate strings; writing one does
        /// not update the other.
        /// </summary>
        public string PolicyGUID;
        /// <summary>
        /// IllustrationRequestObject is typed object, so its members are only reachable after a
        /// cast; casting a null object to a reference type yields null, and unboxing null to a
        /// value type throws NullReferenceException.
        /// </summary>
        public object IllustrationRequestObject;
        public string IllustrationRequestPolicyGUID;
        /// <summary>
        /// Dictionary&lt;string, object&gt; fields throw KeyNotFoundException from the indexer for
        /// an absent key, while TryGetValue returns false instead; each value comes back as object
        /// and needs a cast.
        /// </summary>
        public global::System.Collections.Generic.Dictionary<string, object> IllustrationInputDataCollection;
        /// <summary>
        /// IllustrationRequestGUID, ProductShortName and IllustrationStopOption are strings that
        /// start null.
        /// </summary>
        public string IllustrationRequestGUID;
        public string ProductShortName;
        public string IllustrationStopOption;
        /// <summary>
        /// The three dates are DateTime? and start null: .Value then throws
        /// InvalidOperationException, and IllustrationStartDate &lt; IllustrationEndDate is false
        /// whenever either side is null.
        /// </summary>
        public global::System.DateTime? IllustrationEffectiveDate;
        public global::System.DateTime? IllustrationStartDate;
        public global::System.DateTime? IllustrationEndDate;
        public global::System.Collections.Generic.Dictionary<string, object> SegmentsDataCollection;
        public global::System.Collections.Generic.Dictionary<string, object> RolesDataCollection;
        public global::System.Collections.Generic.Dictionary<string, object> PremiumsDataCollection;
        public global::System.Collections.Generic.Dictionary<string, object> DividendsInputDataCollection;
        public double RequestedEnhancement;
        public global::System.Collections.Generic.List<string> DividendOptionArray;
        public string DividendOption;
        public string SolveType;
        public global::System.Collections.Generic.Dictionary<string, object> FunctionOutputCollection;
        /// <summary>
        /// ScenarioNumber, ScenarioIndex, OutputScenarioNumber and ScenariosLoop_Indexer are four
        /// separate ints, and no field maps any of them onto the SCENARIO1_, SCENARIO2_ or
        /// SCENARIO3_ sets.
        /// </summary>
        public int ScenarioNumber;
        /// <summary>
        /// ScenariosOutputArraysCollection stores object values, so lists placed in it are handed
        /// back as object and must be cast back to their List type.
        /// </summary>
        public global::System.Collections.Generic.Dictionary<string, object> ScenariosOutputArraysCollection;
        /// <summary>
        /// IllustrationBasisObject, IllustrationBasisRequestGUID and IllustrationBasisGUID are
        /// three independent fields for the current basis.
        /// </summary>
        public object IllustrationBasisObject;
        public string IllustrationBasisRequestGUID;
        public global::System.Collections.Generic.Dictionary<string, object> DividendsDataCollection;
        /// <summary>
        /// AnchorBasisIndicator is an int with default 0.
        /// </summary>
        public int AnchorBasisIndicator;
        public string IllustrationBasisGUID;
        public global::System.Collections.Generic.List<int?> ScenarioNumberArray;
        public int NumberOfScenarios;
        /// <summary>
        /// GeneratedRequestType is an int with default 0; no field lists the values it may take.
        /// </summary>
        public int GeneratedRequestType;
        public int ScenarioIndex;
        public global::System.Collections.Generic.List<string> OriginalDividendOptionArray;
        public string DistributionType;
        public string SwitchToCashMethod;
        public string SegmentShortName;
        public global::System.Collections.Generic.Dictionary<string, object> SegmentRulesMap;
        /// <summary>
        /// IllustrationType is a string and JointAge an int, both independent of the other age
        /// fields.
        /// </summary>
        public string IllustrationType;
        public int JointAge;
        /// <summary>
        /// An OUTPUT_ scalar that is never written stays at 0, 0.0 or null, and a 0.0 read back
        /// cannot be told apart from a computed zero.
        /// </summary>
        public double OUTPUT_DefaultBaseCOI;
        public double OUTPUT_DODInterestRate;
        public string OUTPUT_FlagWDLoanIllustrated;
        public double OUTPUT_JointRatingPercent;
        public double OUTPUT_MaximumAnnualPlusPremiumPayment;
        public double OUTPUT_MaximumEnhancementAmount;
        public double OUTPUT_MaximumMonthlyPlusPremiumPayment;
        public double OUTPUT_SolvedWDLoanAmount;
        /// <summary>
        /// The first and last WDLoan age and year outputs are four ints, all 0 until written.
        /// </summary>
        public int OUTPUT_WDLoanFirstAgePrimary;
        public int OUTPUT_WDLoanFirstYearPrimary;
        public int OUTPUT_WDLoanLastAgePrimary;
        public int OUTPUT_WDLoanLastYearPrimary;
        public string OUTPUT_AtLeastOneScenarioHasPremiumOffsetFlagToTrue;
        /// <summary>
        /// Five per-scenario scalar outputs follow, each repeated for scenarios 1, 2 and 3: lapse
        /// flag, lapse year, premium offset flag, premium offset year and switch-to-cash year.
        /// </summary>
        public string SCENARIO1_OUTPUT_LapseFlag;
        public string SCENARIO2_OUTPUT_LapseFlag;
        public string SCENARIO3_OUTPUT_LapseFlag;
        public int SCENARIO1_OUTPUT_LapseYear;
        public int SCENARIO2_OUTPUT_LapseYear;
        public int SCENARIO3_OUTPUT_LapseYear;
        public string SCENARIO1_OUTPUT_PremiumOffsetFlag;
        public string SCENARIO2_OUTPUT_PremiumOffsetFlag;
        public string SCENARIO3_OUTPUT_PremiumOffsetFlag;
        public int SCENARIO1_OUTPUT_PremiumOffsetYear;
        public int SCENARIO2_OUTPUT_PremiumOffsetYear;
        public int SCENARIO3_OUTPUT_PremiumOffsetYear;
        public int SCENARIO1_OUTPUT_SwitchToCashYear;
        public int SCENARIO2_OUTPUT_SwitchToCashYear;
        public int SCENARIO3_OUTPUT_SwitchToCashYear;
        /// <summary>
        /// AnnualTotalPremiumArray and MonthlyTotalPremiumArray are List&lt;double?&gt; without the
        /// OUTPUT_ prefix.
        /// </summary>
        public global::System.Collections.Generic.List<double?> AnnualTotalPremiumArray;
        public global::System.Collections.Generic.List<double?> MonthlyTotalPremiumArray;
        /// <summary>
        /// Fields named Array are List&lt;T&gt; with nullable entries, so an entry may be null
        /// rather than 0; reading an index at or past Count throws ArgumentOutOfRangeException.
        /// </summary>
        public global::System.Collections.Generic.List<int?> OUTPUT_AgeNearestArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_BaseCommissionArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_BaseDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_BenefitCommissionArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_GUARCSVArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_MarginalTaxRateArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_PlusPremiumCommissionArray;
        public global::System.Collections.Generic.List<int?> OUTPUT_PolicyAnniversaryArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_PolicyFeeArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_PrimaryAdditionalTermDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_PrimaryAdditionalTotalTermPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_PrimaryTermDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_PrimaryTotalADBPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_PrimaryTotalTDBPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_PrimaryTotalTermPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_ROPDDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_SecondaryAdditionalTermDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_SecondaryAdditionalTotalTermPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_SecondaryTermDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_SecondaryTotalADBPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_SecondaryTotalTDBPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_SecondaryTotalTermPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_TotalBasePremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_TotalBenefitPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_TotalBenefitWithoutTermPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_TotalBVPBPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_TotalCommissionArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_TotalGIBPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_TotalOWBPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_TotalPolicyCompensationArray;
        /// <summary>
        /// OUTPUT_ValidationMessageIDArray is a List&lt;string&gt;, null until assigned and empty
        /// lists allowed.
        /// </summary>
        public global::System.Collections.Generic.List<string> OUTPUT_ValidationMessageIDArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_AccumulatedLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_AfterTaxCSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_AfterTaxLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_AfterTaxWithdrawalsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_CashDividendsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_CSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_CSVIncreaseArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_DepositDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_DividendOfDepositArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_EnhanceDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_InterestOnLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_IRRDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_PolicyLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_PolicyWithdrawalsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_PUADeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TaxableCSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TaxableDividendsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TaxableLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TaxableWithdrawalsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TaxOnCSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TaxOnDepositArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TaxOnDividendsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TaxOnLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TaxOnWithdrawalsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TotalDividendAmountArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TotalNCPIAmountArray;
        /// <summary>
        /// Scenario 2 output lists, in the same order and with the same suffixes as scenario 1; a
        /// change to one set needs the matching change in the other two.
        /// </summary>
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_AccumulatedLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_AfterTaxCSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_AfterTaxLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_AfterTaxWithdrawalsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_CashDividendsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_CSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_CSVIncreaseArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_DepositDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_DividendOfDepositArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_EnhanceDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_InterestOnLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_IRRDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_PolicyLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_PolicyWithdrawalsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_PUADeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TaxableCSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TaxableDividendsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TaxableLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TaxableWithdrawalsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TaxOnCSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TaxOnDepositArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TaxOnDividendsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TaxOnLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TaxOnWithdrawalsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TotalDividendAmountArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TotalNCPIAmountArray;
        /// <summary>
        /// Scenario 3 output lists, the third copy of the same twenty-six suffixes.
        /// </summary>
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_AccumulatedLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_AfterTaxCSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_AfterTaxLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_AfterTaxWithdrawalsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_CashDividendsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_CSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_CSVIncreaseArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_DepositDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_DividendOfDepositArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_EnhanceDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_InterestOnLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_IRRDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_PolicyLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_PolicyWithdrawalsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_PUADeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TaxableCSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TaxableDividendsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TaxableLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TaxableWithdrawalsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TaxOnCSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TaxOnDepositArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TaxOnDividendsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TaxOnLoansArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TaxOnWithdrawalsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TotalDividendAmountArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TotalNCPIAmountArray;
        /// <summary>
        /// PremiumOffsetMethod and PremiumFrequency are strings and COIDuration is an int.
        /// </summary>
        public string PremiumOffsetMethod;
        public int COIDuration;
        public string PremiumFrequency;
        public double JointRatingPercent;
        /// <summary>
        /// FlagC118 is a bool while OUTPUT_FlagC118 is a string, so moving the value from one to
        /// the other needs an explicit conversion.
        /// </summary>
        public bool FlagC118;
        public string OUTPUT_FlagC118;
        public double OUTPUT_SolvedCoverageAmount;
        public global::System.Collections.Generic.List<double?> OUTPUT_GuaranteedYearlyPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_GuaranteedMonthlyPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_GuaranteedAnnualizedPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_TotalTermDeathBenefitArray;
        public double MaxEnhancement;
        public double ResquestedEnhAmount;
        public global::System.Collections.Generic.List<double?> OUTPUT_GuaranteedDeathBenefitArray;
        /// <summary>
        /// PrimaryTotalCTBPremiumArray and SecondaryTotalCTBPremiumArray carry no OUTPUT_ prefix,
        /// and OUTPUT_TotalCTBPremiumArray is a third list not derived from them here.
        /// </summary>
        public global::System.Collections.Generic.List<double?> PrimaryTotalCTBPremiumArray;
        public global::System.Collections.Generic.List<double?> SecondaryTotalCTBPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_TotalCTBPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_TermPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_OtherPremiumArray;
        public int YearsToIllustrate;
        /// <summary>
        /// PlusPaymentArray and AnnualizedPlusPaymentArray are unprefixed lists beside the
        /// per-scenario PlusPremiumPayment lists.
        /// </summary>
        public global::System.Collections.Generic.List<double?> PlusPaymentArray;
        public global::System.Collections.Generic.List<double?> AnnualizedPlusPaymentArray;
        public int OutputScenarioNumber;
        public global::System.Collections.Generic.List<double?> OUTPUT_TotalPremiumArray;
        public int RequestedYearOfOffset;
        public bool LapseFlag_Boolean;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_PlusPremiumPaymentArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_PremiumPaidByDividendArray;
        /// <summary>
        /// YearIndex, TotalAnnualizedPremium, PremiumPaidByDividend and NetYearlyPremium are
        /// scalars named like the per-scenario lists, and nothing here copies between them.
        /// </summary>
        public int YearIndex;
        public double TotalAnnualizedPremium;
        public double PremiumPaidByDividend;
        public double NetYearlyPremium;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_NetYearlyPremiumArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_YearlyPaymentsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_PUACashValueArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TotalDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_ACBArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_CDAArray;
        public global::System.Collections.Generic.List<double?> SCENARIO1_OUTPUT_TotalNAARArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_PlusPremiumPaymentArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_PremiumPaidByDividendArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_NetYearlyPremiumArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_YearlyPaymentsArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_PUACashValueArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TotalDeathBenefitArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_ACBArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_CDAArray;
        public global::System.Collections.Generic.List<double?> SCENARIO2_OUTPUT_TotalNAARArray;
        /// <summary>
        /// OffsetTriggerArray and LapseTriggerArray hold int? entries, so a null entry is distinct
        /// from 0.
        /// </summary>
        public global::System.Collections.Generic.List<int?> OffsetTriggerArray;
        public global::System.Collections.Generic.List<int?> LapseTriggerArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_PlusPremiumPaymentArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_PremiumPaidByDividendArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_NetYearlyPremiumArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_YearlyPaymentsArray;
        /// <summary>
        /// PUA_CSVArray and EnhanceCSVArray are single lists, not one per scenario.
        /// </summary>
        public global::System.Collections.Generic.List<double?> PUA_CSVArray;
        public global::System.Collections.Generic.List<double?> EnhanceCSVArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_PUACashValueArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TotalDeathBenefitArray;
        /// <summary>
        /// PolicyACBArray is one list, separate from the three SCENARIOn_OUTPUT_ACBArray lists.
        /// </summary>
        public global::System.Collections.Generic.List<double?> PolicyACBArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_ACBArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_CDAArray;
        public global::System.Collections.Generic.List<double?> SCENARIO3_OUTPUT_TotalNAARArray;
        public global::System.Collections.Generic.Dictionary<string, object> AllClientsTotalCoverageByClient;
        public global::System.Collections.Generic.Dictionary<string, object> AllClientsADBAmountByClient;
        public global::System.Collections.Generic.Dictionary<string, object> AllClientsGIBAmountByClient;
        public global::System.Collections.Generic.List<double?> DODInterestRateArray;
        public bool FlagWDLoanIllustrated_Boolean;
        /// <summary>
        /// PolicyEffIssueAge is an int separate from the age outputs in OUTPUT_AgeNearestArray.
        /// </summary>
        public int PolicyEffIssueAge;
        public global::System.Collections.Generic.List<double?> OUTPUT_BaseCommissionPremiumArray;
        public global::System.Collections.Generic.List<double?> OUTPUT_BenefitCommissionPremiumArray;
        /// <summary>
        /// FirstTotalPremium, FirstPlusPremium and OUTPUT_TotalFirstPayment are three doubles, and
        /// no sum between them is kept here.
        /// </summary>
        public double FirstTotalPremium;
        public double FirstPlusPremium;
        public double OUTPUT_TotalFirstPayment;
        public double OUTPUT_FirstYearCommissionOverrideRate;
        /// <summary>
        /// Rate and table description strings start null, so string methods called on an unset one
        /// throw NullReferenceException.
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
        /// Fields ending in FromRules are doubles that read 0.0 until set.
        /// </summary>
        public double JointRatingIntRateFromRules;
        /// <summary>
        /// NUMBER_OF_QUICK_COMPARE is an int field, not const, defaulting to 0.
        /// </summary>
        public int NUMBER_OF_QUICK_COMPARE;
        public string RPU_NSP_RateDescription;
        public string RPURatingFactorDescription;
        public double DivPUA_GIntRateFromRules;
        public double DODInterestRateFromRules;
        /// <summary>
        /// The minimum loan, withdrawal, enhancement and plus premium amounts are doubles; a
        /// threshold test against an unset one compares with 0.0.
        /// </summary>
        public double MinimumLoanFromRules;
        public double MinimumWithdrawalFromRules;
        public double MinimumEnhancementAmount;
        public double MinimumPlusPremiumAmount;
        /// <summary>
        /// PlusPremiumLoadFactor is a double with default 0.0.
        /// </summary>
        public double PlusPremiumLoadFactor;
        public global::System.Collections.Generic.List<global::FendeVan.Engine.Library.Dcl.IllustrationRequestDcl> IllustrationRequest;
        public global::System.Collections.Generic.List<global::FendeVan.Engine.Library.Dcl.IllustrationBasisDcl> IllustrationBasis;
        public global::System.Collections.Generic.List<global::FendeVan.Engine.Library.Dcl.IllustrationTransactionDcl> IllustrationTransaction;
        /// <summary>
        /// IllusResultMapping is a List of IllustrationResultMapping, null until assigned.
        /// </summary>
        public global::System.Collections.Generic.List<global::FendeVan.Engine.Library.Helpers.IllustrationResultMapping> IllusResultMapping;
        /// <summary>
        /// IllustrationRequestsLoop_Indexer pairs with IllustrationRequestsLoop: valid indexes run
        /// 0 to Count - 1, so index 0 on an empty list throws ArgumentOutOfRangeException, and a
        /// null list throws NullReferenceException.
        /// </summary>
        public int IllustrationRequestsLoop_Indexer;
        public global::System.Collections.Generic.List<global::FendeVan.Engine.Library.Dcl.IllustrationRequestDcl> IllustrationRequestsLoop;
        public int IllustrationBasisLoop_Indexer;
        public global::System.Collections.Generic.List<global::FendeVan.Engine.Library.Dcl.IllustrationBasisDcl> IllustrationBasisLoop;
        /// <summary>
        /// ScenariosLoop_Indexer has no list beside it; which scenario set it selects is not
        /// encoded in this class.
        /// </summary>
        public int ScenariosLoop_Indexer;
        public int YearLoop_Indexer;
    }
}
