/*
 * Sets the Amount of one stored transaction, found by its parent record plus its type, subtype and
 * optional tertiary type. HandleAsync picks the parent key column from TransactionParent
 * (AnnuityId, CoverageId or PolicyId), loads the first matching row, assigns the command's Amount
 * and saves. A missing row yields a CommandResponse with one error message instead of an
 * exception. Success returns an empty CommandResponse.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using CommandResponse = FendeVan.Core.Workflows.Common.Responses.CommandResponse;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    [Bind]
    public class UpdateTransactionAmountCommandHandler : IAsyncRequestHandler<UpdateTransactionAmountCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public UpdateTransactionAmountCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(UpdateTransactionAmountCommand command)
        {
            var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.Dbo);

            // For a TransactionParent outside the three cases below, no query runs and this fresh
            // instance, never attached to the context, is what the null check sees.
            var dbTransaction = new Transaction();
            switch (command.TransactionParent)
            {
                // Each branch takes the first row matching parent, type, subtype and, when given,
                // tertiary type, so with duplicates which one is updated is not fixed.
                case TransactionParent.Annuity:
                    // A null TertiaryType in the command matches rows with any tertiary type; a
                    // value such as X matches only rows whose TertiaryType is X.
                    dbTransaction = await dbContext.Transactions.FirstOrDefaultAsync(ct => ct.AnnuityId == command.AnnuityId &&
                                                                                        ct.TransactionType == command.TransactionType &&
                                                                                        ct.SubType == command.SubType &&
                                                                                        (command.TertiaryType == null || ct.TertiaryType == command.TertiaryType));
                    break;
                case TransactionParent.Coverage:
                    // Same filter as the annuity branch, keyed on CoverageId instead.
                    dbTransaction = await dbContext.Transactions.FirstOrDefaultAsync(ct => ct.CoverageId == command.CoverageId &&
                                                                                        ct.TransactionType == command.TransactionType &&
                                                                                        ct.SubType == command.SubType &&
                                                                                        (command.TertiaryType == null || ct.TertiaryType == command.TertiaryType));
                    break;
                case TransactionParent.Policy:
                    // Same filter again, keyed on PolicyId.
                    dbTransaction = await dbContext.Transactions.FirstOrDefaultAsync(ct => ct.PolicyId == command.PolicyId &&
                                                                                        ct.TransactionType == command.TransactionType &&
                                                                                        ct.SubType == command.SubType &&
                                                                                        (command.TertiaryType == null || ct.TertiaryType == command.TertiaryType));
                    break;
            }

            // Null only when a query ran and found nothing; the error goes back in Messages, so
            // callers check the response rather than catch an exception.
            if (dbTransaction == null)
            {
                return new CommandResponse
                {
                    Messages = new[] { new Message("Unable to retrieving CaseTransaction entity", MessageSeverity.Error) }.ToList()
                };
            }

            // Update
            dbTransaction.Amount = command.Amount;

            // Only Amount is changed; the type fields and parent keys are left as found.
            await dbContext.SaveChangesAsync(false);

            return new CommandResponse();
        }
    }
}
