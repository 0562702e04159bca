/*
 * Looks up transactions described by a TransactionInformation: the first match (async and sync),
 * every match (async), or an existence check (async and sync). Each method uses the caller's
 * context or a factory context. All of them apply the same filter: an identity match on
 * CaseTransactionId or CoverageId, narrowed by FilterByTransactionTypes on the type, sub-type and
 * tertiary type.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
	[Bind]
	public class GetTransactionsHelper : IGetTransactionsHelper
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;

		public GetTransactionsHelper(IFendeVanDbContextFactory dbContextFactory)
		{
			_dbContextFactory = dbContextFactory;
		}

		public async Task<Transaction> GetTransactionAsync(TransactionInformation transactionInformation, IFendeVanDbContext dbContext = null)
		{
			// Passing a context keeps results tracked in the caller's unit of work; with null, a
			// new context comes from the factory.
			dbContext = dbContext ?? _dbContextFactory.Get();

			// A nonzero CaseTransactionId matches that id, and a CoverageId with a value matches
			// every transaction on that coverage; the two are ORed, so with CaseTransactionId 5
			// and CoverageId 9 a row matching either passes, while CaseTransactionId 0 with no
			// CoverageId matches nothing. With no OrderBy, several matches yield whichever row the
			// database returns first, and none yields null.
			return await dbContext.Transactions.Where(x => (transactionInformation.CaseTransactionId != 0 && x.CaseTransactionId == transactionInformation.CaseTransactionId)
			                                               || (transactionInformation.CoverageId.HasValue && x.CoverageId == transactionInformation.CoverageId))
			              .FilterByTransactionTypes(transactionInformation.TransactionType, transactionInformation.SubType, transactionInformation.TertiaryType)
			              .FirstOrDefaultAsync();
		}

		/// <summary>
		/// Synchronous form of GetTransactionAsync with the identical filter.
		/// </summary>
		public Transaction GetTransaction(TransactionInformation transactionInformation, IFendeVanDbContext dbContext = null)
		{
			dbContext = dbContext ?? _dbContextFactory.Get();

			return dbContext.Transactions.Where(x => (transactionInformation.CaseTransactionId != 0 && x.CaseTransactionId == transactionInformation.CaseTransactionId)
			                                         || (transactionInformation.CoverageId.HasValue && x.CoverageId == transactionInformation.CoverageId))
			                .FilterByTransactionTypes(transactionInformation.TransactionType, transactionInformation.SubType, transactionInformation.TertiaryType)
			                .FirstOrDefault();
		}

		public async Task<List<Transaction>> GetTransactionsAsync(TransactionInformation transactionInformation, IFendeVanDbContext dbContext = null)
		{
			dbContext = dbContext ?? _dbContextFactory.Get();

			// Same filter as GetTransactionAsync, returning every match, or an empty list when
			// none match.
			return await dbContext.Transactions.Where(x => (transactionInformation.CaseTransactionId != 0 && x.CaseTransactionId == transactionInformation.CaseTransactionId)
			                                               || (transactionInformation.CoverageId.HasValue && x.CoverageId == transactionInformation.CoverageId))
			              .FilterByTransactionTypes(transactionInformation.TransactionType, transactionInformation.SubType, transactionInformation.TertiaryType)
			              .ToListAsync();
		}

		public async Task<bool> ExistsAsync(TransactionInformation transactionInformation, IFendeVanDbContext dbContext = null)
		{
			dbContext = dbContext ?? _dbContextFactory.Get();

			// Only a boolean comes back from the database; no entity is loaded or tracked.
			return await dbContext.Transactions.Where(x => (transactionInformation.CaseTransactionId != 0 && x.CaseTransactionId == transactionInformation.CaseTransactionId)
			                                               || (transactionInformation.CoverageId.HasValue && x.CoverageId == transactionInformation.CoverageId))
			              .FilterByTransactionTypes(transactionInformation.TransactionType, transactionInformation.SubType, transactionInformation.TertiaryType)
			              .AnyAsync();
		}

		public bool Exists(TransactionInformation transactionInformation, IFendeVanDbContext dbContext = null)
		{
			dbContext = dbContext ?? _dbContextFactory.Get();

			// Synchronous form of ExistsAsync with the identical filter.
			return dbContext.Transactions.Where(x => (transactionInformation.CaseTransactionId != 0 && x.CaseTransactionId == transactionInformation.CaseTransactionId)
			                                         || (transactionInformation.CoverageId.HasValue && x.CoverageId == transactionInformation.CoverageId))
			                .FilterByTransactionTypes(transactionInformation.TransactionType, transactionInformation.SubType, transactionInformation.TertiaryType)
			                .Any();
		}
	}
}
