/*
 * Creates a coverage's starting transaction, with paired async and synchronous methods that follow
 * the same steps. The ForCoverage entry points ask the coverage transaction helper whether the
 * coverage is solved by payment and then delete its existing transactions. They then build a
 * zero-amount TransactionInformation whose type depends on that answer. CreateTransaction(Async)
 * dispatches on TransactionParent, and only the Coverage parent leads to a saved transaction built
 * by the default settings helper. All reads and writes go through the context the caller passes
 * in.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
	[Bind]
	public class CreateTransactionHelper : ICreateTransactionHelper
	{
		private readonly IFendeVanKernel _fendeVanKernel;
		private readonly IGetOrCreateTransactionFromDefaultSettingsHelper _getOrCreateTransactionFromDefaultSettingsHelper;

		public CreateTransactionHelper(IFendeVanKernel fendeVanKernel, IGetOrCreateTransactionFromDefaultSettingsHelper getOrCreateTransactionFromDefaultSettingsHelper)
		{
			_fendeVanKernel = fendeVanKernel;
			_getOrCreateTransactionFromDefaultSettingsHelper = getOrCreateTransactionFromDefaultSettingsHelper;
		}

		public async Task<Transaction> CreateTransactionForCoverageAsync(int coverageId, IFendeVanDbContext fendeVanDbContext)
		{
			var transactionInformationForCoverage = await CreateTransactionInformationForCoverageAsync(coverageId, fendeVanDbContext);

			var transaction = await CreateTransactionAsync(transactionInformationForCoverage, fendeVanDbContext);

			return transaction;
		}

		/// <summary>
		/// Blocking counterpart of CreateTransactionForCoverageAsync that calls only the
		/// synchronous helper methods.
		/// </summary>
		public Transaction CreateTransactionForCoverage(int coverageId, IFendeVanDbContext fendeVanDbContext)
		{
			var transactionInformationForCoverage = CreateTransactionInformationForCoverage(coverageId, fendeVanDbContext);

			var transaction = CreateTransaction(transactionInformationForCoverage, fendeVanDbContext);

			return transaction;
		}

		private async Task<TransactionInformation> CreateTransactionInformationForCoverageAsync(int coverageId, IFendeVanDbContext fendeVanDbContext)
		{
			// The coverage transaction helper is resolved from the kernel on each call rather than
			// held as a constructor dependency.
			var coverageTransactionHelper = _fendeVanKernel.TryGet<ICoverageTransactionHelper>();

			// Read before DeleteTransactionsAsync runs, so the answer reflects the coverage as it
			// was before its transactions were removed.
			var wasSolved = await coverageTransactionHelper.IsSolveByPaymentAsync(coverageId, fendeVanDbContext);

			await coverageTransactionHelper.DeleteTransactionsAsync(coverageId, fendeVanDbContext);

			var transactionInformation = new TransactionInformation
			{
				TransactionParent = TransactionParent.Coverage,
				CoverageId = coverageId,
				Amount = 0
			};

			// Solved by payment gives FaceAmount with FaceAmountSpecified; otherwise PremiumAmount
			// with MinimumPremiumFace, and Amount starts at 0 in both cases.
			if (wasSolved)
			{
				transactionInformation.TransactionType = TransactionType.FaceAmount;
				transactionInformation.SubType = TransactionSubType.FaceAmountSpecified;
			}
			else
			{
				transactionInformation.TransactionType = TransactionType.PremiumAmount;
				transactionInformation.SubType = TransactionSubType.MinimumPremiumFace;
			}

			return transactionInformation;
		}

		private TransactionInformation CreateTransactionInformationForCoverage(int coverageId, IFendeVanDbContext fendeVanDbContext)
		{
			var coverageTransactionHelper = _fendeVanKernel.TryGet<ICoverageTransactionHelper>();

			// Same order as the async version: the answer is read first, and the existing
			// transactions are deleted after it.
			var wasSolved = coverageTransactionHelper.IsSolveByPayment(coverageId, fendeVanDbContext);

			coverageTransactionHelper.DeleteTransactions(coverageId, fendeVanDbContext);

			var transactionInformation = new TransactionInformation
			{
				TransactionParent = TransactionParent.Coverage,
				CoverageId = coverageId,
				Amount = 0
			};

			if (wasSolved)
			{
				transactionInformation.TransactionType = TransactionType.FaceAmount;
				transactionInformation.SubType = TransactionSubType.FaceAmountSpecified;
			}
			else
			{
				transactionInformation.TransactionType = TransactionType.PremiumAmount;
				transactionInformation.SubType = TransactionSubType.MinimumPremiumFace;
			}

			return transactionInformation;
		}

		public async Task<Transaction> CreateTransactionAsync(TransactionInformation transactionInformation,
			IFendeVanDbContext dbContext)
		{
			// Any parent other than Coverage returns null without touching the context.
			if (transactionInformation.TransactionParent == TransactionParent.Coverage)
			{
				return await CreateTransactionOnCoverageAsync(transactionInformation, dbContext);
			}

			return null; // not supported
		}

		public Transaction CreateTransaction(TransactionInformation transactionInformation, IFendeVanDbContext dbContext)
		{
			if (transactionInformation.TransactionParent == TransactionParent.Coverage)
			{
				return CreateTransactionOnCoverage(transactionInformation, dbContext);
			}

			return null; // not supported
		}

		private async Task<Transaction> CreateTransactionOnCoverageAsync(TransactionInformation transactionInformation, IFendeVanDbContext dbContext)
		{
			// An unknown coverage id returns null with nothing added, even though the ForCoverage
			// path has already called DeleteTransactionsAsync for that id.
			var coverage = await dbContext.Coverages.FirstOrDefaultAsync(a => a.CoverageId == transactionInformation.CoverageId);
			if (coverage == null) return null;
			
			// Set values from settings
			var transaction = await _getOrCreateTransactionFromDefaultSettingsHelper.CreateTransactionWithDefaultSettingsAsync(transactionInformation);

			// Saving on the caller's context commits the new transaction together with any other
			// changes that context is tracking.
			dbContext.Transactions.Add(transaction);

			await dbContext.SaveChangesAsync();

			return transaction;
		}

		private Transaction CreateTransactionOnCoverage(TransactionInformation transactionInformation, IFendeVanDbContext dbContext)
		{
			// Synchronous twin: it likewise returns null for an unknown coverage and saves
			// immediately.
			var coverage = dbContext.Coverages.FirstOrDefault(a => a.CoverageId == transactionInformation.CoverageId);
			if (coverage == null) return null;

			// Set values from settings
			var transaction = _getOrCreateTransactionFromDefaultSettingsHelper.CreateTransactionWithDefaultSettings(transactionInformation);

			dbContext.Transactions.Add(transaction);

			dbContext.SaveChanges();

			return transaction;
		}
	}
}
