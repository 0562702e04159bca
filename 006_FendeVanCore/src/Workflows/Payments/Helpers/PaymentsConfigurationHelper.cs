/*
 * Builds payment configuration data for a policy. The maximum row count for a payment comes from
 * the current policy product's illustration transaction list, obtained through the injected
 * ICurrentInformationService. Payment-type choices are built as an ordered list: each entry gets a
 * readable key made of enum names and a value made of the enum integers, both joined with
 * underscores. Some entries are only enabled when there is at most one deposit. The duration-solve
 * options are a fixed pair of tertiary types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Payments.Common;
using FendeVan.Core.Workflows.Payments.Information;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Payments.Helpers
{
    [Bind]
    public class PaymentsConfigurationHelper : IPaymentsConfigurationHelper
    {
        private readonly ICurrentInformationService _currentInformationService;

        public PaymentsConfigurationHelper(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        public int GetMaximumPayments(PaymentInformation payment)
        {
            // With no payment there is nothing to look up, so the caller gets int.MaxValue instead
            // of a row limit.
            if (payment == null)
            {
                return int.MaxValue;
            }

            // First throws InvalidOperationException when no illustration transaction matches the
            // payment's type and subtype, so every payment passed here must have a configured
            // entry.
            var illustrationTxn = _currentInformationService.GetPolicyProduct().GetLifeProductConfiguration().IllustrationTxnList
                .FilterByType(transactionType: payment.TransactionType, payment.SubType).First<IllustrationTxn>();

            return illustrationTxn.IllusTxnMaxRows;
        }

        public List<PaymentTypeInformation> GetAvailablePaymentTypes(System.Collections.Generic.List<Transaction> deposits)
        {
            // A null deposits list throws here. When several deposits have the DurationSolve
            // subtype, only the first one found sets the tertiary type.
            var durSolveTransaction = deposits.FirstOrDefault(ct => ct.SubType == TransactionSubType.DurationSolve);
            // Without a duration-solve deposit, the entry falls back to
            // DurationSolveSpecifiedAmount, the first of the options returned by
            // GetAvailablePaymentOptions.
            var durSolveTertiaryType = durSolveTransaction != null ? durSolveTransaction.TertiaryType : TransactionTertiaryType.DurationSolveSpecifiedAmount;
            var transactionTypes = new System.Collections.Generic.List<PaymentTypeInformation>();

            AddPaymentType(transactionTypes, true, TransactionType.PremiumAmount, TransactionSubType.PremiumAmountSpecified);
            AddPaymentType(transactionTypes, true, TransactionType.PremiumAmount, TransactionSubType.MinimumPremium );
            AddPaymentType(transactionTypes, true, TransactionType.PremiumAmount, TransactionSubType.YearlyMaximum );
            AddPaymentType(transactionTypes, true, TransactionType.PremiumAmount, TransactionSubType.LevelMinimum );
            AddPaymentType(transactionTypes, true, TransactionType.PremiumAmount, TransactionSubType.LevelMaximum);

            // An empty list or one deposit enables the three tertiary-qualified entries below.
            // With two or more deposits they are still listed but have IsEnabled set to false.
            var isSingle = deposits.Count <= 1;
            // This entry shares its type and subtype with the first entry, but the tertiary type
            // gives it a different key: PremiumAmount_PremiumAmountSpecified_TargetCashValue.
            AddPaymentType(transactionTypes, isSingle, TransactionType.PremiumAmount, TransactionSubType.PremiumAmountSpecified, TransactionTertiaryType.TargetCashValue);
            AddPaymentType(transactionTypes, isSingle, TransactionType.PremiumAmount, TransactionSubType.PremiumAmountSpecified, TransactionTertiaryType.TargetCvEndow);
            AddPaymentType(transactionTypes, isSingle, TransactionType.PremiumAmount, TransactionSubType.DurationSolve, durSolveTertiaryType);

            return transactionTypes;
        }

        public System.Collections.Generic.List<TransactionTertiaryType> GetAvailablePaymentOptions()
        {
            return new System.Collections.Generic.List<TransactionTertiaryType>() { TransactionTertiaryType.DurationSolveSpecifiedAmount , TransactionTertiaryType.DurationSolveYearlyMaximum };
        }

        /// <summary>
        /// Appends in call order and does not check for duplicate keys, so callers see the entries
        /// in the order they were added.
        /// </summary>
        private void AddPaymentType(List<PaymentTypeInformation> dictionary,bool isAvailable ,TransactionType type, TransactionSubType? subType = null, TransactionTertiaryType? tertiaryType = null)
        {
            var key = GenerateKey(type, subType, tertiaryType);
            var value = GenerateValue(type, subType, tertiaryType);
            dictionary.Add(new PaymentTypeInformation() { Key = key, Value = value, IsEnabled = isAvailable });
        }

        /// <summary>
        /// Uses the enums' integer values, for example PremiumAmount with MinimumPremium gives
        /// "&lt;int of PremiumAmount&gt;_&lt;int of MinimumPremium&gt;". A null subtype or tertiary
        /// type leaves out that segment.
        /// </summary>
        private string GenerateValue(TransactionType type, TransactionSubType? subType = null, TransactionTertiaryType? tertiaryType = null)
        {
            var theValue = ((int)type).ToString();
            if (subType != null)
            {
                theValue += $"_{(int)subType}";
            }
            if (tertiaryType != null)
            {
                theValue += $"_{(int)tertiaryType}";
            }
            return theValue;
        }

        /// <summary>
        /// Uses the enum names, so PremiumAmount with LevelMaximum and no tertiary type gives
        /// "PremiumAmount_LevelMaximum".
        /// </summary>
        private string GenerateKey(TransactionType type, TransactionSubType? subType = null, TransactionTertiaryType? tertiaryType = null)
        {
            var theKey = type.ToString();
            if (subType != null)
            {
                theKey += $"_{subType}";
            }
            if (tertiaryType != null)
            {
                theKey += $"_{tertiaryType}";
            }
            return theKey;
        }
    }
}
