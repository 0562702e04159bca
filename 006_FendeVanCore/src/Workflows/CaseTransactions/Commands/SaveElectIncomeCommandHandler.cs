/*
 * Saves the policy's single ElectIncome case transaction. It checks whether one already exists, so
 * the save updates that one instead of adding another. It forces the transaction to a one-age span
 * and fills in its amount from the illustration values when an illustration has been calculated.
 * The result goes to the general save command. When validation fails, the messages are marked as
 * value changes and pushed to the caller's connection as a warning before the same response is
 * returned.
 */
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.CaseTransactions.Notifications;
using FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Validation.Common;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    public class SaveElectIncomeCommandHandler : IAsyncRequestHandler<SaveElectIncomeCommand, SaveCaseTransactionCommandResponse>
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDataProviderFactory _dataProviderFactory;
        private readonly IMediator _mediator;

        public SaveElectIncomeCommandHandler(IMediator mediator, IDataProviderFactory dataProviderFactory, IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService)
        {
            _mediator = mediator;
            _dataProviderFactory = dataProviderFactory;
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
        }

        [Logging]
        public virtual async Task<SaveCaseTransactionCommandResponse> HandleAsync(SaveElectIncomeCommand command)
        {
            //Calculate amout for transaction
            var illustrationResponseExistsQuery = await _mediator.RequestAsync(new IllustrationResponseExistsQuery()
            {
                PolicyId = command.PolicyId
            });

            var caseTransactionResponse = await _mediator.RequestAsync(new GetCaseTransactionsInformationsQuery()
            {
                PolicyId = command.PolicyId
            });

            // Only the first existing ElectIncome transaction is reused; its id is written into
            // the incoming information so the save targets that row.
            if (caseTransactionResponse.Data.CaseTransactions.Any(tr => tr.TransactionType == CaseTransactionType.ElectIncome))
            {
                command.IsNew = false;
                command.CaseTransactionInformation.CaseTransactionId = caseTransactionResponse.Data.CaseTransactions
                    .First(tr => tr.TransactionType == CaseTransactionType.ElectIncome).CaseTransactionId;
            }
            else
            {
                command.IsNew = true;
            }

            command.CaseTransactionInformation.TransactionType = CaseTransactionType.ElectIncome;

            command.CaseTransactionInformation.Unit = CaseTransactionUnit.Age;

            // EndAge equals StartAge, so the transaction covers a single age; a start age of 65
            // gives the span 65 to 65.
            command.CaseTransactionInformation.EndAge = command.CaseTransactionInformation.StartAge;



            // Without a calculated illustration, or when the existence query reports an exception,
            // the Amount sent by the caller is kept unchanged.
            if (!illustrationResponseExistsQuery.HasException() && illustrationResponseExistsQuery.Data.IllustrationResponseExists)
            {
                var dbContext = _dbContextFactory.Get(SchemaName.Common);

                // The policy row is expected to exist here, since its id is read from the result
                // below.
                var policyEntity = await dbContext.Policies.Where(p => p.PolicyId == command.PolicyId).FirstOrDefaultAsync();

                var dataProvider = _dataProviderFactory.GetDataProvider(_currentInformationService.GetPolicyProduct());

                // StartAge must have a value at this point; the provider's result is indexed by
                // the requested output name, and that yearly value becomes the transaction's
                // Amount.
                var calcValues = await dataProvider.GetValuesForAgeAsync(policyEntity.PolicyId,
                    command.CaseTransactionInformation.StartAge.Value, new string[]
                {
                    "OUTPUT_UI_GI_Yearly"
                });

                command.CaseTransactionInformation.Amount = calcValues["OUTPUT_UI_GI_Yearly"];
            }

            // A plain SaveCaseTransactionCommand is built with only the transaction information,
            // connection id and IsNew flag; the policy id is not passed on.
            var response = await _mediator.RequestAsync(new SaveCaseTransactionCommand()
            {
                CaseTransactionInformation = command.CaseTransactionInformation,
                ConnectionId = command.ConnectionId,
                IsNew = command.IsNew
            });

            if (response.Data.IsValid)
            {
                return response.Data;
            }
            else
            {
                // The types are rewritten on the message objects inside response.Data, so the
                // returned response carries ValueChange as well.
                foreach (var validationMessage in response.Data.ValidationMessages)
                {
                    validationMessage.Type = ValidationMessageType.ValueChange;
                }
                // The warning carries no adjustment messages; the returned data is the same object
                // whether or not validation passed.
                await _mediator.NotifyAsync(new CaseTransactionWarningNotification()
                {
                    ConnectionId = command.ConnectionId,
                    PolicyId = command.PolicyId,
                    ErrorMessages = response.Data.ValidationMessages,
                    AdjustmentMessages = new List<ValidationMessage>()
                });
                return response.Data;
            }
        }
    }
}
