/*
 * Creates one case transaction under a policy, coverage or annuity, acting as a mediator request
 * handler. HandleAsync routes on the command's parent kind to one of three paths. Each path checks
 * that the parent row exists in the Common schema context and returns an error message if it does
 * not. Otherwise it builds the transaction through InnerCreateTransaction, adds it and saves. The
 * transaction comes from configured defaults when they are requested and found, and from the
 * command's own values otherwise. Only the policy path seeds an interest-rate row for a first
 * loan, marks the policy's calculation results stale and sends notifications.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Engines.Configuration;
using FendeVan.Core.Engines.Configuration.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Policies.Notifications;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    public class CreateCaseTransactionCommandHandler :
        IAsyncRequestHandler<CreateCaseTransactionCommand, CreateCaseTransactionCommandResponse>
    {
        /// <summary>
        /// Supplies database contexts; every path here asks it for the Common schema.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        private readonly IPolicyProductConfigurationFactory _policyProductConfigurationFactory;
        private readonly ILog _log = LogManager.GetCurrentClassLogger();

        private readonly IMediator _mediator;

        public CreateCaseTransactionCommandHandler(
            IFendeVanDbContextFactory dbContextFactory,
            IPolicyProductConfigurationFactory policyProductConfigurationFactory,
            IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _policyProductConfigurationFactory = policyProductConfigurationFactory;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<CreateCaseTransactionCommandResponse> HandleAsync(CreateCaseTransactionCommand command)
        {
            var commandResponse = new CreateCaseTransactionCommandResponse();

            // A parent value other than these three falls through and returns an empty response,
            // with no transaction and no message.
            switch (command.CaseTransactionInformation.TransactionParent)
            {
                case CaseTransactionParent.AnnuityCaseTemplate:
                    commandResponse = await InnerCreateTransactionOnAnnuity(command);
                    break;
                case CaseTransactionParent.CoverageCaseTemplate:
                    commandResponse = await InnerCreateTransactionOnCoverage(command);
                    break;
                case CaseTransactionParent.PolicyCaseTemplate:
                    commandResponse = await InnerCreateTransactionOnPolicy(command);
                    break;
            }

            return commandResponse;
        }

        private async Task<CreateCaseTransactionCommandResponse> InnerCreateTransactionOnPolicy(
            CreateCaseTransactionCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            var commandResponse = new CreateCaseTransactionCommandResponse();

            // A missing policy ends the call here, before anything is written.
            var policyEntity = await dbContext.Policies.FirstOrDefaultAsync(a => a.PolicyId == command.CaseTransactionInformation.PolicyId);
            if (policyEntity == null)
            {
                commandResponse.Messages.Add(new Message("ErrorCreatingCaseTransaction",
                    MessageSeverity.Error, "Error Reading Policy to create Case Transaction"));

                return commandResponse;
            }
            // Insert a corresponding TaxInterestRate when Loan is added only if it is not added already
            await AddCaseTransactionInterestRate(command.CaseTransactionInformation.TransactionType, policyEntity.PolicyId);
            // Built after the interest-rate step, so that step's loan check counts only loans
            // saved earlier, not the one being created now.
            commandResponse = await InnerCreateTransaction(command);

            // Set before saving: the policy was loaded through this context, so the flag change is
            // written by the same SaveChangesAsync as the new transaction.
            policyEntity.CalcResultsAreUpToDate = false;

            dbContext.CaseTransactions.Add(commandResponse.CaseTransaction);
            await dbContext.SaveChangesAsync();
            // Sent only after the save, so EntityId carries the id the save gave the new
            // transaction; both notifications pass on the command's ConnectionId.
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
                {
                    EntityType = EntityType.CaseTransaction,
                    PortfolioId = policyEntity.PortfolioId,
                    PolicyId = policyEntity.PolicyId,
                    ConnectionId = command.ConnectionId,
                    EntityId = commandResponse.CaseTransaction.CaseTransactionId,
                    EntityAddRemoveType = EntityAddRemoveType.Added
                });

            // Reports the stale-calculation flag with the loaded policy attached, marked as
            // needing no validation.
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policyEntity.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policyEntity.CalcResultsAreUpToDate,
                ModelFieldName = "CalcResultsAreUpToDate",
                ConnectionId = command.ConnectionId,
                Policy = policyEntity,
                ActionType = CommandActionType.NoValidationRequired
            });
            return commandResponse;
        }

        private async Task<CreateCaseTransactionCommandResponse> InnerCreateTransactionOnCoverage(
            CreateCaseTransactionCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            var commandResponse = new CreateCaseTransactionCommandResponse();

            // Same lookup-then-save steps as the policy path, but it does not flag calculation
            // results or send notifications.
            var coverageEntity = await dbContext.Coverages.FirstOrDefaultAsync(a => a.CoverageId == command.CaseTransactionInformation.CoverageId);
            if (coverageEntity == null)
            {
                commandResponse.Messages.Add(new Message("ErrorCreatingCaseTransaction",
                    MessageSeverity.Error, "Error Reading Coverage to create Case Transaction"));

                return commandResponse;
            }
            commandResponse = await InnerCreateTransaction(command);

            dbContext.CaseTransactions.Add(commandResponse.CaseTransaction);
            await dbContext.SaveChangesAsync();

            return commandResponse;
        }

        private async Task<CreateCaseTransactionCommandResponse> InnerCreateTransactionOnAnnuity(
            CreateCaseTransactionCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            var commandResponse = new CreateCaseTransactionCommandResponse();

            // Mirrors the coverage path, keyed on AnnuityId instead.
            var annuityEntity = await dbContext.Annuities.FirstOrDefaultAsync(a => a.AnnuityId == command.CaseTransactionInformation.AnnuityId);
            if (annuityEntity == null)
            {
                commandResponse.Messages.Add(new Message("ErrorCreatingCaseTransaction",
                    MessageSeverity.Error, "Error Reading Annuity to create Case Transaction"));

                return commandResponse;
            }

            commandResponse = await InnerCreateTransaction(command);

            dbContext.CaseTransactions.Add(commandResponse.CaseTransaction);
            await dbContext.SaveChangesAsync();

            return commandResponse;
        }

        /// <summary>
        /// Builds the transaction but does not persist it; each caller adds and saves it. Example:
        /// UseDefaultValues true and a section matching Loan give a Loan transaction with the
        /// configured amount and years. With no match, the command's values are used instead.
        /// </summary>
        private async Task<CreateCaseTransactionCommandResponse> InnerCreateTransaction(
            CreateCaseTransactionCommand command)
        {
            var commandResponse = new CreateCaseTransactionCommandResponse();
            CaseTransaction caseTransaction = null;
            // load defaults from configuration
            if (command.UseDefaultValues)
            {
                IPolicyProductConfiguration<CaseTransactionConfiguration> _policyProductConfiguration =
                    _policyProductConfigurationFactory.GetInstance<CaseTransactionConfiguration>();

                if (_policyProductConfiguration.HasConfigurationSection())
                {
                    // Sections are filtered by the command's transaction type, and the first
                    // remaining one wins if several match.
                    var defaultConfig =
                        _policyProductConfiguration.GetConfigurationSections()
                            .AsQueryable()
                            .FilterByTransactionTypes(command.CaseTransactionInformation.TransactionType)
                            .FirstOrDefault();


                    if (defaultConfig != null)
                    {
                        // Takes amount, start and end years, types and increase settings from
                        // configuration, and the parent ids from the command. Mode is always
                        // dollar amount, and a null IncreaseMode also falls back to dollar amount.
                        // Ages, frequency, source, destination and solve type stay unset.
                        caseTransaction = new CaseTransaction
                        {
                            AnnuityId = command.CaseTransactionInformation.AnnuityId,
                            PolicyId = command.CaseTransactionInformation.PolicyId,
                            CoverageId = command.CaseTransactionInformation.CoverageId,
                            Amount = defaultConfig.Amount,
                            StartYear = defaultConfig.StartYear,
                            EndYear = defaultConfig.EndYear,
                            TransactionType = defaultConfig.TransactionType,
                            SubType = defaultConfig.SubType,
                            TertiaryType = defaultConfig.TertiaryType,
                            IncreaseAmount = defaultConfig.IncreaseAmount,
                            IncreaseMode = defaultConfig.IncreaseMode ?? CaseTransactionIncreaseMode.DollarAmount,
                            Mode = CaseTransactionMode.DollarAmount
                        };
                    }
                }
            }

            // Reached when defaults are off, no section exists or none matched. It copies the
            // command's values, using ages rather than years, and fixes IncreaseMode to dollar
            // amount.
            if (caseTransaction == null)
            {
                caseTransaction = new CaseTransaction
                {
                    AnnuityId = command.CaseTransactionInformation.AnnuityId,
                    PolicyId = command.CaseTransactionInformation.PolicyId,
                    CoverageId = command.CaseTransactionInformation.CoverageId,
                    Amount = command.CaseTransactionInformation.Amount,
                    StartAge = command.CaseTransactionInformation.StartAge,
                    EndAge = command.CaseTransactionInformation.EndAge,
                    MnemonicStartAge = command.CaseTransactionInformation.MnemonicStartAge,
                    MnemonicEndAge = command.CaseTransactionInformation.MnemonicEndAge,
                    SolveType = command.CaseTransactionInformation.SolveType,
                    TransactionType = command.CaseTransactionInformation.TransactionType,
                    SubType = command.CaseTransactionInformation.SubType,
                    TertiaryType = command.CaseTransactionInformation.TertiaryType,
                    Frequency = command.CaseTransactionInformation.Frequency,
                    Source = command.CaseTransactionInformation.Source,
                    Destination = command.CaseTransactionInformation.Destination,
                    Unit = command.CaseTransactionInformation.Unit,
                    Mode = command.CaseTransactionInformation.Mode,
                    IncreaseMode = CaseTransactionIncreaseMode.DollarAmount
                };
            }

            commandResponse.CaseTransaction = caseTransaction;
            return commandResponse;
        }

       /// <summary>
       /// For a Loan it adds a TaxInterestRate row with Amount 5 in Percentage mode, but only if
       /// the policy has no Loan transactions yet. Any other type does nothing. It saves on its
       /// own, before the caller's save.
       /// </summary>
       private async Task AddCaseTransactionInterestRate(CaseTransactionType transactionType, int? policyId)
        {
            var interestRate = 5;
           
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            if (transactionType == CaseTransactionType.Loan)
            {
                // Counts existing Loan transactions on the policy, not interest-rate rows. With
                // two earlier loans nothing is added; with none, one row is added.
                List<CaseTransaction> loans = dbContext.CaseTransactions.Where(p => p.PolicyId == policyId && p.TransactionType == transactionType).ToList();

                if (loans.Count == 0)
                {
                    var transactionInterestRate = new CaseTransaction
                    {
                        PolicyId = policyId,
                        Amount = interestRate,
                        TransactionType = CaseTransactionType.TaxInterestRate,
                        Mode = CaseTransactionMode.Percentage
                    };

                    dbContext.CaseTransactions.Add(transactionInterestRate);
                    await dbContext.SaveChangesAsync();
                }
            }
        }
    }
}
