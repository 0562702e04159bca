/*
 * Removes transactions by CaseTransactionId, in async and synchronous forms. Each form uses the
 * caller's context or, when none is given, one from the factory. Matching rows are loaded, marked
 * for removal and committed in a single save.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
	[Bind]
	public class DeleteTransactionsHelper : IDeleteTransactionsHelper
	{
		private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;

		public DeleteTransactionsHelper(IFendeVanDbContextFactory fendeVanDbContextFactory)
		{
			_fendeVanDbContextFactory = fendeVanDbContextFactory;
		}

		public async Task DeleteTransactionsAsync(List<int> transactionIdList, IFendeVanDbContext dbContext = null)
		{
			dbContext = dbContext ?? _fendeVanDbContextFactory.Get();

			// Contains over the id list becomes an IN filter; ids that match no row are skipped
			// silently, and an empty list loads nothing.
			var transactionsToDelete = await dbContext.Transactions.Where(ct => transactionIdList.Contains(ct.CaseTransactionId)).ToListAsync();
			if (transactionsToDelete.Any())
			{
				foreach (var transactionToDelete in transactionsToDelete)
				{
					dbContext.Transactions.Remove(transactionToDelete);
				}
			}

			// The save runs even when nothing was removed, so it also commits any other changes
			// pending on a caller-supplied context.
			await dbContext.SaveChangesAsync();
		}

		public void DeleteTransactions(List<int> transactionIdList, IFendeVanDbContext dbContext = null)
		{
			dbContext = dbContext ?? _fendeVanDbContextFactory.Get();

			// Synchronous twin with the same filter and the same unconditional save.
			var transactionsToDelete = dbContext.Transactions.Where(ct => transactionIdList.Contains(ct.CaseTransactionId)).ToList();
			if (transactionsToDelete.Any())
			{
				foreach (var transactionToDelete in transactionsToDelete)
				{
					dbContext.Transactions.Remove(transactionToDelete);
				}
			}

			dbContext.SaveChanges();
		}
	}
}
