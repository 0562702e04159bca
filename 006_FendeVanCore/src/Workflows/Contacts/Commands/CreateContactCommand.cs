/*
 * Handles a request to create a contact. The handler maps the command to contact information and
 * builds the response from that copy. The create helper then inserts the contact for the given
 * participant, and the id it returns is written into the response.
 */
using FendeVan.Core.Workflows.Contacts.Common;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Contacts.Commands.Helpers;
using FendeVan.Core.Workflows.Contacts.Mappers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Contacts.Commands
{
    /// <summary>
    /// Carries the contact fields it inherits from ContactInformation, plus the participant id that
    /// is handed to the create helper.
    /// </summary>
    public class CreateContactCommand : ContactInformation, IAsyncRequest<CreateContactCommandResponse>
    {
        public int ParticipantId { get; set; }
    }

    [Bind]
    public class CreateContactCommandHandler : IAsyncRequestHandler<CreateContactCommand, CreateContactCommandResponse>
    {
        // constructor
        public CreateContactCommandHandler(IFendeVanDbContextFactory dbContextFactory, ICreateContactHelper createContactHelper, IContactMapper contactMapper)
        {
            _createContactHelper = createContactHelper;
            _dbContextFactory = dbContextFactory;
            _contactMapper = contactMapper;
        }

        // methods
        public async Task<CreateContactCommandResponse> HandleAsync(CreateContactCommand command)
        {
            var dbContext = _dbContextFactory.Get();

            var contactInformation = _contactMapper.MapContactInformation(command);

            // The response is mapped before the contact is created, so its ContactId first holds
            // whatever the command carried and is overwritten two steps later.
            var commandResponse = _contactMapper.MapCreateContactCommandResponse(contactInformation);

            // The helper receives the context obtained at the start of the method, and the id it
            // returns becomes the response's ContactId.
            commandResponse.ContactId = await _createContactHelper.CreateContact(command.ParticipantId, contactInformation, dbContext);

            return commandResponse;
        }

        // fields
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICreateContactHelper _createContactHelper;
        private readonly IContactMapper _contactMapper;
    }
}
