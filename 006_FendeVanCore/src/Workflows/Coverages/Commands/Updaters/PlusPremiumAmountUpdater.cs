/*
 * Sets the amount of the policy's plus premium transaction from the field value. Unless the
 * coverage is solved by payment, the amount is kept within the minimum and maximum given by the
 * plus premium helper. Changes stay on the loaded transaction, and no save happens here.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.PlusPremiums.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    [Bind(BindingName = "PlusPremiumAmount")]
    public class PlusPremiumAmountUpdater : ICoverageFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICoverageTransactionHelper _coverageTransactionHelper;

        public PlusPremiumAmountUpdater(IUpdaterValueHelper updaterValueHelper,
            IFendeVanKernel fendeVanKernel,
            ICoverageTransactionHelper coverageTransactionHelper)
        {
            _updaterValueHelper = updaterValueHelper;
            _fendeVanKernel = fendeVanKernel;
            _coverageTransactionHelper = coverageTransactionHelper;
        }

        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate,
            IFendeVanDbContext dbContext)
        {
            // FirstAsync throws when the policy has no plus premium transaction.
            var plusPremiumTransaction = await dbContext.Transactions
                .FirstAsync(t => t.PolicyId == coverageToUpdate.PolicyId &&
                                 t.TransactionType == TransactionType.PlusPremium);

            var amount = _updaterValueHelper.GetNullableDecimal(command.FieldValue);
            // The raw value is stored first, so the solve-by-payment return below keeps it
            // unclamped, null included.
            plusPremiumTransaction.Amount = amount;

            var plusPremiumHelper = _fendeVanKernel.Get<IPlusPremiumHelper>();
            var plusPremiumInformation = await plusPremiumHelper.GetPlusPremiumInformation(coverageToUpdate.PolicyId, dbContext);

            // The check uses the coverage itself, while the transaction and the limits come from
            // its policy.
            var isSolveByPayment = await _coverageTransactionHelper.IsSolveByPaymentAsync(coverageToUpdate.CoverageId, dbContext);
            if (isSolveByPayment)
                return new CoverageUpdaterInformation();

            // The null test is separate because a lifted comparison with null is false. Example
            // with min 100 and max 500: null or 700 gives 500, 50 gives 100, and 300 stays 300.
            if (amount == null || amount > plusPremiumInformation.MaxAmount)
                plusPremiumTransaction.Amount = plusPremiumInformation.MaxAmount;
            else
            {
                if (amount < plusPremiumInformation.MinAmount)
                    plusPremiumTransaction.Amount = plusPremiumInformation.MinAmount;
            }
            return new CoverageUpdaterInformation();
        }
    }
}
