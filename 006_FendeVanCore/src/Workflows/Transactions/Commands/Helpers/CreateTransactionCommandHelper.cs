/*
 * Creates one transaction and attaches it to an annuity, to the policy that owns a coverage, or to
 * a policy, choosing the path from TransactionParent; every step has matching async and sync
 * versions. Each path first loads its parent and returns an error message instead of a transaction
 * when the parent is missing. The policy and coverage paths then add a tax-rate row for loans,
 * build the transaction, mark the policy's calc results as not up to date, save, and finally send
 * an entity-added notification and a policy field change. The annuity path only builds and saves.
 * Every step uses the db context that the caller supplies.
 */
namespace FendeVan.Core.Workflows.Transactions.Commands.Helpers
{
    using System.Data.Entity;
    using System.Linq;
    using System.Threading.Tasks;

    using FendeVan.Core.Models;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Models.DatabaseContexts;
    using FendeVan.Core.Workflows.Common.Notifications;
    using FendeVan.Core.Workflows.Coverages.Helpers;
    using FendeVan.Core.Workflows.Illustration.Helpers;
    using FendeVan.Core.Workflows.Payments.Commands.Information;
    using FendeVan.Core.Workflows.Policies.Notifications;
    using FendeVan.Core.Workflows.Transactions.Commands.Information;
    using FendeVan.Core.Workflows.Transactions.Extensions;
    using FendeVan.Core.Workflows.Transactions.Helpers;
    using FendeVan.Core.Workflows.Withdrawals.Commands.Information;
    using FendeVan.Shared.Infrastructure.Ninject;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Models.Messages;

    using ShortBus;

    [Bind]
    public class CreateTransactionCommandHelper : ICreateTransactionCommandHelper
    {
        private readonly IMediator _mediator;
        private readonly IGetOrCreateTransactionFromDefaultSettingsHelper _getOrCreateTransactionFromDefaultSettingsHelper;
        /// <summary>
        /// Used to resolve the notification and calc-results helpers on each call, instead of
        /// taking them through the constructor.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;

