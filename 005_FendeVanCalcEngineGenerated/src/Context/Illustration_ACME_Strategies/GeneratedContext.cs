/*
 * Holds the working state of one calculation as a flat set of public fields, and implements
 * IGeneratedContext: string code values, numeric and boolean values named like constants, lookup
 * dictionaries, per-year output lists, validation flags, and the request, basis and transaction
 * lists. The class has no constructor, no field initializers and no methods. Every field therefore
 * starts at its type's default: null for strings, lists and dictionaries, 0 for numbers and false
 * for bools. A field gets a value only when code holding the instance assigns it. Because every
 * field is public and mutable, all such code shares one state, and each list or dictionary must be
 * assigned before anything is added to it or read from it.
 */
namespace FendeVan.CalcEngine.Generated.Context.Illustration_ACME_Strategies
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Linq.Expressions;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Dcl;
    using FendeVan.Engine.Library.Helpers;
    using FendeVan.Engine.Library.Interface;


    /// <summary>
    /// Attaches a fixed GUID string to the class through the TransactionGuid attribute. The value
    /// is a literal, so it is the same for every instance.
    /// </summary>
    [TransactionGuid("c6c2a49a-81a6-4be5-a9fb-60dca428f184")]
    public class GeneratedContext : IGeneratedContext
    {
        /// <summary>
        /// The fields from here through the ILLUS_TXN_SOURCE group are named like constants but are
        /// ordinary instance strings, neither const nor readonly. Each instance holds its own
        /// copies, any holder can overwrite them, and each one reads null until it is assigned.
        /// </summary>
        public string NUMBER_YEARS_STOP_OPTION_CODE;
        public string MATURITY_STOP_OPTION_CODE;
        public string ANNUAL_MODE_CODE;
        public string MONTHLY_MODE_CODE;
        public string PENSION_ACCOUNT_CODE;
        public string INVESTMENT_ACCOUNT_CODE;
        public string ESTATE_ACCOUNT_CODE;
        public string AVAILABLE_FOR_RRIF_ACCOUNT_CODE;
        public string PENSION_FUND_CODE;
        public string INCOME_FUND_CODE;
        public string EQUITY_FUND_CODE;
        /// <summary>
        /// Participant, role and gender codes are independent strings. Nothing here makes them
        /// distinct from one another, so two could hold the same value if they are assigned that
        /// way.
        /// </summary>
        public string SINGLE_PARTICIPANT_CODE;
        public string SPOUSE_PARTICIPANT_CODE;
        public string JOINT_PARTICIPANT_CODE;
        public string ANNUITANT_ROLE_CODE;
        public string ANNUITANTS_SPOUSE_ROLE_CODE;
        public string JOINT_ANNUITANT_ROLE_CODE;
        public string JOINT_GENDER_CODE;
        public string MALE_GENDER_CODE;
        public string FEMALE_GENDER_CODE;
        public string FIXED_RATE_INTEREST_ASSUMPTION_CODE;
        public string DECREASING_RATE_INTEREST_ASSUMPTION_CODE;
        public string ADVERSE_ECONOMIC_SCENARIO_CODE;
        /// <summary>
        /// The ACCOUNT_SEQUENCE strings are separate from the ILLUS_TXN_SOURCE strings further
        /// down, even where the names line up, such as INVESTMENT_THEN_ESTATE. Each one must be
        /// assigned on its own.
        /// </summary>
        public string ACCOUNT_SEQUENCE_PENSION;
        public string ACCOUNT_SEQUENCE_INVESTMENT;
        public string ACCOUNT_SEQUENCE_ESTATE;
        public string ACCOUNT_SEQUENCE_INVESTMENT_THEN_ESTATE;
        public string ACCOUNT_SEQUENCE_RRIF;
        public string RRIF_PLAN;
        public string RRSP_PLAN;
        public string TFSA_PLAN;
        public string NRSA_PLAN;
        public string OWNERSHIP_TYPE_CORPORATE;
        public string OWNERSHIP_TYPE_PERSONAL;
        public string BORROWING_TYPE_SHAREHOLDER;
        public string BORROWING_TYPE_CORPORATE;
        public string BORROWING_TYPE_PERSONAL;
        public string COMPANY_TYPE_HOLDING;
        public string COMPANY_TYPE_OPERATING;
        public string PREMIUM_MODE_YEARLY;
        public string PREMIUM_MODE_MONTHLY;
        /// <summary>
        /// Each YES and NO pair is two unrelated fields. Nothing here keeps them different, so a
        /// comparison against either one depends on both having been assigned distinct values.
        /// </summary>
        public string INTEREST_DEDUCTIBLE_YES;
        public string INTEREST_DEDUCTIBLE_NO;
        public string NCPI_DEDUCTIBLE_YES;
        public string NCPI_DEDUCTIBLE_NO;
        public string PRODUCT_TYPE_WHOLE_LIFE;
        public string PRODUCT_TYPE_UNIVERSAL_LIFE;
        public string RETIREMENT_STRATEGY;
        public string INVESTMENT_STRATEGY;
        public string ASSET_STRATEGY;
        /// <summary>
        /// Primary and secondary transaction type codes are plain strings with no link between them
        /// in this class. Which secondary codes go with which primary code is not enforced here.
        /// </summary>
        public string ILLUS_TXN_PRIMARY_TYPE_DEPOSIT;
        public string ILLUS_TXN_PRIMARY_TYPE_TRANSFER;
        public string ILLUS_TXN_PRIMARY_TYPE_WITHDRAWAL;
        public string ILLUS_TXN_PRIMARY_TYPE_TARGET;
        public string ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_DEPOSIT;
        public string ILLUS_TXN_SECONDARY_TYPE_ONETIME_TRANSFER;
        public string ILLUS_TXN_SECONDARY_TYPE_RECURRING_TRANSFER;
        public string ILLUS_TXN_SECONDARY_TYPE_SPREAD_OVER_TIME_TRANSFER;
        public string ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_ADHOC_WITHDRAWAL;
        public string ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_RECURRING_WITHDRAWAL;
        public string ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_GUARANTEED_INCOME;
        public string ILLUS_TXN_DESTINATION_PENSION;
        public string ILLUS_TXN_DESTINATION_INVESTMENT;
        public string ILLUS_TXN_DESTINATION_ESTATE;
        /// <summary>
        /// Twelve fields: six source-to-destination pairs with the PARTIAL_TRANSFER_YES suffix
        /// here, and the same six pairs with the _NO suffix below. Each is a separate string.
        /// </summary>
        public string ILLUS_TXN_INVESTMENT_TO_PENSION_PARTIAL_TRANSFER_YES;
        public string ILLUS_TXN_INVESTMENT_TO_ESTATE_PARTIAL_TRANSFER_YES;
        public string ILLUS_TXN_PENSION_TO_INVESTMENT_PARTIAL_TRANSFER_YES;
        public string ILLUS_TXN_PENSION_TO_ESTATE_PARTIAL_TRANSFER_YES;
        public string ILLUS_TXN_ESTATE_TO_PENSION_PARTIAL_TRANSFER_YES;
        public string ILLUS_TXN_ESTATE_TO_INVESTMENT_PARTIAL_TRANSFER_YES;
        public string ILLUS_TXN_INVESTMENT_TO_PENSION_PARTIAL_TRANSFER_NO;
        public string ILLUS_TXN_INVESTMENT_TO_ESTATE_PARTIAL_TRANSFER_NO;
        public string ILLUS_TXN_PENSION_TO_INVESTMENT_PARTIAL_TRANSFER_NO;
        public string ILLUS_TXN_PENSION_TO_ESTATE_PARTIAL_TRANSFER_NO;
        public string ILLUS_TXN_ESTATE_TO_PENSION_PARTIAL_TRANSFER_NO;
        public string ILLUS_TXN_ESTATE_TO_INVESTMENT_PARTIAL_TRANSFER_NO;
        public string ILLUS_TXN_SOURCE_PENSION;
        public string ILLUS_TXN_SOURCE_INVESTMENT;
        public string ILLUS_TXN_SOURCE_ESTATE;
        public string ILLUS_TXN_SOURCE_INVESTMENT_THEN_ESTATE;
        public string ILLUS_TXN_SOURCE_RRIF;
        /// <summary>
        /// The four maps store values as object, so a reader must cast each value it looks up to
        /// the type it was stored as. Looking up a missing key through the indexer throws
        /// KeyNotFoundException, and all four maps are null until assigned.
        /// IllusTxnDestionationAccountMap keeps its spelling as declared.
        /// </summary>
        public Dictionary<string, object> IllusTxnDestionationAccountMap;
        public Dictionary<string, object> IllusTxnSourceAccountMap;
        public Dictionary<string, object> IllusTxnAllowPartialTransferMap;
        public Dictionary<string, object> IllusTxnRecurringWithdrawalAccountSequenceMap;
        /// <summary>
        /// The mode and solve-type strings are independent. Nothing in the class chooses one solve
        /// type or prevents none from being set.
        /// </summary>
        public string ILLUS_TXN_MODE_MONTHLY;
        public string ILLUS_TXN_MODE_ANNUAL;
        public string ILLUS_TXN_NO_SOLVE;
        public string ILLUS_TXN_SOLVE_FOR_AMOUNT;
        public string ILLUS_TXN_SOLVE_FOR_DURATION;
        /// <summary>
        /// These numeric and boolean fields start at zero or false. For example, INFINITY_DECIMAL,
        /// ONE_INTEGER, ONE_DECIMAL and TWO_INTEGER all read 0, and TRUE reads false, until they
        /// are assigned. Any code that uses them as fixed values depends on their being set first.
        /// </summary>
        public double INFINITY_DECIMAL;
        public int ONE_INTEGER;
        public double ONE_DECIMAL;
        public double ZERO_DECIMAL;
        public int ZERO_INTEGER;
        public int NEG_ONE_INTEGER;
        public double NEG_ONE_DECIMAL;
        public string CHECKED;
        public string UNCHECKED;
        public bool TRUE;
        public bool FALSE;
        public string YES;
        public string NO;
        /// <summary>
        /// TRIGGERED and NOT_TRIGGERED are ints, not bools, and both default to 0. They cannot be
        /// told apart until at least one of them is assigned.
        /// </summary>
        public int TRIGGERED;
        public int NOT_TRIGGERED;
        public string NOT_APPLIES;
        public double HARD_CODED_RATE;
        public int TWO_INTEGER;
        /// <summary>
        /// PolicyGUID and IllustrationRequestPolicyGUID are separate strings, and nothing here
        /// keeps them equal. IllustrationRequestObject is typed object, so reading it as anything
        /// more specific needs a cast.
        /// </summary>
        public string PolicyGUID;
        public object IllustrationRequestObject;
        public string IllustrationRequestPolicyGUID;
        
        /// <summary>
        /// Values in this dictionary are typed object, so a list read back from it must be cast to
        /// its List type before use. The dictionary and the OUTPUT fields below are distinct
        /// fields, and each must be assigned separately.
        /// </summary>
        public Dictionary<string, object> StratIllustrationOutputArraysCollection;
        /// <summary>
        /// Age and year are lists of nullable ints. The other outputs are mostly lists of nullable
        /// doubles. Any entry may therefore be null as well as a number, so code that sums or
        /// compares entries has to handle null.
        /// </summary>
        public List<int?> OUTPUT_Age; 
        public List<int?> OUTPUT_Year; 
        /// <summary>
        /// A single double rather than a list. It reads 0.0 until assigned, so a solved amount of 0
        /// cannot be told apart from an unset one.
        /// </summary>
        public double OUTPUT_SolvedCollateralLoanAmount;
        public List<double?> OUTPUT_AI_IRROnNetLiquidationBalanceArray; 
        public List<double?> OUTPUT_AI_IRROnNetToBeneficiariesArray; 
        public List<double?> OUTPUT_AI_IRROnNetToShareholderArray; 
        public List<double?> OUTPUT_AI_TestArray; 
        /// <summary>
        /// The STRAT outputs come in value and IRR pairs, each its own list. Nothing in the type
        /// ties the lengths of a pair together.
        /// </summary>
        public List<double?> OUTPUT_STRAT_TotalStrategyValue; 
        public List<double?> OUTPUT_STRAT_NetStrategyValueAtLiquidation; 
        public List<double?> OUTPUT_STRAT_IRROnNetStrategyValueAtLiquidation; 
        public List<double?> OUTPUT_STRAT_NetToShareholder; 
        public List<double?> OUTPUT_STRAT_IRROnNetToShareholder; 
        public List<double?> OUTPUT_STRAT_NetStrategyValueAtDeath; 
        public List<double?> OUTPUT_STRAT_IRROnNetStrategyValueAtDeath; 
        public List<double?> OUTPUT_STRAT_NetStrategyValueAtDeathToBeneficiaries; 
        public List<double?> OUTPUT_STRAT_IRROnNetStrategyValueAtDeathToBeneficiaries; 
        public List<double?> OUTPUT_STRAT_NetToEstate; 
        public List<double?> OUTPUT_STRAT_IRROnNetToEstate; 
        public List<double?> OUTPUT_STRAT_StrategyAdvantageAtDeathArray; 
        public List<double?> OUTPUT_STRAT_StrategyAdvantageToEstateArray; 
        /// <summary>
        /// The INS_Insurance outputs are all List&lt;double?&gt; fields. None has a fixed length or
        /// a default list, so each must be created before entries are added.
        /// </summary>
        public List<double?> OUTPUT_INS_Insurance_IncomeFromInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_NetOnWithdrawalFromInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_TaxablePortionOfWithdrawalOrLoanArray; 
        public List<double?> OUTPUT_INS_Insurance_RDTOHRefundOnWithdrawalsFromInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_TotalTaxableDividendOnWithdrawalFromInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_ShareholderTaxPayableOnWithdrawalFromInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_NetToShareholderOnWithdrawalFromInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_CollateralValueOfCashValueFromInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_PolicyCashValueFromInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_AnnualLoanAmountFromInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_AnnualIncomeToShareholderOnInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_LoanInterestPayableArray; 
        public List<double?> OUTPUT_INS_Insurance_TaxSavingsFromInterestArray; 
        public List<double?> OUTPUT_INS_Insurance_TaxSavingsFromNCPIArray; 
        public List<double?> OUTPUT_INS_Insurance_TaxSavingsArray; 
        public List<double?> OUTPUT_INS_Insurance_AccumulatedLoanBalanceArray; 
        public List<double?> OUTPUT_INS_Insurance_PercentageOfLoanToPolicyCashValueArray; 
        public List<double?> OUTPUT_INS_Insurance_AdditionalCollateralNeededArray; 
        public List<double?> OUTPUT_INS_Insurance_TaxOnCSVFromInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_NetCashValueAtCancellationInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_RDTOHRefundOnInsuranceFromInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_TotalTaxableDividendToShareholderAtCancellationArray; 
        public List<double?> OUTPUT_INS_Insurance_ShareholderTaxPayableAtCancellationArray; 
        public List<double?> OUTPUT_INS_Insurance_NetToShareholderOnInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_NetProceedsAtDeathArray; 
        public List<double?> OUTPUT_INS_Insurance_DeathBenefitArray; 
        public List<double?> OUTPUT_INS_Insurance_TotalTaxableDividendAtDeathArray; 
        public List<double?> OUTPUT_INS_Insurance_TaxPayableAtDeathArray; 
        public List<double?> OUTPUT_INS_Insurance_NetEstateValueOnInsuranceArray; 
        public List<double?> OUTPUT_INS_Insurance_GuaranteeFeeArray; 
        public List<double?> OUTPUT_INS_Insurance_TaxPayableOnGuaranteeFeeArray; 
        public List<double?> OUTPUT_INS_Insurance_LoanSpreadArray; 
        public List<double?> OUTPUT_INS_Insurance_TaxPayableOnLoanSpreadArray; 
        public List<double?> OUTPUT_INS_Insurance_PremiumArray; 
        public List<double?> OUTPUT_INS_Insurance_TotalCDACreditArray; 
        public List<double?> OUTPUT_INS_Insurance_TotalRDTOHRefundAtDeathArray; 
        /// <summary>
        /// The InvestmentBalance outputs follow the same pattern. Each is a separate
        /// nullable-double list that is null on a fresh instance.
        /// </summary>
        public List<double?> OUTPUT_InvestmentBalance_StartingInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_GrossUpWithdrawalsFromInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_CDACreditOnWithdrawalsFromInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_CDACreditOnIncomeWithdrawal; 
        public List<double?> OUTPUT_InvestmentBalance_CDACreditOnPremiumWithdrawal; 
        public List<double?> OUTPUT_InvestmentBalance_RDTOHRefundOnWithdrawalFromInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_TotalTaxableDividendOnIncomeWithdrawalFromInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_ShareholderTaxPayableOnIncomeWithdrawalFromInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_NetOnPremiumWithdrawalFromInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_NetOnIncomeWithdrawalFromInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_AnnualInvestmentIncome; 
        public List<double?> OUTPUT_InvestmentBalance_AnnualTaxesPaid; 
        public List<double?> OUTPUT_InvestmentBalance_EndingInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_InvestmentACB; 
        public List<double?> OUTPUT_InvestmentBalance_TaxOnLiquidation; 
        public List<double?> OUTPUT_InvestmentBalance_EndingInvestmentBalanceAtLiquidation; 
        public List<double?> OUTPUT_InvestmentBalance_EstateSettlementCosts; 
        public List<double?> OUTPUT_InvestmentBalance_NetToBeneficiariesOnInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_CDACreditOnInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_RDTOHRefundOnInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_TotalTaxableDividendOnInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_ShareholderTaxPayableOnInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_NetOnInvestmentBalance; 
        public List<double?> OUTPUT_InvestmentBalance_GrossUpIncomeWithdrawalArray; 
        public List<double?> OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray; 
        public List<double?> OUTPUT_InvestmentBalance_RDTOHRefundOnIncomeWithdrawalArray; 
        public List<double?> OUTPUT_InvestmentBalance_RDTOHRefundOnPremiumWithdrawalArray; 
        /// <summary>
        /// The tax rate lists are nullable doubles. The type keeps no range on them, so no check
        /// here keeps a rate between 0 and 1.
        /// </summary>
        public List<double?> OUTPUT_InvestmentBalance_MarginalTaxRateArray; 
        public List<double?> OUTPUT_InvestmentBalance_MarginalTaxRateOnDividendIncomeArray; 
        public List<double?> OUTPUT_InvestmentBalance_ShareHolderDividendTaxRateArray; 
        public List<double?> OUTPUT_InvestmentBalance_CorporateInvestmentTaxRateArray; 
        public List<double?> OUTPUT_InvestmentBalance_TestArray;
        
        public Dictionary<string, object> InvestmentBalanceResultsCollection;
        /// <summary>
        /// A separate List field from OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray. The
        /// two refer to the same list only if the same instance is assigned to both. Otherwise,
        /// adding to one leaves the other unchanged.
        /// </summary>
        public List<double?> OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray_Duplicate;
        
        public Dictionary<string, object> InsuranceResultsCollection;
        /// <summary>
        /// Distinct from OUTPUT_INS_Insurance_PremiumArray in the same way. It shares contents with
        /// that list only through a shared reference.
        /// </summary>
        public List<double?> OUTPUT_INS_Insurance_PremiumArray_Duplicate; 
        
        public Dictionary<string, object> AlternativeInvestmentResultsCollection;
        /// <summary>
        /// The AI outputs repeat the pattern of the investment balance group, with their own lists.
        /// </summary>
        public List<double?> OUTPUT_AI_StartingAIArray; 
        public List<double?> OUTPUT_AI_DepositArray; 
        public List<double?> OUTPUT_AI_GrossUpWithdrawalsFromAIArray; 
        public List<double?> OUTPUT_AI_CDACreditOnWithdrawalsFromAIArray; 
        public List<double?> OUTPUT_AI_RDTOHRefundOnWithdrawalsFromAIArray; 
        public List<double?> OUTPUT_AI_TotalTaxableDividendOnWithdrawalFromAIArray; 
        public List<double?> OUTPUT_AI_ShareholderTaxPayableOnWithdrawalFromAIArray; 
        public List<double?> OUTPUT_AI_NetToShareholderOnWithdrawalFromAIArray; 
        public List<double?> OUTPUT_AI_AnnualAIIncomeArray; 
        public List<double?> OUTPUT_AI_AnnualTaxesPaidArray; 
        public List<double?> OUTPUT_AI_EndingAIBalanceArray; 
        public List<double?> OUTPUT_AI_InvestmentACBArray; 
        public List<double?> OUTPUT_AI_TaxOnLiquidationArray; 
        public List<double?> OUTPUT_AI_EndingAIBalanceAtLiquidationArray;
        /// <summary>
        /// NA is a string, and NAIndex, ArrayLenght and EndingAIBalance are single numbers kept
        /// beside the per-year AI lists. Each number is 0 until assigned. ArrayLenght keeps its
        /// spelling as declared.
        /// </summary>
        public string NA;
        public int ArrayLenght;
        public int NAIndex;
        public double EndingAIBalance;
        /// <summary>
        /// The IRR TextArray fields are List&lt;string&gt;, so they hold text entries rather than
        /// numbers. They are lists distinct from the double? IRR arrays with matching names
        /// declared earlier.
        /// </summary>
        public List<string> OUTPUT_AI_IRROnNetLiquidationBalanceTextArray; 
        public List<double?> OUTPUT_AI_EstateSettlementCostsOnAIArray; 
        public List<double?> OUTPUT_AI_NetToBeneficiariesOnAIArray; 
        public List<string> OUTPUT_AI_IRROnNetToBeneficiariesTextArray; 
        public List<double?> OUTPUT_AI_CDACreditOnAIArray; 
        public List<double?> OUTPUT_AI_RDTOHRefundOnAIArray; 
        public List<double?> OUTPUT_AI_TotalTaxableDividendOnAIBalanceArray; 
        public List<double?> OUTPUT_AI_ShareholderTaxPayableOnAIBalanceArray; 
        public List<double?> OUTPUT_AI_NetOnAIBalanceArray; 
        public List<string> OUTPUT_AI_IRROnNetToShareholderTextArray; 
        
        public Dictionary<string, object> StrategyResultsCollection;
        /// <summary>
        /// InvestmentVsStrategyCheck is a bool, while OUTPUT_InvestmentVsStrategyCheck is a string
        /// with a similar name, and nothing here keeps the two in step. The year and age outputs
        /// read 0 until assigned, and 0 is also a possible real value.
        /// </summary>
        public int OUTPUT_InvestmentVsStrategyYear; 
        public int OUTPUT_InvestmentVsStrategyAge; 
        public bool InvestmentVsStrategyCheck; 
        public string OUTPUT_InvestmentVsStrategyCheck; 
        
        /// <summary>
        /// The message ID list and the transaction GUID list are separate, and nothing keeps them
        /// the same length. OUTPUT_ValidationMessageIDArray is a third list, distinct from both.
        /// </summary>
        public List<string> ValidationMessageIDArray; 
        public List<string> ValidationMessageTransactionGUIDArray; 
        public Dictionary<string, object> ValidationArraysCollection;
        /// <summary>
        /// These flags start false, so a fresh context reports no cap, no exceeded loan, no fund
        /// shortfall and no failed solve until one is set. ValidationCode starts null, and
        /// SolveForTargetTrigger is an int that starts at 0.
        /// </summary>
        public bool RequestedGrossUpWithdrawalsFromAIBalanceCapped;
        public string ValidationCode;
        public bool MaxCollateralLoanExceeded;
        public bool InsuficientInvestmentFunds;
        public int SolveForTargetTrigger;
        public bool FailedSolveFlag;
        public List<string> OUTPUT_ValidationMessageIDArray; 
        
        /// <summary>
        /// The request, basis and transaction lists are typed to classes from
        /// FendeVan.Engine.Library.Dcl, and IllusResultMapping to IllustrationResultMapping. All of
        /// them are null until assigned.
        /// </summary>
        public List<IllustrationRequestDcl> IllustrationRequest;
        public List<IllustrationBasisDcl> IllustrationBasis;
        public List<IllustrationTransactionDcl> IllustrationTransaction;
        public List<IllustrationResultMapping> IllusResultMapping;
        /// <summary>
        /// An int that starts at 0, which is the first valid index only of a non-empty list.
        /// Reading index 0 of an empty List throws ArgumentOutOfRangeException.
        /// IllustrationRequestsLoop is a list separate from IllustrationRequest, even though both
        /// hold IllustrationRequestDcl items.
        /// </summary>
        public int IllustrationRequestsLoop_Indexer;
        public List<IllustrationRequestDcl> IllustrationRequestsLoop;
        /// <summary>
        /// Another int that starts at 0, with no tie to NAIndex or NA declared above, even though
        /// the names are similar.
        /// </summary>
        public int NALoop_Indexer;
    }
}
