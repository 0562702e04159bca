/*
 * Holds string constants that name calc response variables, grouped into per-year arrays, client-
 * and coverage-specific premium arrays, cross-client and cross-coverage lists, display values,
 * quick-compare arrays, flags and accumulation arrays. Because they are const, their values are
 * copied into each compiled caller, so changing a value means rebuilding the callers. Code that
 * compares these names sees only the string value, which often differs from the identifier in
 * case, prefix or wording.
 */
namespace FendeVan.Core.Engines.Illustration.Responses.CalcResponseVariables
{
    public static class TermGroupCalcResponseVariables
    {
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
        /// The value uses upper-case NCPI while the identifier spells Ncpi; the next constant keeps
        /// NCPI in both.
        /// </summary>
        public const string TotalCumulativeNcpiAmountArray = "TotalCumulativeNCPIAmountArray";
        public const string TotalYearlyNCPIAmountArray = "TotalYearlyNCPIAmountArray";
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
        public const string OwnerWaiverModalPremiumArray = "OwnerWaiverModalPremiumArray";
        /// <summary>
        /// The values here mix styles: PPB_ModalPremiumArray uses an underscore prefix, and
        /// TotalIRRonDeathArray has a lower-case on.
        /// </summary>
        public const string PpbModalPremiumArray = "PPB_ModalPremiumArray";
        public const string TotalIrrOnDeathArray = "TotalIRRonDeathArray";

        /// <summary>
        /// These five identifiers carry a ClientSpecific prefix that the values lack, so each value
        /// is just a short upper-case prefix, an underscore and ModalPremiumArray.
        /// </summary>
        public const string ClientSpecificAdbModalPremiumArray = "ADB_ModalPremiumArray";
        public const string ClientSpecificTdbModalPremiumArray = "TDB_ModalPremiumArray";
        public const string ClientSpecificGibModalPremiumArray = "GIB_ModalPremiumArray";
        public const string ClientSpecificBvpModalPremiumArray = "BVP_ModalPremiumArray";
        public const string ClientSpecificCtbModalPremiumArray = "CTB_ModalPremiumArray";

        /// <summary>
        /// The values drop the CoverageSpecific prefix; DeathBenefitArray and ModalPremiumArray are
        /// the bare strings.
        /// </summary>
        public const string CoverageSpecificDeathBenefitArray = "DeathBenefitArray";
        public const string CoverageSpecificModalPremiumArray = "ModalPremiumArray";
        public const string CoverageSpecificModalPremiumWithRpbArray = "ModalPremiumWithRPBArray";
        public const string CoverageSpecificModalPremiumWithoutRpbArray = "ModalPremiumWithoutRPBArray";

        public const string AllClientsADBAmountByClient = "AllClientsADBAmountByClient";
        public const string AllClientsGIBAmountByClient = "AllClientsGIBAmountByClient";
        public const string AllClientsTotalCoverageByClient = "AllClientsTotalCoverageByClient";

        /// <summary>
        /// The identifiers end in plural Ids, but the values end in singular ID, for example
        /// AllCoveragesCovID.
        /// </summary>
        public const string AllCoveragesCovIds = "AllCoveragesCovID";
        public const string AllCoveragesPartyIds = "AllCoveragesPartyID";

        public const string AllBenefitsPartyIdSeqNum = "AllBenefitsPartyIDSeqNum";

        public const string AllCoveragesCovIdSeqNum = "AllCoveragesCovIDSeqNum";
        public const string AllCoveragesPartyIdSeqNum = "AllCoveragesPartyIDSeqNum";

        /// <summary>
        /// The two premium values add Policy after Display_, and IllustrationExpiry maps to
        /// IllusYears, the same tail as DisplayIllusYears without the Display_ prefix.
        /// </summary>
        public const string DisplayAnnualPremium = "Display_PolicyAnnualPremium";
        public const string DisplayMonthlyPremium = "Display_PolicyMonthlyPremium";
        public const string DisplayIllusYears = "Display_IllusYears";
        public const string IllustrationExpiry = "IllusYears";

        public const string QuickCompareProductNameArray = "QuickCompareProductNameArray";
        public const string QuickCompareTotalModalPremiumArray = "QuickCompareTotalModalPremiumArray";
        public const string QuickCompareTotalAnnualPremiumArray = "QuickCompareTotalAnnualPremiumArray";


        /// <summary>
        /// Most flag values start with Flag_, but TDBWaiverPremiumExceeded holds FlagTDBExceeded
        /// with no underscore, and TDBLimitsExceeded holds Flag_TDBWaiverPremiumExceeded; when
        /// matching these two, go by the value, not the identifier.
        /// </summary>
        public const string OwnerWaiverPremiumExceeded = "Flag_OwnerWaiverPremiumExceeded";
        public const string TDBWaiverPremiumExceeded = "FlagTDBExceeded";
        public const string SolvedFaceOutsideLimits = "Flag_SolvedFaceOutsideLimits";
        public const string RiskClassModified = "Flag_RiskClassModified";
        /// <summary>
        /// AllClientsUWClassFromUI and AllFlagsTDBWaiverPremiumExceeded have no Flag_ prefix,
        /// although they are listed with the flags.
        /// </summary>
        public const string AllClientsUWClassFromUI = "AllClientsUWClassFromUI";
        public const string ADBLimitsExceeded = "Flag_ADBLimitsExceeded";
        public const string GIBLimitsExceeded = "Flag_GIBLimitsExceeded";
        public const string TDBLimitsExceeded = "Flag_TDBWaiverPremiumExceeded";
        public const string AllFlagsTDBWaiverPremiumExceeded = "AllFlags_TDBWaiverPremiumExceeded";

        // UL Accumulations
        public const string CashValueArray = "CashValueArray";
        /// <summary>
        /// From here to LoanBalanceArray, each value equals its identifier.
        /// </summary>
        public const string WithdrawalAmountArray = "WithdrawalAmountArray";
        public const string DepositAmountArray = "DepositAmountArray";
        public const string LoanAmountArray = "LoanAmountArray";
        public const string LoanInterestArray = "LoanInterestArray";
        public const string LoanBalanceArray = "LoanBalanceArray";
        /// <summary>
        /// Only this value carries an OUTPUT_ prefix, so YearlyCalendarAgeArray and its string
        /// differ.
        /// </summary>
        public const string YearlyCalendarAgeArray = "OUTPUT_YearlyCalendarAgeArray";
    }
}
