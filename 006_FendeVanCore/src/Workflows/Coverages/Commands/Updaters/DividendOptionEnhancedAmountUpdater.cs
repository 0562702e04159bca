using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Commands.Updaters.Helpers;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System.Linq;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    /// <summary>
    ///     This Updater "EnhancedAmount" sets the enhanced amount portion of the dividend option
    /// </summary>
    [Bind("EnhancedAmount")]
    public class DividendOptionEnhancedAmountUpdater : ICoverageFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;

        public DividendOptionEnhancedAmountUpdater(
            IUpdaterValueHelper updaterValueHelper,
            IFendeVanKernel fendeVanKernel)
        {
            _updaterValueHelper = updaterValueHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        ///     Updates the coverage and copies all show/hide/lock/unlocks
        /// </summary>
        /// <param name="command">Contains the index in which we need to copy and the value we are copying</param>
        /// <param name="coverageToUpdate">this is the coverage who's field we are setting</param>
        /// <param name="dbContext">The dbContext gives us access to anything in the database to help with the sets</param>
        /// <returns>The updated coverage</returns>
        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command,
            Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var updaterInformation = new CoverageUpdaterInformation();
            var dividendOptionToUpdate = coverageToUpdate.DividendOptions.FirstOrDefault();
            if (dividendOptionToUpdate == null)
            {
                return updaterInformation;
            }
            if (!string.IsNullOrEmpty(command.FieldValue))
            {
                dividendOptionToUpdate.EnhancedAmount = _updaterValueHelper.GetNullableDecimal(command.FieldValue);
                // The enhanced-amount helper is optional, so when none is bound the value is kept
                // as entered. It runs before the base amount is derived, so the base reflects any
                // adjustment.
                _fendeVanKernel.TryGet<IDividendOptionEnhancedAmountHelper>()?.AdjustEnhancedAmount(dividendOptionToUpdate);
                await AdjustBaseAmount(dividendOptionToUpdate, dbContext);

                // The hub is told to refresh the enhanced insurance only when the policy has a
                // PlusPremium transaction; otherwise no hub information is returned.
                var hasPlusPremiumPayTransaction = coverageToUpdate.Policy.Transactions.Any(t => t.TransactionType == TransactionType.PlusPremium);
                if (hasPlusPremiumPayTransaction)
                {
                    updaterInformation.HubInformationList.Add(new EnhancedInsuranceHubInformation());
                }
            }
            return updaterInformation;
        }
        /// <summary>
        /// Public so other code can derive the base amount from the enhanced amount; the passed
        /// context is not used here.
        /// </summary>
        public async Task<DividendOption> AdjustBaseAmount(DividendOption dividendOptionToUpdate,
            IFendeVanDbContext dbContext)
        {
            var coverageTransactionAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();

            // Base is the solved total minus enhanced; for example a solved amount of 1000 and an
            // enhanced amount of 250 give a base of 250 less than the total, 750. If either side
            // is null, the base becomes null.
            var amountToEnhance = await coverageTransactionAmountHelper.RetrieveSolved(dividendOptionToUpdate.CoverageId, null);
            dividendOptionToUpdate.BaseAmount = amountToEnhance - dividendOptionToUpdate.EnhancedAmount;
            return dividendOptionToUpdate;
        }
    }
}
