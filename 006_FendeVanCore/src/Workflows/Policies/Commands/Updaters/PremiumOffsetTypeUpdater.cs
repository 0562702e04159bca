/*
 * Keeps the policy's premium offset transaction in line with the chosen offset type. The field
 * text is parsed into a TransactionSubType, and the first PremiumOffset transaction on the policy
 * decides the path. If there is none, a new one is created through
 * ICreateTransactionCommandHelper, starting at the product's default offset year. If one exists,
 * its sub-type is changed, or the transaction is deleted through IDeleteTransactionsHelper when
 * the new type is PremiumOffsetNone. All database work goes through the dbContext passed in by the
 * caller.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Core.Workflows.Transactions.Commands.Helpers;
using FendeVan.Core.Workflows.Transactions.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Transactions.Commands.Information;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind("PremiumOffsetType")]
    public class PremiumOffsetTypeUpdater : IPolicyFieldUpdater
    {
        private readonly ICreateTransactionCommandHelper _createTransactionCommandHelper;
        private readonly IDeleteTransactionsHelper _deleteTransactionsHelper;
        private readonly ICurrentInformationService _currentInformationService;

        public PremiumOffsetTypeUpdater(ICreateTransactionCommandHelper createTransactionCommandHelper, IDeleteTransactionsHelper deleteTransactionsHelper,
            ICurrentInformationService currentInformationService)
        {
            _deleteTransactionsHelper = deleteTransactionsHelper;
            _createTransactionCommandHelper = createTransactionCommandHelper;
            _currentInformationService = currentInformationService;
        }

        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            // Enum.Parse is case-sensitive and accepts either a member name or its numeric text.
            // Text that matches neither throws ArgumentException, which ends the update before
            // anything changes.
            var fieldValue = (TransactionSubType)Enum.Parse(typeof(TransactionSubType), command.FieldValue);
            // Only the first PremiumOffset transaction is considered; any further ones are left
            // alone.
            var premiumOffsetTransaction = policyToUpdate.Transactions.FirstOrDefault(txn => txn.TransactionType == TransactionType.PremiumOffset);
            
            if (premiumOffsetTransaction == null)
            {
                // Creation runs for whatever type was parsed, PremiumOffsetNone included, because
                // this path makes no check on the type.
                await CreatePremiumOffsetTransaction(fieldValue, command.PolicyId, dbContext);
            }
            else
            {
                if (fieldValue != TransactionSubType.PremiumOffsetNone)
                {
                    premiumOffsetTransaction.SubType = fieldValue;
                }
                else
                {
                    await DeletePremiumOffsetTransaction(premiumOffsetTransaction.CaseTransactionId, dbContext);
                }
            }

            return policyUpdaterInformation;
        }

        /// <summary>
        /// Wraps the single transaction id in a list, because the delete helper takes a batch of
        /// ids.
        /// </summary>
        private async Task DeletePremiumOffsetTransaction(int premiumOffsetTransactionId, IFendeVanDbContext dbContext)
        {
            var transactionIds = new List<int> { premiumOffsetTransactionId };

            await _deleteTransactionsHelper.DeleteTransactionsAsync(transactionIds, dbContext);
        }

        /// <summary>
        /// Builds a policy-level PremiumOffset transaction whose StartYear is the product's default
        /// offset year, and passes it to the create helper. The year can later be changed through
        /// PremiumOffsetYearUpdater.
        /// </summary>
        private async Task CreatePremiumOffsetTransaction(TransactionSubType premiumOffsetType, int policyId, IFendeVanDbContext dbContext)
        {
            var config = _currentInformationService.GetPolicyProductConfiguration();

            var tOffsetInformation = new TransactionInformation
            {
                TransactionType = TransactionType.PremiumOffset,
                SubType = premiumOffsetType,
                StartYear = config.DefaultValuesConfiguration.PremiumOffsetConfiguration.PremiumOffsetYear,
                TransactionParent = TransactionParent.Policy,
                PolicyId = policyId
            };

            var createTransactionCommand = new CreateTransactionInformation
            {
                TransactionInformation = tOffsetInformation
            };

            await _createTransactionCommandHelper.CreateTransactionAsync(createTransactionCommand, dbContext);
        }
    }
}
