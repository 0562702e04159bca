/*
 * Updates one field of a stored contact. The handler loads the contact by ContactId, then looks up
 * an updater bound under the command's field name. When an updater exists it applies the change;
 * otherwise generic field persistence writes the value onto the entity. Changes are saved once at
 * the end. A missing contact ends the request with an error message instead.
 */
using FendeVan.Core.Workflows.Common.Commands;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Contacts.Commands.Updaters;
using FendeVan.Core.Workflows.Contacts.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Workflows.Contacts.Commands
{
    public class UpdateContactCommand : IllustrationBaseUpdateCommand, IAsyncRequest<UpdateContactCommandResponse>
    {
        public int ContactId { get; set; }
    }

    [Bind]
    public class UpdateContactCommandHandler : IAsyncRequestHandler<UpdateContactCommand, UpdateContactCommandResponse>
    {
        // constructor
        public UpdateContactCommandHandler(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel, IFieldPersistance fieldPersistance)
        {
            _fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
            _fieldPersistance = fieldPersistance;
        }

        // methods
        public async Task<UpdateContactCommandResponse> HandleAsync(UpdateContactCommand command)
        {
            // EntityId is set before the lookup, so even the not-found response reports which id
            // was requested.
            var updateContactCommandResponse = new UpdateContactCommandResponse
            {
                EntityId = command.ContactId
            };

            var dbContext = _dbContextFactory.Get();

            var contactEntity = await dbContext.Contacts.Where(x => x.ContactId == command.ContactId).FirstOrDefaultAsync();

            // Example: ContactId 5 with no matching row returns a response with EntityId 5 and one
            // Error message, and nothing is saved.
            if (contactEntity == null)
            {
                updateContactCommandResponse.Messages.Add(new Message("ErrorUpdatingContact", MessageSeverity.Error, "ContactToUpdateNotFound"));

                return updateContactCommandResponse;
            }

            // This instance is passed to the field updater, which returns the instance to keep.
            var contactUpdaterInformation = new ContactUpdaterInformation();

            // A null result means no updater is bound for this field name, which selects the
            // generic persistence path below.
            var fieldUpdater = _fendeVanKernel.TryGet<IContactFieldUpdater>(command.FieldName);

            if (fieldUpdater != null)
            {
                contactUpdaterInformation = await fieldUpdater.Update(command, contactEntity, dbContext, contactUpdaterInformation);
            }
            else
            {
                _fieldPersistance.Persist<Contact>(contactEntity, command.EntityId, command.FieldName, command.FieldValue, dbContext);
            }

            // A single save after both branches commits the tracked changes from whichever path
            // ran.
            await dbContext.SaveChangesAsync();

            return updateContactCommandResponse;
        }

        // fields
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFieldPersistance _fieldPersistance;
    }

}
