/*
 * Maps contact information to a new contact entity, attaches it to the given participant, saves it
 * and returns its ContactId. A caller may pass its own context so the insert joins that context's
 * pending work; otherwise a default context from the factory is used. SaveChanges runs here in
 * either case, so any other pending changes on a shared context are saved too.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Contacts.Common;
using FendeVan.Core.Workflows.Contacts.Mappers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Contacts.Commands.Helpers
{
	[Bind]
	public class CreateContactHelper : ICreateContactHelper
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IContactMapper _contactMapper;

		public CreateContactHelper(IFendeVanDbContextFactory dbContextFactory, IContactMapper contactMapper)
		{
			_dbContextFactory = dbContextFactory;
			_contactMapper = contactMapper;
		}

		public async Task<int> CreateContact(int participantId, ContactInformation contactInformation, IFendeVanDbContext inputDbContext = null)
		{
			var dbContext = inputDbContext ?? _dbContextFactory.Get();

			var contactEntity = _contactMapper.MapContact(contactInformation);
			contactEntity.ParticipantId = participantId;
			dbContext.Contacts.Add(contactEntity);
			// If the key is store-generated, EF fills ContactId during this save, so the save must
			// come before the return.
			await dbContext.SaveChangesAsync();

			return contactEntity.ContactId;
		}
	}
}
