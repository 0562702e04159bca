/*
 * Predicates over a payment's SubType and TertiaryType. Each requires an exact enum match; a null
 * SubType or TertiaryType never matches.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Payments.Common;

namespace FendeVan.Core.Workflows.Payments.Extensions
{
    public static class PaymentExtensions
    {
        public static bool IsTargetDeathBenefit(this PaymentInformation payment)
        {
            // Both conditions must hold, so the same SubType with a TargetCashValue tertiary type
            // falls to IsTargetCashValue instead.
            return payment.SubType == TransactionSubType.PremiumAmountSpecified && payment.TertiaryType == TransactionTertiaryType.TargetCvEndow;
        }

        public static bool IsTargetCashValue(this PaymentInformation payment)
        {
            return payment.SubType == TransactionSubType.PremiumAmountSpecified && payment.TertiaryType == TransactionTertiaryType.TargetCashValue;
        }

        public static bool IsDurationSolve(this PaymentInformation payment)
        {
            return payment.SubType == TransactionSubType.DurationSolve;
        }
    }
}
