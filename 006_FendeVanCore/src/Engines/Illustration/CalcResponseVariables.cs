/*
 * Holds the string names of calculation results, display values and UI flags as const fields, each
 * mapping a C# name to its exact text. Many values follow the member name, but a number drop a
 * prefix, change capitals or add an underscore. Because the fields are const, every referencing
 * assembly copies the value in at compile time, so changing a value means rebuilding those
 * assemblies.
 */
namespace FendeVan.Core.Engines.Illustration
{
    public static class CalcResponseVariables
    {
        /// <summary>
        /// Up to TotalCommissionArray, each value is the same as its member name, with one
        /// exception below.
        /// </summary>
        public const string PolicyYearArray = "PolicyYearArray";
        public const string AgeOfInsuredArray = "AgeOfInsuredArray";
        public const string TotalPolicyDeathBenefitArray = "TotalPolicyDeathBenefitArray";
        public const string TotalModalInsurancePremiumArray = "TotalModalInsurancePremiumArray";
        public const string TotalModalBenefitPremiumArray = "TotalModalBenefitPremiumArray";
        public const string ModalPolicyFeeArray = "ModalPolicyFeeArray";
        public const string TotalModalPolicyPremiumArray = "TotalModalPolicyPremiumArray";
        public const string FullYearInsuranceCostArray = "FullYearInsuranceCostArray";
        public const string FullYearBenefitCostArray = "FullYearBenefitCostArray";
        public const string FullYearPolicyFeeArray = "FullYearPolicyFeeArray";
        public const string FullYearPolicyCostArray = "FullYearPolicyCostArray";
        /// <summary>
        /// The value writes NCPI in capitals where the member name has Ncpi. The value text is the
        /// key, so renaming the member keeps the key but editing the value changes it.
        /// </summary>
        public const string TotalCumulativeNcpiAmountArray = "TotalCumulativeNCPIAmountArray";
        public const string AdjustedCostBasisArray = "AdjustedCostBasisArray";
        public const string CapitalDividendAccountCreditArray = "CapitalDividendAccountCreditArray";
        public const string PolicyFeeCommissionArray = "PolicyFeeCommissionArray";
        public const string BaseUnratedCommissionArray = "BaseUnratedCommissionArray";
        public const string BaseRatedExtraCommissionArray = "BaseRatedExtraCommissionArray";
        public const string BaseFlatExtraCommissionArray = "BaseFlatExtraCommissionArray";
        public const string TotalBaseUnratedCommissionArray = "TotalBaseUnratedCommissionArray";
        public const string TotalBaseRatedCommissionArray = "TotalBaseRatedCommissionArray";
        public const string TotalBaseFlatExtraCommissionArray = "TotalBaseFlatExtraCommissionArray";
        public const string TotalBenefitCommissionArray = "TotalBenefitCommissionArray";
        public const string TotalCommissionArray = "TotalCommissionArray";
        public const string OwnerWaiverModalPremiumArray = "OwnerWaiverModalPremiumArray"; //RespArrayOwnerWaiverPremiumVar
        /// <summary>
        /// The value is PPB_ModalPremiumArray: capitals and an underscore that the member name
        /// lacks.
        /// </summary>
        public const string PpbModalPremiumArray = "PPB_ModalPremiumArray"; //RespArrayPpbPremiumVar
        public const string TotalIrrOnDeathArray = "TotalIRRonDeathArray"; //RespArrayTotalIrrOnDeathVar
        /// <summary>
        /// The ClientSpecific members map to values that hold only the benefit code and an
        /// underscore. For example, ClientSpecificAdbModalPremiumArray is ADB_ModalPremiumArray, so
        /// the ClientSpecific part is not in the key.
        /// </summary>
        public const string ClientSpecificAdbModalPremiumArray = "ADB_ModalPremiumArray"; //RespArrayAdbPremiumVar
        public const string ClientSpecificTdbModalPremiumArray = "TDB_ModalPremiumArray"; //RespArrayTdbPremiumVar
        public const string ClientSpecificGibModalPremiumArray = "GIB_ModalPremiumArray"; //RespArrayGibPremiumVar
        public const string ClientSpecificBvpModalPremiumArray = "BVP_ModalPremiumArray"; //RespArrayBvpPremiumVar
        public const string ClientSpecificCtbModalPremiumArray = "CTB_ModalPremiumArray"; //RespArrayCtbPremiumVar
        /// <summary>
        /// The CoverageSpecific members carry no prefix in their values: DeathBenefitArray,
        /// ModalPremiumArray and ModalPremiumWithoutRPBArray.
        /// </summary>
        public const string CoverageSpecificDeathBenefitArray = "DeathBenefitArray";
        public const string CoverageSpecificModalPremiumArray = "ModalPremiumArray"; //RespArrayTbPremiumVar
        public const string CoverageSpecificModalPremiumWithoutRpbArray = "ModalPremiumWithoutRPBArray"; //RespArrayTbPremiumWithoutRpbVar
        public const string AllClientsADBAmountByClient = "AllClientsADBAmountByClient"; //RespPrefixAdbAmountVar
        public const string AllClientsGIBAmountByClient = "AllClientsGIBAmountByClient"; //RespPrefixGibAmountVar
        /// <summary>
        /// The value differs from the member name in number and capitals: AllCoveragesCovIds is
        /// AllCoveragesCovID, and the SeqNum entries likewise use ID.
        /// </summary>
        public const string AllCoveragesCovIds = "AllCoveragesCovID"; //RespPrefixCovIdVar
        public const string AllCoveragesPartyIds = "AllCoveragesPartyID"; //RespPrefixPartyIdVar
        public const string AllBenefitsPartyIdSeqNum = "AllBenefitsPartyIDSeqNum"; //RespPrefixBenefitPartyIdSeqNumVar
        public const string AllCoveragesCovIdSeqNum = "AllCoveragesCovIDSeqNum"; //RespPrefixCovIdSeqNumVar
        public const string AllCoveragesPartyIdSeqNum = "AllCoveragesPartyIDSeqNum"; //RespPrefixPartyIdSeqNumVar
        /// <summary>
        /// The Display values carry a Display_ prefix, and DisplayAnnualPremium adds Policy:
        /// Display_PolicyAnnualPremium.
        /// </summary>
        public const string DisplayAnnualPremium = "Display_PolicyAnnualPremium";
        public const string DisplayMonthlyPremium = "Display_PolicyMonthlyPremium"; //DisplayTotalInsurancePremiumOrBpoArray
        /// <summary>
        /// Display_IllusYears is a separate key from IllusYears, the value of IllustrationExpiry
        /// below, so the two do not name the same entry.
        /// </summary>
        public const string DisplayIllusYears = "Display_IllusYears"; //DisplayIllusYearsVar
        /// <summary>
        /// IllustrationExpiry - IllusYears
        /// </summary>
        public const string IllustrationExpiry = "IllusYears"; //IllusYearsVar
        /// <summary>
        /// Each QuickCompare value is the same as its member name.
        /// </summary>
        public const string QuickCompareProductNameArray = "QuickCompareProductNameArray"; //RespArrayQckCmpProductName
        public const string QuickCompareTotalModalPremiumArray = "QuickCompareTotalModalPremiumArray"; //RespArrayQckCmpModalPremium
        public const string QuickCompareTotalAnnualPremiumArray = "QuickCompareTotalAnnualPremiumArray"; //RespArrayQckCmpAnnualPremium

