using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    /// <summary>
    ///     This Updater "BaseAmount" sets the base amount portion of the dividend option
    /// </summary>
    [Bind("BaseAmount")]
    public class DividendOptionBaseAmountUpdater : ICoverageFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;

        public DividendOptionBaseAmountUpdater(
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
                dividendOptionToUpdate.BaseAmount = _updaterValueHelper.GetNullableDecimal(command.FieldValue);
                // Enhanced is derived as the solved total minus the entered base; for example a
                // total of 1000 and a base of 600 give 400. A null total or base gives a null
                // enhanced amount.
                await AdjustEnhancedAmount(dividendOptionToUpdate, dbContext);

                // Hub information is added only when a PlusPremium transaction exists on the
                // policy.
                var hasPlusPremiumPayTransaction = coverageToUpdate.Policy.Transactions.Any(t => t.TransactionType == TransactionType.PlusPremium);
                if (hasPlusPremiumPayTransaction)
                {
                    updaterInformation.HubInformationList.Add(new EnhancedInsuranceHubInformation());
                }
            }
            // This notification rule set is returned even when the field value is empty and
            // nothing changed.
            updaterInformation.NotificationRuleSet = new List<string> { "CoverageEnhancedDividendOption" };
            return updaterInformation;
        }

        /// <summary>
        /// Mirrors the enhanced-amount updater, with the roles of base and enhanced swapped.
        /// </summary>
        public async Task<DividendOption> AdjustEnhancedAmount(DividendOption dividendOptionToUpdate,
            IFendeVanDbContext dbContext)
        {
            var coverageTransactionAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();

            var amountToEnhance = await coverageTransactionAmountHelper.RetrieveSolved(dividendOptionToUpdate.CoverageId, null);
            dividendOptionToUpdate.EnhancedAmount = amountToEnhance - dividendOptionToUpdate.BaseAmount;
            return dividendOptionToUpdate;
        }

    }
}
