/*
 * Removes one contact by id, or every contact of a participant, each in a sync form and an async
 * form. Each method uses the caller's context when one is given, or else a default from the
 * factory. It loads the matching entities, marks them removed and saves, so pending changes on a
 * shared context commit with the deletion. A missing contact, or a participant with no contacts,
 * returns without calling SaveChanges.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Contacts.Commands.Helpers
{
	[Bind]
	public class DeleteContactHelper : IDeleteContactHelper
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;

		public DeleteContactHelper(IFendeVanDbContextFactory dbContextFactory)
		{
			_dbContextFactory = dbContextFactory;
		}

		public void DeleteContact(int contactId, IFendeVanDbContext inputDbContext = null)
		{
			var dbContext = inputDbContext ?? _dbContextFactory.Get();

			var contact = dbContext.Contacts.Where(x => x.ContactId == contactId).FirstOrDefault();
			// An unknown id is not treated as an error.
			if (contact == null) { return; }
			dbContext.Contacts.Remove(contact);
			dbContext.SaveChanges();
		}

		public async Task DeleteContactAsync(int contactId, IFendeVanDbContext inputDbContext = null)
		{
			var dbContext = inputDbContext ?? _dbContextFactory.Get();

			var contact = await dbContext.Contacts.Where(x => x.ContactId == contactId).FirstOrDefaultAsync();
			if (contact == null) { return; }
			dbContext.Contacts.Remove(contact);
			await dbContext.SaveChangesAsync();
		}

		public void DeleteAllContactsForParticipant(int participantId, IFendeVanDbContext inputDbContext = null)
		{
			var dbContext = inputDbContext ?? _dbContextFactory.Get();

			var contacts = dbContext.Contacts.Where(x => x.ParticipantId == participantId).ToList();
			// Returning early here also leaves any other pending changes on a shared context
			// unsaved.
			if (!contacts.Any()) { return; }
			// The entities are loaded first so that EF tracks each one; the save then issues one
			// delete per contact.
			foreach (var contact in contacts)
			{
				dbContext.Contacts.Remove(contact);
			}
			dbContext.SaveChanges();
		}

		/// <summary>
		/// Async twin of DeleteAllContactsForParticipant with the same early return.
		/// </summary>
		public async Task DeleteAllContactsForParticipantAsync(int participantId, IFendeVanDbContext inputDbContext = null)
		{
			var dbContext = inputDbContext ?? _dbContextFactory.Get();

			var contacts = await dbContext.Contacts.Where(x => x.ParticipantId == participantId).ToListAsync();
			if (!contacts.Any()) { return; }
			foreach (var contact in contacts)
			{
				dbContext.Contacts.Remove(contact);
			}
			await dbContext.SaveChangesAsync();
		}
	}
}
