/*
 * Updates existing case transactions in the Common schema context, in several ways. One path
 * writes a single field chosen by its model property name, marks the owning policy's calculation
 * results as stale, saves, and then publishes notifications. Another path sets the amount of the
 * transaction found by its parent (annuity, coverage or policy), transaction type and subtype. A
 * third changes a transaction's types. The last changes a transaction's types and resets its
 * amount, and it exists as both an async and a sync handler with the same logic. Every handler
 * returns an empty CommandResponse, even when no row matched.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.CaseTransactions.Helpers;
using FendeVan.Core.Workflows.CaseTransactions.Notifications;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    /// <summary>
    /// Identifies a transaction by its parent id, transaction type and subtype, and carries the new
    /// amount. TertiaryType is carried, but the lookup does not use it.
    /// </summary>
    public class UpdateCaseTransactionAmountCommand : IAsyncRequest<CommandResponse>
    {
        public int? CoverageId { get; set; }
        public int? AnnuityId { get; set; }
        public int? PolicyId { get; set; }
        public decimal? Amount { get; set; }
        public CaseTransactionType TransactionType { get; set; }
        public CaseTransactionSubType? SubType { get; set; }
        public CaseTransactionTertiaryType? TertiaryType { get; set; }
        /// <summary>
        /// Selects which of CoverageId, AnnuityId or PolicyId is used in the lookup. The other two
        /// ids are ignored.
        /// </summary>
        public CaseTransactionParent TransactionParent { get; set; }
    }

    /// <summary>
    /// The sync Handle and the async HandleAsync for the reset-amount command repeat the same
    /// steps, so a change to one has to be made in the other as well.
    /// </summary>
    public class UpdateCaseTransactionCommandHandler : 
        IAsyncRequestHandler<UpdateCaseTransactionAmountCommand, CommandResponse>,
        IAsyncRequestHandler<UpdateCaseTransactionTransactionTypesCommand, CommandResponse>,
        IAsyncRequestHandler<UpdateCaseTransactionTransactionTypesResetAmountCommand, CommandResponse>,
        IRequestHandler<UpdateCaseTransactionTransactionTypesResetAmountCommand, CommandResponse>,
        IAsyncRequestHandler<UpdateCaseTransactionCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly ICaseTransactionHelper _caseTransactionHelper;
        private readonly IMediator _mediator;

        public UpdateCaseTransactionCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService,
            ICaseTransactionHelper caseTransactionHelper,
            IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _caseTransactionHelper = caseTransactionHelper;
            _mediator = mediator;
        }

        
        [Logging]
        public async Task<CommandResponse> HandleAsync(UpdateCaseTransactionCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var caseTransactionToUpdate = await dbContext.CaseTransactions.Where(c => c.CaseTransactionId == command.EntityId).FirstOrDefaultAsync();
            // The new value comes from one of two sources. If a CaseTransaction object is
            // supplied, the value is read by reflection from its property named ModelFieldName.
            // Otherwise the raw FieldValue is used.
            var newFieldValue = command.CaseTransaction != null
                ? command.CaseTransaction.GetType().GetProperty(command.ModelFieldName).GetValue(command.CaseTransaction, null)
                : command.FieldValue;
            // Writing through the change tracker by property name lets one handler update any
            // mapped column. It requires ModelFieldName to be an exact property name on
            // CaseTransaction.
            dbContext.Entry(caseTransactionToUpdate).Property(command.ModelFieldName).CurrentValue = newFieldValue;
            // Any field change makes stored calculation results out of date, so the owning policy
            // is flagged in the same save.
            caseTransactionToUpdate.Policy.CalcResultsAreUpToDate = false;
            await dbContext.SaveChangesAsync();

            // Notifications are sent only after the save, so their handlers see the committed
            // values. FieldValue here is always command.FieldValue, even when the written value
            // came from command.CaseTransaction.
            await _mediator.NotifyAsync(new CaseTransactionFieldChangedNotification
            {
                ActionType = command.ActionType,
                EntityId = command.EntityId,
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                ModelFieldName = command.ModelFieldName,
                ConnectionId = command.ConnectionId,
                CaseTransaction = caseTransactionToUpdate,
                PolicyId = command.PolicyId,
                AdjustmentMessages = new List<ValidationMessage>()
            });

            // A second notification reports the policy flag change. It is marked
            // NoValidationRequired because the flag is a derived state, not user input.
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = caseTransactionToUpdate.Policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = caseTransactionToUpdate.Policy.CalcResultsAreUpToDate,
                ModelFieldName = "CalcResultsAreUpToDate",
                ConnectionId = command.ConnectionId,
                Policy = caseTransactionToUpdate.Policy,
                ActionType = CommandActionType.NoValidationRequired
            });
            return new CommandResponse();
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(UpdateCaseTransactionAmountCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var dbCaseTransaction = new CaseTransaction();
            switch (command.TransactionParent)
            {
                case CaseTransactionParent.AnnuityCaseTemplate:
                    // Only the first match is updated. If several rows share the parent, type and
                    // subtype, the others are left unchanged.
                    dbCaseTransaction = dbContext.CaseTransactions.FirstOrDefault(ct => ct.AnnuityId == command.AnnuityId &&
                                                                            ct.TransactionType == command.TransactionType &&
                                                                            ct.SubType == command.SubType);
                    break;
                case CaseTransactionParent.CoverageCaseTemplate:
                    dbCaseTransaction =
                        dbContext.CaseTransactions.FirstOrDefault(
                            ct =>
                                ct.CoverageId == command.CoverageId && ct.TransactionType == command.TransactionType &&
                                ct.SubType == command.SubType);
                    break;
                case CaseTransactionParent.PolicyCaseTemplate:
                    dbCaseTransaction =
                        dbContext.CaseTransactions.FirstOrDefault(
                            ct =>
                                ct.PolicyId == command.PolicyId &&
                                ct.TransactionType == command.TransactionType &&
                                ct.SubType == command.SubType);
                    break;

            }

            if (dbCaseTransaction != null)
            {
                // Amount is nullable, so a null command.Amount clears the stored amount.
                dbCaseTransaction.Amount = command.Amount;
                await dbContext.SaveChangesAsync();
            }
            return new CommandResponse();
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(UpdateCaseTransactionTransactionTypesCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var dbCaseTransaction =
                dbContext.CaseTransactions.FirstOrDefault(ct => ct.CaseTransactionId == command.CaseTransactionId);
            if (dbCaseTransaction != null)
            {
                dbCaseTransaction.TransactionType = command.TransactionType;
                // SubType and TertiaryType are optional in this command, and a null value keeps
                // the stored value instead of clearing it. The TransactionType is always
                // overwritten.
                if(command.SubType.HasValue)
                    dbCaseTransaction.SubType = command.SubType;
                if (command.TertiaryType.HasValue)
                    dbCaseTransaction.TertiaryType = command.TertiaryType;
                await dbContext.SaveChangesAsync();

            }
            return new CommandResponse();
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(UpdateCaseTransactionTransactionTypesResetAmountCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var dbCaseTransaction =
                dbContext.CaseTransactions.FirstOrDefault(ct => ct.CaseTransactionId == command.CaseTransactionId);
            if (dbCaseTransaction != null)
            {
                // Only FaceAmount with the FaceAmountSpecified subtype gets a recalculated amount.
                // Every other type combination resets the amount to 0.
                if (command.TransactionType == CaseTransactionType.FaceAmount
                    && command.SubType == CaseTransactionSubType.FaceAmountSpecified)
                {
                    var coverage = dbCaseTransaction.Coverage;
                    var policyProduct = _currentInformationService.GetPolicyProduct();

                    // Picks the product definitions whose ShortName matches a coverage insured
                    // under this transaction's coverage.
                    var productList = policyProduct.LifeProduct.CoverageProductList
                        .Where(cp => coverage.InsuredCoverages.Select(ic => ic.Coverage.ShortName).Contains(cp.ShortName));
                    // For each matching product, this takes the lowest MinIssueAmt across its
                    // underwriting classes. For example, product A has classes with minimums 10000
                    // and 25000, and product B has a single class at 50000. That gives [10000,
                    // 50000].
                    var minAmounts = productList.Select(coverageProduct => coverageProduct.UnderwritingClassProductList.Min(uwc => uwc.MinIssueAmt)).ToList();

                    // The solved amount from the helper is the starting value, and it is then
                    // raised to the product floor if needed.
                    dbCaseTransaction.Amount = await _caseTransactionHelper.GetSolvedAmountAsync(dbCaseTransaction.Coverage.CoverageId);

                    if (minAmounts.Any())
                    {
                        // Continuing the example, the floor is min(10000, 50000) = 10000, so a
                        // solved amount of 8000 becomes 10000 while 12000 stays as it is. A null
                        // solved amount compares false and remains null.
                        if (dbCaseTransaction.Amount < minAmounts.Min())
                        {
                            dbCaseTransaction.Amount = minAmounts.Min();
                        }
                    }
                }
                else
                {
                    dbCaseTransaction.Amount = 0;
                }

                // The types are written after the amount is computed. The face amount check above
                // relies on the command's types, not on the stored ones.
                dbCaseTransaction.TransactionType = command.TransactionType;
                if (command.SubType.HasValue)
                    dbCaseTransaction.SubType = command.SubType;
                if (command.TertiaryType.HasValue)
                    dbCaseTransaction.TertiaryType = command.TertiaryType;


                await dbContext.SaveChangesAsync();

            }
            return new CommandResponse();
        }

        /// <summary>
        /// Blocking counterpart of the async reset handler. It calls the helper's GetSolvedAmount
        /// and SaveChanges synchronously for callers that cannot await.
        /// </summary>
        public CommandResponse Handle(UpdateCaseTransactionTransactionTypesResetAmountCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var dbCaseTransaction =
                dbContext.CaseTransactions.FirstOrDefault(ct => ct.CaseTransactionId == command.CaseTransactionId);
            if (dbCaseTransaction != null)
            {
                if (command.TransactionType == CaseTransactionType.FaceAmount
                    && command.SubType == CaseTransactionSubType.FaceAmountSpecified)
                {
                    var coverage = dbCaseTransaction.Coverage;
                    var policyProduct = _currentInformationService.GetPolicyProduct();

                    var productList = policyProduct.LifeProduct.CoverageProductList
                        .Where(cp => coverage.InsuredCoverages.Select(ic => ic.Coverage.ShortName).Contains(cp.ShortName));
                    // Same per-product minimum issue amounts as in the async handler, one entry
                    // per matching coverage product.
                    var minAmounts = productList.Select(coverageProduct => coverageProduct.UnderwritingClassProductList.Min(uwc => uwc.MinIssueAmt)).ToList();

                    dbCaseTransaction.Amount = _caseTransactionHelper.GetSolvedAmount(dbCaseTransaction.Coverage.CoverageId);

                    if (minAmounts.Any())
                    {
                        if (dbCaseTransaction.Amount < minAmounts.Min())
                        {
                            dbCaseTransaction.Amount = minAmounts.Min();
                        }
                    }
                }
                else
                {
                    // Non-face-amount types have no solved value, so the amount is zeroed,
                    // matching the async handler.
                    dbCaseTransaction.Amount = 0;
                }

                dbCaseTransaction.TransactionType = command.TransactionType;
                if (command.SubType.HasValue)
                    dbCaseTransaction.SubType = command.SubType;
                if (command.TertiaryType.HasValue)
                    dbCaseTransaction.TertiaryType = command.TertiaryType;


                dbContext.SaveChanges();

            }
            return new CommandResponse();
        }
    }
}
