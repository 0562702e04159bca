/*
 * Gets a policy's CalcResponse, first from the per-policy cache and otherwise through the
 * illustration response helper, in async and sync forms that follow the same rules. A cached entry
 * is used only when each requested key and level is either omitted or equal to the one stored with
 * it. These methods never write to the cache. The remaining methods read DataItem values that may
 * hold either a single value or a list.
 */
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Illustration.Queries.Helpers;
using FendeVan.Core.Models;
using System.Threading.Tasks;
using FendeVan.Shared.Exceptions;
using System.Collections.Generic;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Engines.Illustration.Responses.Caches;
using AutoMapper.Configuration.Internal;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
    [Bind()]
    public class DataProviderHelper : IDataProviderHelper
    {
        private readonly IGetIllustrationResponseHelper _getIllustrationResponseHelper;
        private readonly ICalcResponseCache _calcResponseCache;

        public DataProviderHelper(IGetIllustrationResponseHelper getIllustrationResponseHelper,
            ICalcResponseCache calcResponseCache)
        {
            _getIllustrationResponseHelper = getIllustrationResponseHelper;
            _calcResponseCache = calcResponseCache;
        }
        
        public async Task<CalcResponse> GetCalcResponse(int policyId, string calcResponseKey = null, string illustrationLevel = null)
        {
            var calcResponseFromCache = _calcResponseCache.Get(policyId);
            if (calcResponseFromCache != null)
            {
                // Example: a cached entry with key "A" serves requests for "A" or for no key,
                // while a request for "B" falls through to a fresh query.
                if (string.IsNullOrEmpty(calcResponseKey) || calcResponseKey == calcResponseFromCache.CalcResponseKey)
                    if (string.IsNullOrEmpty(illustrationLevel) || illustrationLevel == calcResponseFromCache.IllustrationLevel)
                        return calcResponseFromCache.CalcResponse;
            }

            // The query carries the requested key and level as given, which may be null.
            return await _getIllustrationResponseHelper.GetAsync(new IllustrationResponseQuery()
            {
                PolicyId = policyId,
                IllustrationResponseKey = calcResponseKey,
                IllustrationLevel = illustrationLevel
            });
        }

        public CalcResponse GetCalcResponseSync(int policyId, string calcResponseKey = null, string illustrationLevel = null)
        {
            // This uses the same cache rule as GetCalcResponse, but the fallback goes through the
            // synchronous Get.
            var calcResponseFromCache = _calcResponseCache.Get(policyId);
            if (calcResponseFromCache != null)
            {
                if (string.IsNullOrEmpty(calcResponseKey) || calcResponseKey == calcResponseFromCache.CalcResponseKey)
                    if (string.IsNullOrEmpty(illustrationLevel) || illustrationLevel == calcResponseFromCache.IllustrationLevel)
                        return calcResponseFromCache.CalcResponse;
            }

            return _getIllustrationResponseHelper.Get(new IllustrationResponseQuery()
            {
                PolicyId = policyId,
                IllustrationResponseKey = calcResponseKey,
                IllustrationLevel = illustrationLevel
            });
        }
        
        public bool IsList(DataItem dataItem)
        {
            return dataItem != null && PrimitiveHelper.IsListType(dataItem.TypeOfValue);
        }

        public T GetValueFromList<T>(DataItem dataItem, int itemAtIndex)
        {
            // For a list, itemAtIndex picks the element and is not range-checked here. For a
            // single value the index is ignored and the value itself is cast. In both cases a T
            // that does not match throws InvalidCastException.
            if (IsList(dataItem))
                return (T)((System.Collections.IList)dataItem.Value)[itemAtIndex];
            return (T)dataItem.Value;
        }

        public int GetIndexOfItemInList(DataItem dataItem, object value)
        {
            // A null item or a single value is reported as being at position 0. For a list,
            // IList.IndexOf returns -1 when the value is not found.
            if (!IsList(dataItem))
                return 0;

            return ((System.Collections.IList)dataItem.Value).IndexOf(value);
        }
    }
}
