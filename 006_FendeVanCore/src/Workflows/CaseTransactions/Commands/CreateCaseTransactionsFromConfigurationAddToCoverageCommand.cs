/*
 * Copies the case transactions defined on a coverage configuration onto a coverage. The handler
 * turns each configured transaction into a creation request and sends them all through the
 * mediator in one CreateCaseTransactionsCommand. It then appends the created transactions to the
 * coverage carried in its response. If the configuration has no transactions, nothing is sent and
 * the coverage comes back unchanged. If creation reports an exception, an error message is
 * returned and no transactions are added.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    /// <summary>
    /// Request pairing a coverage configuration, which is the source of the transaction templates,
    /// with the coverage that receives the created transactions.
    /// </summary>
    public class CreateCaseTransactionsFromConfigurationAddToCoverageCommand : IAsyncRequest<CreateCaseTransactionsFromConfigurationAddToCoverageCommandResponse>
    {
        public CoverageConfiguration CoverageConfiguration { get; set; }
        public Coverage Coverage { get; set; }
    }

    public class CreateCaseTransactionsFromConfigurationAddToCoverageCommandHandler : IAsyncRequestHandler<CreateCaseTransactionsFromConfigurationAddToCoverageCommand, CreateCaseTransactionsFromConfigurationAddToCoverageCommandResponse>
    {
        private readonly ILog _log = LogManager.GetCurrentClassLogger();
        private readonly IMediator _mediator;

        public CreateCaseTransactionsFromConfigurationAddToCoverageCommandHandler(IMediator mediator)
        {
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<CreateCaseTransactionsFromConfigurationAddToCoverageCommandResponse> HandleAsync(CreateCaseTransactionsFromConfigurationAddToCoverageCommand command)
        {
            // The response is built around the incoming coverage up front, so every return path,
            // including the error path, hands it back.
            var commandResponse = new CreateCaseTransactionsFromConfigurationAddToCoverageCommandResponse { Coverage = command.Coverage };
            // An empty template list skips the mediator round trip entirely, and the coverage is
            // returned with no transactions added.
            if (command.CoverageConfiguration.CaseTransactions.Any())
            {
                // Configured values are stored as plain numbers and cast to the enums here. A
                // SubType or TertiaryType of 0 means "not set" and becomes null. For example,
                // SubType 0 becomes null and SubType 3 becomes (CaseTransactionSubType)3.
                var createCaseTransactionsResponse = await _mediator.RequestAsync<CreateCaseTransactionsCommandResponse>(new CreateCaseTransactionsCommand
                {
                    CaseTransactionsInformations =
                        command.CoverageConfiguration.CaseTransactions.Select(caseTransaction => new Common.CaseTransactionInformation
                            {
                                Amount = caseTransaction.Amount,
                                MnemonicStartAge = caseTransaction.MnemonicStartAge,
                                MnemonicEndAge = caseTransaction.MnemonicEndAge,
                                TransactionType = (CaseTransactionType)caseTransaction.TransactionType,
                                SubType = caseTransaction.SubType == 0 ? (CaseTransactionSubType?)null : (CaseTransactionSubType)caseTransaction.SubType,
                                TertiaryType = caseTransaction.TertiaryType == 0? (CaseTransactionTertiaryType?) null : (CaseTransactionTertiaryType)caseTransaction.TertiaryType
                            })
                            .ToList()
                });
                // Creation is all or nothing from this handler's point of view: on an exception it
                // returns before adding anything to the coverage.
                if (createCaseTransactionsResponse.HasException())
                {
                    commandResponse.Messages.Add(new Message("CreateTransactionsFromConfigurationAddToCoverageCommandHandler", MessageSeverity.Error, "ErrorCreatingCaseTransaction"));
                    return commandResponse;
                }
                // Only transactions returned by the creation command are attached, in the order it
                // returned them.
                foreach (var caseTransaction in createCaseTransactionsResponse.Data.CaseTransactions)
                {
                    commandResponse.Coverage.CaseTransactions.Add(caseTransaction);
                }
            }
            return commandResponse;
        }
    }

    /// <summary>
    /// Carries the coverage, possibly with new case transactions, together with any messages from
    /// CommandResponse.
    /// </summary>
    public class CreateCaseTransactionsFromConfigurationAddToCoverageCommandResponse : CommandResponse
    {
        public Coverage Coverage { get; set; }
    }
}
