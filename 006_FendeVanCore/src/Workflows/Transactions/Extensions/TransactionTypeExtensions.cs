/*
 * Classifies a transaction by matching its TransactionType, SubType and TertiaryType against fixed
 * combinations of constants, with one boolean predicate per kind. Most predicates narrow a base
 * check (IsPaymentDeposit for PremiumAmount, IsWithdrawal or IsLoan) with a subtype and sometimes
 * a tertiary type, so whenever a narrower predicate is true, its base is true too. The predicates
 * only read the three properties and share no state, so the order of calls never changes a result,
 * but some of them overlap, and a caller that branches on them must test the narrower one first.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Interfaces;

namespace FendeVan.Core.Workflows.Transactions.Extensions
{
    public static class TransactionTypeExtensions
    {
        /// <summary>
        /// This is the base check for the premium-deposit family: every predicate that calls it is
        /// false for any type other than PremiumAmount, including SolveForDeposit.
        /// </summary>
        public static bool IsPaymentDeposit(this ITransactionType transaction)
        {
            return transaction.TransactionType == TransactionType.PremiumAmount;
        }

        /// <summary>
        /// A PremiumAmount transaction with subtype PremiumAmountSpecified matches exactly one of
        /// three predicates: this one, IsPaymentTargetCashValueDeposit or
        /// IsPaymentTargetDeathBenefitDeposit. This one takes every tertiary type other than
        /// TargetCvEndow and TargetCashValue.
        /// </summary>
        public static bool IsPaymentSpecified(this ITransactionType transaction)
        {
            return transaction.IsPaymentDeposit() &&
                   transaction.SubType == TransactionSubType.PremiumAmountSpecified &&
                   transaction.TertiaryType != TransactionTertiaryType.TargetCvEndow &&
                   transaction.TertiaryType != TransactionTertiaryType.TargetCashValue;
        }

        public static bool IsPaymentLevelMinimum(this ITransactionType transaction)
        {
            return transaction.IsPaymentDeposit() && transaction.SubType == TransactionSubType.LevelMinimum;
        }

        public static bool IsPaymentLevelMaximum(this ITransactionType transaction)
        {
            return transaction.IsPaymentDeposit() && transaction.SubType == TransactionSubType.LevelMaximum;
        }

        public static bool IsPaymentYearlyMinimum(this ITransactionType transaction)
        {
            return transaction.IsPaymentDeposit() && transaction.SubType == TransactionSubType.MinimumPremium;
        }

        public static bool IsPaymentYearlyMaximum(this ITransactionType transaction)
        {
            return transaction.IsPaymentDeposit() && transaction.SubType == TransactionSubType.YearlyMaximum;
        }

        /// <summary>
        /// These two target predicates test SolveForDeposit rather than PremiumAmount, so
        /// IsPaymentDeposit is false for them and they never overlap the deposit predicates.
        /// </summary>
        public static bool IsPaymentTargetCashValueTarget(this ITransactionType transaction)
        {
            return transaction.TransactionType == TransactionType.SolveForDeposit
                && transaction.SubType == TransactionSubType.SolveForCashValue;
        }

        public static bool IsPaymentTargetDeathBenefitTarget(this ITransactionType transaction)
        {
            return transaction.TransactionType == TransactionType.SolveForDeposit
                && transaction.SubType == TransactionSubType.FaceAmountSpecified;
        }

        public static bool IsPaymentTargetCashValueDeposit(this ITransactionType transaction)
        {
            return transaction.IsPaymentDeposit()
                && transaction.SubType == TransactionSubType.PremiumAmountSpecified
                && transaction.TertiaryType == TransactionTertiaryType.TargetCashValue;
        }

        public static bool IsPaymentTargetDeathBenefitDeposit(this ITransactionType transaction)
        {
            return transaction.IsPaymentDeposit()
                && transaction.SubType == TransactionSubType.PremiumAmountSpecified
                && transaction.TertiaryType == TransactionTertiaryType.TargetCvEndow;
        }

        public static bool IsPaymentDurationSolve(this ITransactionType transaction)
        {
            return transaction.IsPaymentDeposit()
                && transaction.SubType == TransactionSubType.DurationSolve;
        }

        /// <summary>
        /// Every match here also matches IsPaymentDurationSolve, which ignores the tertiary type;
        /// when branching, test this one first or the specified-amount case falls into the general
        /// one.
        /// </summary>
        public static bool IsPaymentDurationSolveSpecifiedAmount(this ITransactionType transaction)
        {
            return transaction.IsPaymentDeposit()
                && transaction.SubType == TransactionSubType.DurationSolve
                && transaction.TertiaryType == TransactionTertiaryType.DurationSolveSpecifiedAmount;
        }

        /// <summary>
        /// LumpSumPayment is a separate type, so an additional payment never satisfies
        /// IsPaymentDeposit or any predicate built on it.
        /// </summary>
        public static bool IsAdditionalPayment(this ITransactionType transaction)
        {
            return transaction.TransactionType == TransactionType.LumpSumPayment;
        }

        public static bool IsWithdrawal(this ITransactionType transaction)
        {
            return transaction.TransactionType == TransactionType.Withdrawal;
        }

        public static bool IsWithdrawalSpecified(this ITransactionType transaction)
        {
            return transaction.IsWithdrawal() && transaction.SubType == TransactionSubType.RecurringWithdrawal;
        }

        public static bool IsWithdrawalLevelMaximum(this ITransactionType transaction)
        {
            return transaction.IsWithdrawal() && transaction.SubType == TransactionSubType.MaximumWithdrawal;
        }

        public static bool IsLoan(this ITransactionType transaction)
        {
            return transaction.TransactionType == TransactionType.Loan;
        }

        public static bool IsLoanSpecified(this ITransactionType transaction)
        {
            return transaction.IsLoan() && transaction.SubType == TransactionSubType.RecurringLoan;
        }

        public static bool IsLoanLevelMaximum(this ITransactionType transaction)
        {
            return transaction.IsLoan() && transaction.SubType == TransactionSubType.MaximumLoan;
        }

        /// <summary>
        /// This tests the Loan type directly instead of through IsLoan, with the same result; a
        /// LoanInterestRate transaction also passes IsLoan but neither IsLoanSpecified nor
        /// IsLoanLevelMaximum.
        /// </summary>
        public static bool IsLoanRate(this ITransactionType transaction)
        {
            return transaction.TransactionType == TransactionType.Loan
                && transaction.SubType == TransactionSubType.LoanInterestRate;
        }

        public static bool IsIllustrationOverride(this ITransactionType transaction)
        {
            return transaction.TransactionType == TransactionType.IllustrationOverride;
        }
    }
}
