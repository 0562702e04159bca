/*
 * Works out a coverage's specified face amount and its specified premium amount, each as a decimal
 * that falls back to zero. The premium comes only from the stored premium-specified transaction.
 * For the face amount, the stored face-specified transaction is checked first. Without one, the
 * code finds the coverage's policy and reads the first projection year of that policy's
 * TotalPolicyDeathBenefitArray. It uses the calc-keys route through IBaseDataProvider when an
 * ICalcKeysProvider is bound, and otherwise an IDataProvider taken from the kernel. Each async
 * method has a synchronous twin that takes the same steps.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Transactions.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Coverages.Helpers;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    [Bind]
    public class CoverageTransactionAmountHelper : ICoverageTransactionAmountHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Kernel used to look up optional engine providers on each call with TryGet; a missing
        /// binding gives null rather than a failure.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IGetTransactionsHelper _getTransactionsHelper;
        /// <summary>
        /// Reads values by calc-key header; used only in the face fallback, and only when an
        /// ICalcKeysProvider is bound.
        /// </summary>
        private readonly IBaseDataProvider _baseDataProvider;

        public CoverageTransactionAmountHelper(
            IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel,
            IGetTransactionsHelper getTransactionsHelper,
            IBaseDataProvider baseDataProvider
        )
        {
            _fendeVanKernel = fendeVanKernel;
            _getTransactionsHelper = getTransactionsHelper;
            _dbContextFactory = dbContextFactory;
            _baseDataProvider = baseDataProvider;
        }

        /// <summary>
        /// Retrieves the Face Specified Transaction Amount
        /// </summary>
        /// <param name="coverageId">The coverage id</param>
        /// <param name="dbContext">The db context</param>
        /// <returns>Returns the face amount value or zero</returns>
        public async Task<decimal> RetrieveSolved(int coverageId, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get();

            const decimal defaultValue = 0;

            var query = GetFaceSpecifiedTransactionQuery(coverageId);

            var faceSpecifiedTransaction = await _getTransactionsHelper.GetTransactionAsync(query, dbContext);

            if (faceSpecifiedTransaction != null)
            {
                // A found transaction ends the lookup even when its Amount is null, which gives 0
                // without reaching the engine fallback.
                return faceSpecifiedTransaction.Amount ?? defaultValue;
            }

            // FirstOrDefaultAsync yields 0 when no coverage has this id, and the check below turns
            // that into a 0 result.
            var policyId = await dbContext.Coverages.Where(x => x.CoverageId == coverageId)
                .Select(x => x.PolicyId).FirstOrDefaultAsync();

            if (policyId == default(int))
            {
                return defaultValue;
            }

            // Index into the benefit array: 0 picks the first projection year.
            const int projectionYear = 0;

            var calcKeysProvider = _fendeVanKernel.TryGet<ICalcKeysProvider>();

            // Calc Engine
            if (calcKeysProvider != null)
            {
                var dataItemHeader = calcKeysProvider.GetDataItemHeader("TotalPolicyDeathBenefitArray");

                var dataItem =
                    await _baseDataProvider.GetValueAsync(policyId,
                        dataItemHeader);

                // The success flag of TryGetValueFromList is not checked, so the amount returned
                // is whatever it writes to value.
                dataItem.TryGetValueFromList(out decimal value, projectionYear);

                return value;
            }

            // PV Engine
            var dataProvider = _fendeVanKernel.TryGet<IDataProvider>();

            if (dataProvider != null)
            {
                var dataItem = await dataProvider.GetValueAsync(policyId, "TotalPolicyDeathBenefitArray",
                    projectionYear);

                // Value must be a List<decimal>, or the cast throws. Example: coverage 42 has no
                // face-specified transaction and belongs to policy 7, whose array holds 250000
                // then 240000, so the result is 250000.
                if (dataItem != null && dataItem.Value != null && ((List<decimal>)dataItem.Value).Count > 0)
                {
                    return ((List<decimal>)dataItem.Value)[projectionYear];
                }
            }

            // Reached when no engine provider is bound, or when the data provider's item or array
            // is missing or empty.
            return defaultValue;
        }

        /// <summary>
        /// Retrieves the Face Specified Transaction Amount
        /// </summary>
        /// <param name="coverageId">The coverage id</param>
        /// <param name="dbContext">The db context</param>
        /// <returns>Returns the face amount value or zero</returns>
        public decimal RetrieveSolvedSync(int coverageId, IFendeVanDbContext dbContext = null)
        {
            // Takes the same steps as RetrieveSolved, with blocking calls in place of awaited
            // ones.
            dbContext = dbContext ?? _dbContextFactory.Get();

            const decimal defaultValue = 0;

            var query = GetFaceSpecifiedTransactionQuery(coverageId);

            var faceSpecifiedTransaction = _getTransactionsHelper.GetTransaction(query, dbContext);

            if (faceSpecifiedTransaction != null)
            {
                return faceSpecifiedTransaction.Amount ?? defaultValue;
            }

            var policyId = dbContext.Coverages.Where(x => x.CoverageId == coverageId)
                .Select(x => x.PolicyId).FirstOrDefault();

            if (policyId == default(int))
            {
                return defaultValue;
            }

            const int projectionYear = 0;

            var calcKeysProvider = _fendeVanKernel.TryGet<ICalcKeysProvider>();

            // Calc Engine
            if (calcKeysProvider != null)
            {
                var dataItemHeader = calcKeysProvider.GetDataItemHeader("TotalPolicyDeathBenefitArray");

                var dataItem =
                    _baseDataProvider.GetValue(policyId,
                        dataItemHeader);

                dataItem.TryGetValueFromList(out decimal value, projectionYear);

                return value;
            }

            // PV Engine
            var dataProvider = _fendeVanKernel.TryGet<IDataProvider>();
            // The null-conditional call leaves the item null when no IDataProvider is bound, so
            // the single check below covers both that case and a missing or empty array.
            var dataItemFromDataProvider = dataProvider?.GetValue(policyId, "TotalPolicyDeathBenefitArray",
                projectionYear);

            if (dataItemFromDataProvider != null && dataItemFromDataProvider.Value != null &&
                ((List<decimal>)dataItemFromDataProvider.Value).Count > 0)
            {
                return ((List<decimal>)dataItemFromDataProvider.Value)[projectionYear];
            }

            return defaultValue;
        }

        /// <summary>
        /// Retrieves the Premium Specified Transaction Amount
        /// </summary>
        /// <param name="coverageId">The coverage id</param>
        /// <param name="dbContext">The db context</param>
        /// <returns>Returns the premium amount value or zero</returns>
        public async Task<decimal> RetrieveSpecified(int coverageId, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get();

            const decimal defaultValue = 0;

            var query = GetPremiumSpecifiedTransactionQuery(coverageId);

            var result = await _getTransactionsHelper.GetTransactionAsync(query);
            // A missing transaction and a null Amount both give 0; a premium transaction with
            // Amount 1200 returns 1200.
            var amount = result?.Amount;

            return amount ?? defaultValue;
        }

        /// <summary>
        /// Retrieves the Premium Specified Transaction Amount
        /// </summary>
        /// <param name="coverageId">The coverage id</param>
        /// <param name="dbContext">The db context</param>
        /// <returns>Returns the premium amount value or zero</returns>
        public decimal RetrieveSpecifiedSync(int coverageId, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get();

            const decimal defaultValue = 0;

            var query = GetPremiumSpecifiedTransactionQuery(coverageId);

            // Same lookup as RetrieveSpecified, without awaiting.
            var result = _getTransactionsHelper.GetTransaction(query);
            var amount = result?.Amount;

            return amount ?? defaultValue;
        }

        /// <summary>
        /// Gets the Premium Specified Transaction Query
        /// </summary>
        /// <param name="coverageId">The coverage id</param>
        /// <returns>Returns the transaction query</returns>
        private TransactionQuery GetPremiumSpecifiedTransactionQuery(int coverageId)
        {
            // Selects the premium-amount transaction with the specified subtype for one coverage;
            // no other filters are set.
            return new TransactionQuery
            {
                CoverageId = coverageId,
                TransactionType = TransactionType.PremiumAmount,
                SubType = TransactionSubType.PremiumAmountSpecified
            };
        }

        /// <summary>
        /// Gets the Face Specified Transaction Query
        /// </summary>
        /// <param name="coverageId">The coverage id</param>
        /// <returns>Returns the transaction query</returns>
        private TransactionQuery GetFaceSpecifiedTransactionQuery(int coverageId)
        {
            // Face-amount counterpart of the premium query, used by both face lookups before any
            // engine fallback.
            return new TransactionQuery
            {
                CoverageId = coverageId,
                TransactionType = TransactionType.FaceAmount,
                SubType = TransactionSubType.FaceAmountSpecified
            };
        }
    }
}
