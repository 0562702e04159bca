/*
 * Turns a calculation response into DataItem objects, one per requested DataItemHeader, copying
 * the header's identity fields and the result's type and value. Each public method accepts an
 * already loaded CalcResponse and asks the injected helper to fetch one by policy id, response key
 * and illustration level only when none is passed, so a caller that already holds a response
 * avoids a second fetch. The synchronous and asynchronous variants differ only in which helper
 * call they make. The list variants share PopulateDataItems, while the single-value variants build
 * their item inline.
 */
namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using FendeVan.Core.Engines.Illustration.Responses.Helpers;
    using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Models;

    [Bind]
    public class BaseDataProvider : IBaseDataProvider
    {
        /// <summary>
        /// Supplies calculation responses when the caller passes none, through GetCalcResponseSync
        /// or the awaitable GetCalcResponse.
        /// </summary>
        private readonly IDataProviderHelper _dataProviderHelper;

        public BaseDataProvider(IDataProviderHelper dataProviderHelper)
        {
            this._dataProviderHelper = dataProviderHelper;
        }

        /// <inheritdoc />
        public List<DataItem> GetAllValues(int policyId, List<DataItemHeader> calcKeys, string calcResponseKey = null, string illustrationLevel = null, CalcResponse calcResponse = null)
        {
            var returnList = new List<DataItem>();

            if (calcResponse == null)
            {
                calcResponse = this._dataProviderHelper.GetCalcResponseSync(policyId, calcResponseKey, illustrationLevel);
            }

            // An unavailable response and an empty key list both give an empty list, never null.
            // calcKeys itself must not be null, since Any is called on it.
            if (calcResponse == null || !calcKeys.Any())
            {
                return returnList;
            }

            // Fills returnList in place, in calcKeys order.
            this.PopulateDataItems(calcResponse, calcKeys, returnList);

            return returnList;
        }

        /// <inheritdoc />
        public async Task<List<DataItem>> GetAllValuesAsync(int policyId, List<DataItemHeader> calcKeys, string calcResponseKey = null, string illustrationLevel = null, CalcResponse calcResponse = null)
        {
            var returnList = new List<DataItem>();

            if (calcResponse == null)
            {
                calcResponse = await this._dataProviderHelper.GetCalcResponse(policyId, calcResponseKey, illustrationLevel);
            }

            // Same empty-list rule as the synchronous version.
            if (calcResponse == null || !calcKeys.Any())
            {
                return returnList;
            }

            this.PopulateDataItems(calcResponse, calcKeys, returnList);

            return returnList;
        }

        /// <inheritdoc />
        public DataItem GetValue(int policyId, DataItemHeader calcKey, string calcResponseKey = null, string illustrationLevel = null, CalcResponse calcResponse = null)
        {

            if (calcResponse == null)
            {
                calcResponse = this._dataProviderHelper.GetCalcResponseSync(policyId, calcResponseKey, illustrationLevel);
            }

            // A missing key gives null here, unlike the list methods, which return an empty-list
            // item for it.
            if (calcResponse == null || !calcResponse.Results.ContainsKey(calcKey.CalcResponseKey))
            {
                return null;
            }

            var value = calcResponse.Results[calcKey.CalcResponseKey];

            // A key that is present but holds a null result still yields an item, with null
            // TypeOfValue and Value. Scenario and IsPercentage are not copied on this path.
            return new DataItem
            {
                HeaderKey = calcKey.HeaderKey,
                EntityType = calcKey.EntityType,
                EntityId = calcKey.EntityId,
                TypeOfValue = value?.TypeOfValue,
                Value = value?.Value,
                IsFixed = calcKey.IsFixed
            };
        }

        /// <inheritdoc />
        public async Task<DataItem> GetValueAsync(int policyId, DataItemHeader calcKey, string calcResponseKey = null, string illustrationLevel = null, CalcResponse calcResponse = null)
        {
            if (calcResponse == null)
            {
                calcResponse = await this._dataProviderHelper.GetCalcResponse(policyId, calcResponseKey, illustrationLevel);
            }

            // Same lookup and null rules as GetValue; only the response fetch is awaited.
            if (calcResponse == null || !calcResponse.Results.ContainsKey(calcKey.CalcResponseKey))
            {
                return null;
            }

            var value = calcResponse.Results[calcKey.CalcResponseKey];

            return new DataItem
            {
                HeaderKey = calcKey.HeaderKey,
                EntityType = calcKey.EntityType,
                EntityId = calcKey.EntityId,
                TypeOfValue = value?.TypeOfValue,
                Value = value?.Value,
                IsFixed = calcKey.IsFixed
            };
        }

        /// <summary>
        /// Appends one item per key, in key order, except for keys whose result exists but is null,
        /// which are dropped. Example: keys A, B and C with Results {A: r, B: null} give an item
        /// for A carrying r's value and an item for C holding an empty List&lt;decimal&gt;; B is
        /// omitted, so the list can be shorter than calcKeys.
        /// </summary>
        private void PopulateDataItems(CalcResponse calcResponse, List<DataItemHeader> calcKeys, List<DataItem> returnList)
        {
            foreach (var calcKey in calcKeys)
            {
                // The result is not found. This is difference from the value may not be calculated. In this situation, it provides the empty result.
                if (!calcResponse.Results.ContainsKey(calcKey.CalcResponseKey))
                {
                    returnList.Add(new DataItem
                    {
                        HeaderKey = calcKey.HeaderKey,
                        EntityType = calcKey.EntityType,
                        EntityId = calcKey.EntityId,
                        TypeOfValue = typeof(List<decimal>),
                        Value = new List<decimal>(),
                        Scenario = calcKey.Scenario,
                        IsPercentage = calcKey.IsPercentage,
                        IsFixed = calcKey.IsFixed
                    });
                    continue;
                }
                
                var calcResult = calcResponse.Results[calcKey.CalcResponseKey];

                if (calcResult == null)
                {
                    continue;
                }

                returnList.Add(new DataItem
                {
                    HeaderKey = calcKey.HeaderKey,
                    EntityType = calcKey.EntityType,
                    EntityId = calcKey.EntityId,
                    TypeOfValue = calcResult.TypeOfValue,
                    Value = calcResult.Value,
                    Scenario = calcKey.Scenario,
                    IsPercentage = calcKey.IsPercentage,
                    IsFixed = calcKey.IsFixed
                });
            }
        }
    }
}