        public CreateTransactionCommandHelper(IMediator mediator, IGetOrCreateTransactionFromDefaultSettingsHelper getOrCreateTransactionFromDefaultSettingsHelper, IFendeVanKernel fendeVanKernel)
        {
            _mediator = mediator;
            _getOrCreateTransactionFromDefaultSettingsHelper = getOrCreateTransactionFromDefaultSettingsHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Dispatches on TransactionParent. Any other parent value yields an empty response with no
        /// transaction and no messages, so callers must check Transaction for null as well as
        /// checking Messages.
        /// </summary>
        public async Task<CreateTransactionResponse> CreateTransactionAsync(CreateTransactionInformation createTransactionInformation, IFendeVanDbContext fendeVanDbContext)
        {
            switch (createTransactionInformation.TransactionInformation.TransactionParent)
            {
                case TransactionParent.Annuity:
                    return await InnerCreateTransactionOnAnnuityAsync(createTransactionInformation, fendeVanDbContext);
                case TransactionParent.Coverage:
                    return await InnerCreateTransactionOnCoverageAsync(createTransactionInformation, fendeVanDbContext);
                case TransactionParent.Policy:
                    return await InnerCreateTransactionOnPolicyAsync(createTransactionInformation, fendeVanDbContext);
                default:
                    return new CreateTransactionResponse();
            }
        }

        /// <summary>
        /// Synchronous twin of CreateTransactionAsync, with the same dispatch and the same empty
        /// result when no parent matches.
        /// </summary>
        public CreateTransactionResponse CreateTransaction(CreateTransactionInformation createTransactionInformation, IFendeVanDbContext fendeVanDbContext)
        {
            switch (createTransactionInformation.TransactionInformation.TransactionParent)
            {
                case TransactionParent.Annuity:
                    return InnerCreateTransactionOnAnnuity(createTransactionInformation, fendeVanDbContext);
                case TransactionParent.Coverage:
                    return InnerCreateTransactionOnCoverage(createTransactionInformation, fendeVanDbContext);
                case TransactionParent.Policy:
                    return InnerCreateTransactionOnPolicy(createTransactionInformation, fendeVanDbContext);
                default:
                    return new CreateTransactionResponse();
            }
        }


        /// <summary>
        /// Checks only that the annuity exists. The loaded entity is not used further, and this
        /// path handles no tax rate, calc flag or notification.
        /// </summary>
        private async Task<CreateTransactionResponse> InnerCreateTransactionOnAnnuityAsync(CreateTransactionInformation createTransactionInformation, IFendeVanDbContext dbContext)
        {
            var createTransactionResponse = new CreateTransactionResponse();

            var annuity = await dbContext.Annuities.FirstOrDefaultAsync(a => a.AnnuityId == createTransactionInformation.TransactionInformation.AnnuityId);
            if (annuity == null)
            {
                createTransactionResponse.Messages.Add(new Message("ErrorCreatingCaseTransaction", MessageSeverity.Error, "Error Reading Annuity to create Case Transaction"));
                return createTransactionResponse;
            }

            // Replaces the response created above, so on success the response carries the built
            // transaction and an empty Messages list.
            createTransactionResponse = InnerCreateTransaction(createTransactionInformation);
            dbContext.Transactions.Add(createTransactionResponse.Transaction);
            await dbContext.SaveChangesAsync(false);

            return createTransactionResponse;
        }

        /// <summary>
        /// Sync counterpart of the async annuity path, with the same steps in the same order.
        /// </summary>
        private CreateTransactionResponse InnerCreateTransactionOnAnnuity(CreateTransactionInformation createTransactionInformation, IFendeVanDbContext dbContext)
        {
            var createTransactionResponse = new CreateTransactionResponse();

            var annuity = dbContext.Annuities.FirstOrDefault(a => a.AnnuityId == createTransactionInformation.TransactionInformation.AnnuityId);
            if (annuity == null)
            {
                createTransactionResponse.Messages.Add(new Message("ErrorCreatingCaseTransaction", MessageSeverity.Error, "Error Reading Annuity to create Case Transaction"));
                return createTransactionResponse;
            }

            createTransactionResponse = InnerCreateTransaction(createTransactionInformation);
            dbContext.Transactions.Add(createTransactionResponse.Transaction);
            dbContext.SaveChanges(false);

            return createTransactionResponse;
        }

        /// <summary>
        /// Follows the same sequence as the policy path, except that the policy is found through
        /// the coverage it contains.
        /// </summary>
        private async Task<CreateTransactionResponse> InnerCreateTransactionOnCoverageAsync(CreateTransactionInformation createTransactionInformation, IFendeVanDbContext dbContext)
        {
            var createTransactionResponse = new CreateTransactionResponse();

            // Resolves the coverage to the policy that owns it. A CoverageId that belongs to no
            // policy leads to the error below.
            var policyEntity = await dbContext.Policies.FirstOrDefaultAsync(p => p.Coverages.Any(c => c.CoverageId == createTransactionInformation.TransactionInformation.CoverageId));
            if (policyEntity == null)
            {
                createTransactionResponse.Messages.Add(new Message("ErrorCreatingCaseTransaction", MessageSeverity.Error, "Error Reading Policy to create Case Transaction"));
                return createTransactionResponse;
            }

            // Runs before the new transaction is added and saves separately, so the loan check
            // inside never counts the transaction being created here.
            await AddTransactionRate(createTransactionInformation.TransactionInformation.TransactionType, policyEntity.PolicyId, dbContext);

            createTransactionResponse = InnerCreateTransaction(createTransactionInformation);
            // The Policy returned by the helper replaces the local reference, and that returned
            // instance is what the notifications later report.
            policyEntity = await SetCalcResultsAreUpToDateAsync(policyEntity, false, dbContext);
            dbContext.Transactions.Add(createTransactionResponse.Transaction);
            await dbContext.SaveChangesAsync(false);

            // Notifications go out only after the save completes, so the CaseTransactionId they
            // carry is read after the save.
            await SendNotificationAsync(createTransactionInformation.ConnectionId, policyEntity, createTransactionResponse.Transaction);

            return createTransactionResponse;
        }

        /// <summary>
        /// Sync counterpart of the coverage path, keeping the same order of rate, build, flag, save
        /// and notify.
        /// </summary>
        private CreateTransactionResponse InnerCreateTransactionOnCoverage(CreateTransactionInformation createTransactionInformation, IFendeVanDbContext dbContext)
        {
            var createTransactionResponse = new CreateTransactionResponse();

            var policyEntity = dbContext.Policies.FirstOrDefault(p => p.Coverages.Any(c => c.CoverageId == createTransactionInformation.TransactionInformation.CoverageId));
            if (policyEntity == null)
            {
                createTransactionResponse.Messages.Add(new Message("ErrorCreatingCaseTransaction", MessageSeverity.Error, "Error Reading Policy to create Case Transaction"));
                return createTransactionResponse;
            }

            AddTransactionRateSync(createTransactionInformation.TransactionInformation.TransactionType, policyEntity.PolicyId, dbContext);

            createTransactionResponse = InnerCreateTransaction(createTransactionInformation);
            policyEntity = SetCalcResultsAreUpToDate(policyEntity, false, dbContext);
            dbContext.Transactions.Add(createTransactionResponse.Transaction);
            dbContext.SaveChanges(false);

            SendNotification(createTransactionInformation.ConnectionId, policyEntity, createTransactionResponse.Transaction);

            return createTransactionResponse;
        }

        /// <summary>
        /// Finds the policy directly by PolicyId, then adds the loan tax rate, builds the
        /// transaction, marks calc results as not up to date, saves and notifies.
        /// </summary>
        private async Task<CreateTransactionResponse> InnerCreateTransactionOnPolicyAsync(CreateTransactionInformation createTransactionInformation, IFendeVanDbContext dbContext)
        {
            var createTransactionResponse = new CreateTransactionResponse();

            var policyEntity = await dbContext.Policies.FirstOrDefaultAsync(a => a.PolicyId == createTransactionInformation.TransactionInformation.PolicyId);
            if (policyEntity == null)
            {
                createTransactionResponse.Messages.Add(new Message("ErrorCreatingCaseTransaction", MessageSeverity.Error, "Error Reading Policy to create Case Transaction"));
                return createTransactionResponse;
            }

            await AddTransactionRate(createTransactionInformation.TransactionInformation.TransactionType, policyEntity.PolicyId, dbContext);

            createTransactionResponse = InnerCreateTransaction(createTransactionInformation);
            policyEntity = await SetCalcResultsAreUpToDateAsync(policyEntity, false, dbContext);
            dbContext.Transactions.Add(createTransactionResponse.Transaction);
            await dbContext.SaveChangesAsync(false);

            await SendNotificationAsync(createTransactionInformation.ConnectionId, policyEntity, createTransactionResponse.Transaction);

            return createTransactionResponse;
        }

        /// <summary>
        /// Sync counterpart of the policy path, with identical steps and order.
        /// </summary>
        private CreateTransactionResponse InnerCreateTransactionOnPolicy(CreateTransactionInformation createTransactionInformation, IFendeVanDbContext dbContext)
        {
            var createTransactionResponse = new CreateTransactionResponse();

            var policyEntity = dbContext.Policies.FirstOrDefault(a => a.PolicyId == createTransactionInformation.TransactionInformation.PolicyId);
            if (policyEntity == null)
            {
                createTransactionResponse.Messages.Add(new Message("ErrorCreatingCaseTransaction", MessageSeverity.Error, "Error Reading Policy to create Case Transaction"));
                return createTransactionResponse;
            }

            AddTransactionRateSync(createTransactionInformation.TransactionInformation.TransactionType, policyEntity.PolicyId, dbContext);

            createTransactionResponse = InnerCreateTransaction(createTransactionInformation);
            policyEntity = SetCalcResultsAreUpToDate(policyEntity, false, dbContext);
            dbContext.Transactions.Add(createTransactionResponse.Transaction);
            dbContext.SaveChanges(false);

            SendNotification(createTransactionInformation.ConnectionId, policyEntity, createTransactionResponse.Transaction);

            return createTransactionResponse;
        }

        /// <summary>
        /// Sends two notifications in a fixed order: first the entity-added one through a helper
        /// resolved from the kernel, then the policy field change through the mediator.
        /// </summary>
        private async Task SendNotificationAsync(string connectionId, Policy policyEntity, Transaction transaction)
        {
            var entityAddedOrRemovedNotification = GetEntityAddedOrRemovedNotification(connectionId, policyEntity, transaction);
            await _fendeVanKernel.Get<IEntityAddedOrRemovedNotificationHelper>().SendEntityAddedOrRemovedNotificationAsync(entityAddedOrRemovedNotification, policyEntity);

            var policyFieldChangedNotification = GetPolicyFieldChangedNotification(connectionId, policyEntity);
            await _mediator.NotifyAsync(policyFieldChangedNotification);
        }

        /// <summary>
        /// Sync twin of SendNotificationAsync, with the same two notifications in the same order.
        /// </summary>
        private void SendNotification(string connectionId, Policy policyEntity, Transaction transaction)
        {
            var entityAddedOrRemovedNotification = GetEntityAddedOrRemovedNotification(connectionId, policyEntity, transaction);
            _fendeVanKernel.Get<IEntityAddedOrRemovedNotificationHelper>().SendEntityAddedOrRemovedNotification(entityAddedOrRemovedNotification, policyEntity);

            var policyFieldChangedNotification = GetPolicyFieldChangedNotification(connectionId, policyEntity);
            _mediator.Notify(policyFieldChangedNotification);
        }

        /// <summary>
        /// UseDefaultValues selects which helper method builds the transaction. When it is false,
        /// CreateTransaction builds from the supplied TransactionInformation; when it is true,
        /// CreateTransactionWithDefaultSettings is used. Either way the method returns a fresh
        /// response.
        /// </summary>
        private CreateTransactionResponse InnerCreateTransaction(CreateTransactionInformation createTransactionInformation)
        {
            if (!createTransactionInformation.UseDefaultValues)
            {
                return new CreateTransactionResponse
                           {
                               Transaction = _getOrCreateTransactionFromDefaultSettingsHelper.CreateTransaction(createTransactionInformation.TransactionInformation)
                           };
            }

            return new CreateTransactionResponse
                       {
                           Transaction = _getOrCreateTransactionFromDefaultSettingsHelper.CreateTransactionWithDefaultSettings(createTransactionInformation.TransactionInformation)
                       };
        }

        /// <summary>
        /// Adds a tax-rate transaction to a policy the first time a loan is created on it. For
        /// example, the first loan on policy 12 finds no Loan rows for 12, so a TaxRate row with
        /// amount 5 in Percentage mode is added and saved. A later loan finds the earlier one and
        /// returns early.
        /// </summary>
        private async Task AddTransactionRate(TransactionType transactionType, int? policyId, IFendeVanDbContext dbContext)
        {
            if (transactionType != TransactionType.Loan)
            {
                // only add this for loans
                return;
            }

            // Loads every matching row just to test whether any exist. Because of the guard above,
            // transactionType is always Loan at this point.
            var allExistingTransactionTypeRateListForPolicy = await dbContext.Transactions.Where(p => p.PolicyId == policyId && p.TransactionType == transactionType).ToListAsync();
            if (allExistingTransactionTypeRateListForPolicy.Count > 0)
            {
                return; // no tax rates need to be added, they are already there
            }

            var transaction = GetTransactionRate(policyId);
            dbContext.Transactions.Add(transaction);
            await dbContext.SaveChangesAsync(false);
        }

        /// <summary>
        /// Sync twin of AddTransactionRate, with the same loan-only guard and the same first-loan
        /// check.
        /// </summary>
        private void AddTransactionRateSync(TransactionType transactionType, int? policyId, IFendeVanDbContext dbContext)
        {
            if (transactionType != TransactionType.Loan)
            {
                // only add this for loans
                return;
            }

            var allExistingTransactionTypeRateListForPolicy = dbContext.Transactions.Where(p => p.PolicyId == policyId && p.TransactionType == transactionType).ToList();
            if (allExistingTransactionTypeRateListForPolicy.Count > 0)
            {
                return; // no tax rates need to be added, they are already there
            }

            var transaction = GetTransactionRate(policyId);
            dbContext.Transactions.Add(transaction);
            dbContext.SaveChanges(false);
        }

        /// <summary>
        /// Builds the unsaved tax-rate row for the policy, storing an amount of 5 in Percentage
        /// mode.
        /// </summary>
        private Transaction GetTransactionRate(int? policyId)
        {
            const decimal cashValue = 5;

            var transaction = new Transaction
            {
                PolicyId = policyId,
                Amount = cashValue,
                TransactionType = TransactionType.TaxRate,
                Mode = TransactionMode.Percentage
            };

            return transaction;
        }

        /// <summary>
        /// The hub list tells listeners which views to refresh. Withdrawal and loan transactions
        /// add a withdrawals refresh, payment deposits add a payments refresh, and the list stays
        /// empty when neither test matches.
        /// </summary>
        private EntityAddedOrRemovedNotification GetEntityAddedOrRemovedNotification(string connectionId, Policy policyEntity, Transaction transaction)
        {
            var hubInformationList = new System.Collections.Generic.List<object>();
            if (transaction.IsWithdrawal() || transaction.IsLoan())
            {
                hubInformationList.Add(new RefreshWithdrawalsHubInformation());
            }

            if (transaction.IsPaymentDeposit())
            {
                hubInformationList.Add(new RefreshPaymentsHubInformation());
            }

            var entityAddedOrRemovedNotification = new EntityAddedOrRemovedNotification
            {
                EntityType = Infrastructure.Types.Enums.EntityType.Transaction,
                PortfolioId = policyEntity.PortfolioId,
                PolicyId = policyEntity.PolicyId,
                ConnectionId = connectionId,
                EntityId = transaction.CaseTransactionId,
                EntityAddRemoveType = Infrastructure.Types.Enums.EntityAddRemoveType.Added,
                HubInformationList = hubInformationList
            };

            return entityAddedOrRemovedNotification;
        }

        /// <summary>
        /// Reports the CalcResultsAreUpToDate field with the policy's current value, which comes
        /// from the false set earlier in the create paths. The whole policy is sent with the
        /// notification.
        /// </summary>
        private PolicyFieldChangedNotification GetPolicyFieldChangedNotification(string connectionId, Policy policyEntity)
        {
            var notification = new PolicyFieldChangedNotification
            {
                EntityId = policyEntity.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policyEntity.CalcResultsAreUpToDate,
                ConnectionId = connectionId,
                Policy = policyEntity,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.Asynchronous,
            };

            return notification;
        }

        /// <summary>
        /// Delegates to the calc-results helper resolved on each call and returns the Policy it
        /// gives back, which callers use in place of the one they passed in.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }

        /// <summary>
        /// Sync twin of SetCalcResultsAreUpToDateAsync, returning the helper's Policy in the same
        /// way.
        /// </summary>
        private Policy SetCalcResultsAreUpToDate(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDate(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
