/*
 * Collects all calculated values for a policy. It first looks for a calc keys provider bound to
 * the policy's product group and product code. When one exists, its ordered keys drive a generic
 * read of the stored values; otherwise a product-specific data provider reads the values directly.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Tools.Common;
using FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders;

namespace FendeVan.Core.Workflows.Tools.Queries.Helpers
{
    [Bind]
    public class GetCalcResultsHelper : IGetCalcResultsHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IBaseDataProvider _baseDataProvider;

        public GetCalcResultsHelper(IFendeVanKernel fendeVanKernel, IBaseDataProvider baseDataProvider)
        {
            _fendeVanKernel = fendeVanKernel;
            _baseDataProvider = baseDataProvider;
        }

        public async Task<List<DataItem>> Get(Policy policyEntity, IllustrationPersistenceInformation illustrationPersistenceInformation)
        {
            // The product group code is cast to int? and used as a lookup key together with the
            // product code. TryGet gives null when no provider is bound.
            var calcKeysProvider = _fendeVanKernel.TryGet<ICalcKeysProvider>((int?) policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);

            if (calcKeysProvider != null)
            {
                // The same response key selects both these keys and the stored values read next.
                var calcKeys = await calcKeysProvider.GetAllOrderedListOfCalcKeys(policyEntity, null, illustrationPersistenceInformation.IllustrationResponseKey);

                return await _baseDataProvider.GetAllValuesAsync(policyEntity.PolicyId,
                                                          calcKeys,
                                                          illustrationPersistenceInformation.IllustrationResponseKey);
            }

            // The fallback path ignores illustrationPersistenceInformation and reads values from
            // the policy entity alone.
            var dataProvider = _fendeVanKernel.TryGet<IDataProvider>((int?) policyEntity.PolicyProductGroupCode,
                                                                                           policyEntity.PolicyProductCode);

            var response = await dataProvider.GetAllValues(policyEntity);

            return response;
        }
    }
}
