/*
 * Returns the feature products for a feature mapping code, either all of them or those applicable
 * to one annuity. The kernel resolves a feature product helper on each call, and that helper does
 * the selection. The id-based overloads load the Annuity entity from the Customer schema context
 * and then delegate to the overload that takes the entity. That overload also passes the policy
 * product from the BaseProductManager base class, which is built on the current information
 * service.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.FeatureProducts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.DatabaseContexts;
using System.Threading.Tasks;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.FeatureProducts
{
    [Bind()]
    public class FeatureProductManager : BaseProductManager, IFeatureProductManager
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        /// <summary>
        /// The current information service goes only to the base class, which InnerGetPolicyProduct
        /// relies on. The kernel and the context factory are kept here.
        /// </summary>
        public FeatureProductManager(ICurrentInformationService currentInformationService, IFendeVanKernel fendeVanKernel, IFendeVanDbContextFactory dbContextFactory) : base(currentInformationService)
        {

            _fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
        }

        public List<FeatureProduct> AllAvailableFeatureProducts(FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity)
        {
            // The mapping code, Annuity by default, is passed through unchanged to choose which
            // feature products the helper returns.
            return _fendeVanKernel.Get<IFeatureProductHelper>().RetrieveAllAvailableFeatureProducts(featureMappingCode);
        }

        public List<FeatureProduct> RetrieveApplicableFeatureProductsForAnnuity(int annuityId, FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity)
        {
            // If no annuity has this id, the entity is null and is still passed on. How that case
            // is handled rests with the helper.
            var annuityEntity = _dbContextFactory.Get(SchemaName.Customer).Annuities.FirstOrDefault(a => a.AnnuityId == annuityId);
            return RetrieveApplicableFeatureProductsForAnnuity(annuityEntity, featureMappingCode);
        }

        public async Task<List<FeatureProduct>> RetrieveApplicableFeatureProductsForAnnuityAsync(int annuityId, FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity)
        {
            // This async variant awaits only the entity load through FirstOrDefaultAsync. The rest
            // of the work runs synchronously in the entity overload.
            var annuityEntity = await _dbContextFactory.Get(SchemaName.Customer).Annuities.FirstOrDefaultAsync(a => a.AnnuityId == annuityId);
            return RetrieveApplicableFeatureProductsForAnnuity(annuityEntity, featureMappingCode);
        }

        public List<FeatureProduct> RetrieveApplicableFeatureProductsForAnnuity(Annuity annuityEntity, FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity)
        {
            // InnerGetPolicyProduct is evaluated on every call, so the helper gets the policy
            // product that the base class yields at that moment.
            return _fendeVanKernel.Get<IFeatureProductHelper>().RetrieveApplicableFeatureProductsForAnnuity(annuityEntity, featureMappingCode, InnerGetPolicyProduct());
        }
    }
}
