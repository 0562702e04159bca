/*
 * Returns the feature opt products, either all of them or those applicable to one annuity. The
 * kernel resolves a feature opt product helper on each call, and that helper does the selection.
 * The overloads that take an id load the Annuity entity from the Customer schema context. They
 * then pass the entity, with the transaction type, to the overload that takes the entity, so all
 * three entry points reach the helper the same way.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.FeatureOptProducts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.DatabaseContexts;
using System.Threading.Tasks;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.FeatureOptProducts
{
    [Bind()]
    public class FeatureOptProductManager : IFeatureOptProductManager
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public FeatureOptProductManager(IFendeVanKernel fendeVanKernel, IFendeVanDbContextFactory dbContextFactory)
        {
            _fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// The helper comes from the kernel at call time rather than from the constructor, so each
        /// call uses whatever binding the kernel resolves then.
        /// </summary>
        public List<FeatureOptProduct> AllAvailableFeatureOptProducts(FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity)
        {
            return _fendeVanKernel.Get<IFeatureOptProductHelper>().RetrieveAllAvailableFeatureOptProducts();
        }

        public List<FeatureOptProduct> RetrieveApplicableFeatureOptProductsForAnnuity(int annuityId, TransactionType transactionType)
        {
            // FirstOrDefault yields null when no annuity has this id. That null goes on to the
            // helper as is, so the outcome for an unknown id depends on the helper.
            var annuityEntity = _dbContextFactory.Get(SchemaName.Customer).Annuities.FirstOrDefault(a => a.AnnuityId == annuityId);
            return RetrieveApplicableFeatureOptProductsForAnnuity(annuityEntity, transactionType);
        }

        public async Task<List<FeatureOptProduct>> RetrieveApplicableFeatureOptProductsForAnnuityAsync(int annuityId, TransactionType transactionType)
        {
            // This is the same lookup awaited through Entity Framework's FirstOrDefaultAsync. Only
            // the database read is asynchronous; the helper call that follows runs synchronously.
            var annuityEntity = await _dbContextFactory.Get(SchemaName.Customer).Annuities.FirstOrDefaultAsync(a => a.AnnuityId == annuityId);
            return RetrieveApplicableFeatureOptProductsForAnnuity(annuityEntity, transactionType);
        }

        /// <summary>
        /// All the per-annuity overloads converge here, so this is the single place where the
        /// helper receives the entity and the transaction type.
        /// </summary>
        public List<FeatureOptProduct> RetrieveApplicableFeatureOptProductsForAnnuity(Annuity annuityEntity, TransactionType transactionType)
        {
            return _fendeVanKernel.Get<IFeatureOptProductHelper>().RetrieveApplicableFeatureOptProductsForAnnuity(annuityEntity, transactionType);
        }
    }
}
