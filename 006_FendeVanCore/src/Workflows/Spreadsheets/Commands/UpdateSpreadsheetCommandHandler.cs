/*
 * Writes one field of a policy from a spreadsheet edit and then announces the change. The handler
 * loads the policy, copies the named property's value onto the entity and saves it. It then
 * publishes a refresh notification carrying the connection id and the policy id.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Spreadsheets.Notifications;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Spreadsheets.Commands
{
    [Bind(typeof (IAsyncRequestHandler<UpdateSpreadsheetCommand, UpdateSpreadsheetCommandResponse>))]
    public class UpdateSpreadsheetCommandHandler :
        IAsyncRequestHandler<UpdateSpreadsheetCommand, UpdateSpreadsheetCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        public UpdateSpreadsheetCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<UpdateSpreadsheetCommandResponse> HandleAsync(UpdateSpreadsheetCommand command)
        {

            var dbContext = _dbContextFactory.Get(SchemaName.Dbo);

            Policy policy = await dbContext.Policies.Where(p => p.PolicyId == command.PolicyId).FirstOrDefaultAsync();

            // An unknown policy returns an empty response with no EntityId, and nothing is saved
            // or notified.
            if (policy == null)
            {
                return new UpdateSpreadsheetCommandResponse();
            }

            // FieldName names a property on both FieldValue and the policy entity. With FieldName
            // "Foo", FieldValue.Foo is read and written to the policy's Foo. A name that
            // FieldValue lacks makes GetProperty return null, and this line then throws.
            object newValue = command.FieldValue.GetType().GetProperty(command.FieldName).GetValue(command.FieldValue, null);

            dbContext.Entry(policy).Property(command.FieldName).CurrentValue = newValue;

            await dbContext.SaveChangesAsync(false);

            RefreshSpreadsheetNotification refreshSpreadsheetNotification = new RefreshSpreadsheetNotification()
            {
                ConnectionId = command.ConnectionId,
                PolicyId = command.PolicyId
            };

            // Published only after the save completes, so listeners refreshing the spreadsheet
            // read the stored value.
            await _mediator.NotifyAsync(refreshSpreadsheetNotification);

            return new UpdateSpreadsheetCommandResponse()
            {
                EntityId = command.EntityId
            };
        }
    }
}
