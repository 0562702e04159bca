/*
 * Returns the income payout product options, either all of them or those applicable to one
 * annuity. The kernel resolves an income payout product option helper on each call, and that
 * helper does the selection. The sync and async overloads that take an id load the Annuity entity
 * from the Customer schema context. Both then call the overload that takes the entity, which hands
 * the entity straight to the helper.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.IncomePayoutProductOptions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.IncomePayoutProductOptions
{
    [Bind()]
    public class IncomePayoutProductOptionManager : IIncomePayoutProductOptionManager
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public IncomePayoutProductOptionManager(IFendeVanKernel fendeVanKernel, IFendeVanDbContextFactory dbContextFactory)
        {
            _fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
        }

        public List<IncomePayoutProductOption> AllAvailableIncomePayoutProductOptions()
        {
            // Unlike the per-annuity methods, this call takes no annuity and passes no filter to
            // the helper.
            return _fendeVanKernel.Get<IIncomePayoutProductOptionHelper>().RetrieveAllAvailableIncomePayoutProductOptions();
        }

        public List<IncomePayoutProductOption> RetrieveApplicableIncomePayoutProductOptionsForAnnuity(int annuityId)
        {
            // FirstOrDefault returns null for an unknown id rather than throwing. The null entity
            // then goes on to the helper.
            var annuityEntity = _dbContextFactory.Get(SchemaName.Customer).Annuities.FirstOrDefault(a => a.AnnuityId == annuityId);

            return RetrieveApplicableIncomePayoutProductOptionsForAnnuity(annuityEntity);
        }

        public async Task<List<IncomePayoutProductOption>> RetrieveApplicableIncomePayoutProductOptionsForAnnuityAsync(int annuityId)
        {
            // The lookup is awaited through Entity Framework's FirstOrDefaultAsync. After the
            // entity loads, the same synchronous overload runs.
            var annuityEntity = await _dbContextFactory.Get(SchemaName.Customer).Annuities.FirstOrDefaultAsync(a => a.AnnuityId == annuityId);

            return RetrieveApplicableIncomePayoutProductOptionsForAnnuity(annuityEntity);
        }
        /// <summary>
        /// Every per-annuity path ends here, so any change to how the helper is called needs to
        /// happen in this one method.
        /// </summary>
        public List<IncomePayoutProductOption> RetrieveApplicableIncomePayoutProductOptionsForAnnuity(Annuity annuityEntity)
        {
            return _fendeVanKernel.Get<IIncomePayoutProductOptionHelper>().RetrieveApplicableIncomePayoutProductOptionsForAnnuity(annuityEntity);
        }
    }
}
