/*
 * Changes the plus premium sub type on the policy's plus premium transaction and resets its amount
 * to the maximum reported by the plus premium helper.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.PlusPremiums.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    [Bind(BindingName = "PlusPremiumType")]
    public class PlusPremiumTypeUpdater : ICoverageFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;


        public PlusPremiumTypeUpdater(IUpdaterValueHelper updaterValueHelper, IFendeVanKernel fendeVanKernel)
        {
            _updaterValueHelper = updaterValueHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // FirstAsync throws when the policy has no plus premium transaction.
            var plusPremiumTransaction = await dbContext.Transactions
                .FirstAsync(t => t.PolicyId == coverageToUpdate.PolicyId &&
                                 t.TransactionType == TransactionType.PlusPremium);
            // The field value is read as an int and cast straight to TransactionSubType. A C# enum
            // cast does not check that the number names a defined member.
            plusPremiumTransaction.SubType = (TransactionSubType)_updaterValueHelper.GetInt(command.FieldValue);

            var plusPremiumHelper = _fendeVanKernel.Get<IPlusPremiumHelper>();
            var plusPremiumInformation = await plusPremiumHelper.GetPlusPremiumInformation(coverageToUpdate.PolicyId, dbContext);

            // Any amount set earlier is replaced on every type change. Unlike the amount updater,
            // there is no solve-by-payment check and no minimum, and no save happens here.
            plusPremiumTransaction.Amount = plusPremiumInformation.MaxAmount;

            return new CoverageUpdaterInformation();
        }
    }
}