        public const string OwnerWaiverPremiumExceeded = "Flag_OwnerWaiverPremiumExceeded"; //For the UI to display an SI Message
        /// <summary>
        /// The value is FlagTDBExceeded, with no underscore after Flag and no Waiver or Premium
        /// words, so it does not share the Flag_ form of its neighbours.
        /// </summary>
        public const string TDBWaiverPremiumExceeded = "FlagTDBExceeded"; //For the UI to display an SI Message
        public const string SolvedFaceOutsideLimits = "Flag_SolvedFaceOutsideLimits"; //For the UI to display an SI Message
        public const string RiskClassModified = "Flag_RiskClassModified"; //For the UI to display an SI Message
        /// <summary>
        /// Unlike the entries around it, this value has no Flag_ prefix.
        /// </summary>
        public const string AllClientsUWClassFromUI = "AllClientsUWClassFromUI";
        /// <summary>
        /// These two values take the Flag_ prefix, as most flags here do.
        /// </summary>
        public const string ADBLimitsExceeded = "Flag_ADBLimitsExceeded";
        public const string GIBLimitsExceeded = "Flag_GIBLimitsExceeded";


        /// <summary>
        /// Each cash value, withdrawal, deposit and loan value is the same as its member name.
        /// </summary>
        public const string CashValueArray = "CashValueArray"; //RespArrayCashValueVar
        public const string WithdrawalAmountArray = "WithdrawalAmountArray"; //RespArrayWithdrawalAmountVar
        public const string DepositAmountArray = "DepositAmountArray"; //RespArrayDepositAmountVar
        public const string LoanAmountArray = "LoanAmountArray"; //RespArrayLoanAmountVar
        public const string LoanInterestArray = "LoanInterestArray"; //RespArrayLoanInterestVar
        public const string LoanBalanceArray = "LoanBalanceArray"; //RespArrayLoanBalanceVar
    }
}
