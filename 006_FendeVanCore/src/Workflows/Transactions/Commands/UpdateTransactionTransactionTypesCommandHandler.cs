/*
 * Changes the type classification of one transaction found by CaseTransactionId. TransactionType
 * is always overwritten, while SubType and TertiaryType change only when the command supplies
 * them, and Amount is left as it is. A missing row returns a CommandResponse carrying one error
 * message.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Linq;
using CommandResponse = FendeVan.Core.Workflows.Common.Responses.CommandResponse;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    [Bind]
    public class UpdateTransactionTransactionTypesCommandHandler : IAsyncRequestHandler<UpdateTransactionTransactionTypesCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public UpdateTransactionTransactionTypesCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(UpdateTransactionTransactionTypesCommand command)
        {
            var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.Dbo);

            // Get Transaction
            var dbTransaction = await dbContext.Transactions.FirstOrDefaultAsync(ct => ct.CaseTransactionId == command.CaseTransactionId);

            // Checked before any change, so an unknown CaseTransactionId alters nothing.
            if (dbTransaction == null)
            {
                return new CommandResponse
                {
                    Messages = new[] { new Message("Unable to retrieve Case Transaction entity", MessageSeverity.Error) }.ToList()
                };
            }

            // Update
            dbTransaction.TransactionType = command.TransactionType;
            // A null here means keep the stored value, so this command cannot set SubType or
            // TertiaryType back to null.
            if (command.SubType != null)
            {
                dbTransaction.SubType = command.SubType;
            }

            if (command.TertiaryType != null)
            {
                dbTransaction.TertiaryType = command.TertiaryType;
            }

            // Saves through the context that loaded the row, so the property changes above are the
            // ones written.
            await dbContext.SaveChangesAsync(false);

            return new CommandResponse();
        }
    }
}
