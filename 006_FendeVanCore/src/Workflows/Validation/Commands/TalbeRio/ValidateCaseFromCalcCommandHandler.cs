/*
 * Turns the flags that a calculation run reported for a policy into validation messages.
 * HandleAsync loads the policy with its portfolio, stops with one error message if the policy is
 * missing or the calc failed, and otherwise asks a product-specific data provider for the flags.
 * Each flag pairs a transaction identifier with validation message IDs; each ID is mapped through
 * GetValidationMessagesFromValidationMessageId to a translation key, a severity and the case
 * transaction it concerns. The response is valid only when no resulting message has Error
 * severity.
 */
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Validation.Common;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using System;
using System.Collections.Generic;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Validation.Commands.TalbeRio
{
    [Bind("TalbeRio")]
    public class ValidateCaseFromCalcCommandHandler : IAsyncRequestHandler<ValidatePolicyFromCalcCommand, ValidatePolicyFromCalcCommandResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly ICurrentInformationService currentInformationService;
        private readonly IDataProviderFactory dataProviderFactory;
        private readonly ILog log = LogManager.GetCurrentClassLogger();

        public ValidateCaseFromCalcCommandHandler(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService, IDataProviderFactory dataProviderFactory)
        {
            this.dbContextFactory = dbContextFactory;
            this.currentInformationService = currentInformationService;
            this.dataProviderFactory = dataProviderFactory;
        }

        [Logging]
        public virtual async Task<ValidatePolicyFromCalcCommandResponse> HandleAsync(ValidatePolicyFromCalcCommand command)
        {
            // The same Common-schema context is requested again in
            // GetValidationMessagesFromValidationMessageId for the transaction lookups.
            var dbContext = dbContextFactory.Get(SchemaName.Common);
            // PolicyId is echoed into the response before any check, so even the early error
            // return identifies the policy.
            var commandResponse = new ValidatePolicyFromCalcCommandResponse() { PolicyId = command.PolicyId };

            // Include loads the portfolio in the same query, since GetDataProvider receives it.
            var policyEntity = await dbContext.Policies.Where(p => p.PolicyId == command.PolicyId).Include(p => p.Portfolio).FirstOrDefaultAsync();
            // On this early return ValidationMessages stays empty and IsValid and
            // CalcResultsAreUpToDate keep their defaults; only Messages holds the error.
            if (policyEntity == null || command.CalcFailed)
            {
                commandResponse.Messages.Add(new Message("ValidateCaseFromCalc", MessageSeverity.Error, "Error Validating Case From Calc"));
                return commandResponse;
            }
            // The provider is picked from the current information service's policy product, not
            // from the arguments passed here.
            var dataProvider = GetDataProvider(policyEntity.Portfolio, policyEntity);

            //get calc validations
            var calcFlags = await dataProvider.GetCalcFlags(policyEntity.PolicyId);
            // IDs already turned into messages; they make each ID appear once across all flags.
            var validationMessageIdAdded = new List<string>();
            
            // Each flag's Key is the transaction identifier and its Value the list of message IDs
            // for that transaction.
            foreach (var calcFlag in calcFlags)
            {
                //Foreach calcflag.Values, remove already added validation messages
                foreach (var validationMessageId in calcFlag.Value.Where(validationMessageId => !validationMessageIdAdded.Contains(validationMessageId)))
                {
                    commandResponse.ValidationMessages.Add(GetValidationMessagesFromValidationMessageId(validationMessageId, calcFlag.Key, policyEntity.PolicyId));
                    validationMessageIdAdded.Add(validationMessageId);
                }                
            }

            // Copied straight from the loaded policy entity, independent of the flags.
            commandResponse.CalcResultsAreUpToDate = policyEntity.CalcResultsAreUpToDate;
            // Only N-prefixed IDs get a non-Error type, so any W-prefixed ID makes the case
            // invalid; with no flags All returns true.
            commandResponse.IsValid = commandResponse.ValidationMessages.All(v => v.Type != ValidationMessageType.Error);

            return commandResponse;
        }

        /// <summary>
        /// Both parameters are currently unused; the product comes from currentInformationService
        /// alone.
        /// </summary>
        internal IDataProvider GetDataProvider(Portfolio dbPortfolio, Policy policy)
        {
            var policyProduct = currentInformationService.GetPolicyProduct();
            
            return dataProviderFactory.GetDataProvider(policyProduct);
        }

        /// <summary>
        /// Builds one ValidationMessage: the switch gives the translation key, the transaction
        /// lookup gives the entity, and the ID prefix gives the severity.
        /// </summary>
        internal ValidationMessage GetValidationMessagesFromValidationMessageId(string validationMessageId, string validationTransactionGuid, int policyId)
        {
            // IDs not matched by the switch keep this empty key but still produce a message.
            var transactionKey = string.Empty;
            switch (validationMessageId)
            {
                case "W11":
                    transactionKey = "CaseTransactionInvestmentFirstDepositMinAmount";
                    break;
                case "W12":
                    transactionKey = "CaseTransactionIncomeFirstDepositOrTransitionMinAmount";
                    break;
                case "W13":
                    transactionKey = "CaseTransactionEstateFirstDepositOrTransitionMinAmount";
                    break;
                case "W14":
                    transactionKey = "CaseTransactionInvestmentDepositAmountWhenTransition";
                    break;
                case "W17":
                // W17 and W18 share one key, as do W27 and N03 below.
                case "W18":
                    transactionKey = "CaseTransactionRecurringWithdrawalWithNoMarketValue";
                    break;
                case "W24":
                    transactionKey = "CaseTransactionGuaranteedIncomeWhenNoIncomeMarketValue";  
                    break;
                case "W25":
                    transactionKey = "CaseTransactionGuaranteedIncomeWhenInvestmentDepletedOrNotUsed";
                    break;
                case "W26":
                    transactionKey = "CaseTransactionGuaranteedIncomeWhenEstateDepletedOrNotUsed";
                    break;                
                case "W27":
                case "N03":
                    transactionKey = "CaseTransactionGuaranteedIncomeWhenInvestmentOrEstateDepletedPriorAge50";
                    break;
                case "W31":
                    transactionKey = "CaseTransactionIncomeFirstDepositMinAmount";
                    break;
            }

            var dbContext = dbContextFactory.Get(SchemaName.Common);
            // A blank identifier falls back to the first ElectIncome transaction of this policy's
            // annuities; otherwise the transaction whose CalcUniqueIdentifier text matches.
            var transaction = string.IsNullOrWhiteSpace(validationTransactionGuid) ? dbContext.CaseTransactions.FirstOrDefault(ct => ct.TransactionType == CaseTransactionType.ElectIncome && ct.Annuity.PolicyId == policyId) : dbContext.CaseTransactions.FirstOrDefault(ct => ct.CalcUniqueIdentifier.ToString() == validationTransactionGuid);
            // When no transaction matches, EntityInfo is null and EntityId falls back to 0.
            var caseTransactionId = transaction == null ? 0 : transaction.CaseTransactionId; ;
            var type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Error;
            // Example: N03 becomes a ValueChange message, while W27, which shares its key, stays
            // an Error.
            if (validationMessageId.StartsWith("N"))
            {
                type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.ValueChange;
            }
            return new ValidationMessage
            {
                Key = transactionKey,
                EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType.CaseTransaction,
                EntityInfo = transaction,
                EntityId = caseTransactionId,
                Type = type
            };
        }
    }
}
