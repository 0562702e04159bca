namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Payment Methods as per ACORD standard
    /// </summary>
    public enum PaymentMethod
    {
        /// <summary>
        /// Unknown because the Insurance Service Provider did not specify
        /// one of the choices that are available in the standard
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// No Billing
        /// </summary>
        NoBilling = 1,

        /// <summary>
        /// Regular Billing
        /// </summary>
        RegularBilling = 2,

        /// <summary>
        /// Irregular Billing
        /// </summary>
        IrregularBilling = 3,

        /// <summary>
        /// Further Premiums Paid In Advance
        /// </summary>
        PaidInAdvance = 4,

        /// <summary>
        /// List Bill
        /// </summary>
        ListBill = 5,

        /// <summary>
        /// Payroll Deduction
        /// </summary>
        PayrollDeduction = 6,

        /// <summary>
        /// Electronic Funds Transfer
        /// </summary>
        ElectronicFundsTransfer = 7,

        /// <summary>
        /// Government Allotment
        /// </summary>
        GovernmentAllotment = 8,

        /// <summary>
        /// Credit Card Billing
        /// </summary>
        CreditCardBilling = 9,

        /// <summary>
        /// Collection Institution
        /// </summary>
        CollectionInstitution = 10,

        /// <summary>
        /// Suspended Billing
        /// </summary>
        SuspendedBilling = 11,

        /// <summary>
        /// Pay From a Premium Deposit Fund
        /// </summary>
        PayFromAPremiumDepositFund = 12,

        /// <summary>
        /// Combined Billing
        /// </summary>
        CombinedBilling = 14,

        /// <summary>
        /// Automatic Premium Loan
        /// </summary>
        AutomaticPremiumLoan = 15,

        /// <summary>
        /// Discounted Premium
        /// </summary>
        DiscountedPremium = 16,

        /// <summary>
        /// Dividends on Deposit
        /// </summary>
        DividendsOnDeposit = 17,

        /// <summary>
        /// Paid Based on Premium Offset
        /// </summary>
        PaidBasedOnPremiumOffset = 25,

        /// <summary>
        /// Pre-Authorized Check
        /// </summary>
        PreAuthorizedCheck = 26,

        /// <summary>
        /// This has no description, like the value after it.
        /// </summary>
        ReceivingCarrierToRequestReleaseOfFunds = 27,

        DistributorHasRequestedReleaseOfFunds = 28,

        /// <summary>
        /// Pre-Signed Post-Dated Cheques
        /// </summary>
        PreSignedPostDatedCheques = 29,

        /// <summary>
        /// Premium Waiver
        /// </summary>
        PremiumWaiver = 30,

        /// <summary>
        /// Deferred Premium Facility
        /// </summary>
        DeferredPremiumFacility = 31,

        /// <summary>
        /// Other because the Insurance Service Provider did not specify
        /// one of the choices that are available in the standard
        /// </summary>
        Other = int.MaxValue
    }
}
