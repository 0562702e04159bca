/*
 * Reads a yes/no calculation flag for a policy. It builds a header for the variable through a key
 * helper resolved from the kernel at call time, fetches the value through the base data provider,
 * and treats only the integer 1 as true.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
    [Bind()]
    public class CalcFlagDataProviderHelper : ICalcFlagDataProviderHelper
    {
        private readonly Shared.Infrastructure.Ninject.IFendeVanKernel _fendeVanKernel;
        private readonly IBaseDataProvider _baseDataProvider;

        public CalcFlagDataProviderHelper(Shared.Infrastructure.Ninject.IFendeVanKernel fendeVanKernel,
            IBaseDataProvider baseDataProvider)
        {
            _fendeVanKernel = fendeVanKernel;
            _baseDataProvider = baseDataProvider;
        }

        public async Task<bool> GetCalcFlag(int policyId, string calcVariable)
        {
            ICalcKeysProviderHelper calcKeysProvider = _fendeVanKernel.TryGet<ICalcKeysProviderHelper>();
            // When no key helper can be resolved, the flag is reported as false instead of
            // failing.
            if (calcKeysProvider == null) { return false; }
            Core.Engines.Illustration.Responses.DataProviders.DataItemHeader header = calcKeysProvider.GetDataItemHeader(calcVariable, false);
            var result = await _baseDataProvider.GetValueAsync(policyId, header);
            // A value that is not an int, or any int other than 1 (for example 0 or 2), yields
            // false.
            return result.TryGetValue(out int value) && value == 1;
        }
    }
}
