/*
 * Reads values from a policy's calculation results, fetched by policy ID through the injected
 * helper, and returns them as DataItem objects, flags or decimal lists. Each public read first
 * gets the policy's CalcResponse and then looks a key up in its Results dictionary. Scalar and
 * policy-flag reads fetch it asynchronously, while GetValue and the array reads fetch it
 * synchronously. A missing response or key gives null, false or an empty list rather than an
 * error. Entity-level reads either build a suffixed key or branch on EntityType before the lookup.
 */
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Infrastructure;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Responses.DataProviders
{
    public partial class DataProvider : IDataProvider
    {
        /// <summary>
        /// Every lookup in this class starts from the CalcResponse this helper returns for a policy
        /// ID.
        /// </summary>
        private readonly IDataProviderHelper _dataProviderHelper;

        public DataProvider(IDataProviderHelper dataProviderHelper)
        {
            _dataProviderHelper = dataProviderHelper;
        }

        /// <summary>
        /// Looks up calcKey exactly as given, without the suffix that GetValue adds, so entityType
        /// only labels the returned item.
        /// </summary>
        public async Task<DataItem> GetScalarValue(int policyId, string calcKey, EntityType entityType = EntityType.Policy)
        {
            DataItem returnValue = null;
            var calcResponse = await _dataProviderHelper.GetCalcResponse(policyId);

            if (calcResponse != null)
            {
                returnValue = GetScalarValueForCalcVariable(calcResponse, entityType, calcKey);
            }

            return returnValue;
        }

        /// <summary>
        /// Copies the stored type and value into a new DataItem headed by the key. It returns null
        /// when the key is absent, and callers treat that as no value.
        /// </summary>
        private DataItem GetScalarValueForCalcVariable(CalcResponse calcResponse, EntityType entityType, string calcKey)
        {
            DataItem returnValue = null;

            if (calcResponse.Results.ContainsKey(calcKey))
            {
                var val = calcResponse.Results[calcKey];

                returnValue = new DataItem()
                {
                    HeaderKey = calcKey,
                    EntityType = entityType,
                    TypeOfValue = val.TypeOfValue,
                    Value = val.Value
                };
            }

            return returnValue;
        }

        public DataItem GetValue(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.Policy)
        {
            DataItem returnValue = null;

            // Entity-level results are looked up under suffixed names, so the key is rewritten
            // first and HeaderKey below holds the suffixed form.
            calcKey = SuffixedCalcKey(calcKey, entityId, entityType);

            var calcResponse = _dataProviderHelper.GetCalcResponseSync(policyId);

            if (calcResponse != null)
            {
                CalcResponseResultValue result = null;

                if (calcResponse.Results.TryGetValue(calcKey, out result))
                {
                    returnValue = new DataItem()
                    {
                        HeaderKey = calcKey,
                        EntityType = entityType,
                        TypeOfValue = result.TypeOfValue,
                        Value = result.Value
                    };
                }
            }

            return returnValue;
        }

        /// <summary>
        /// For example, ("Premium", 3, Insured) gives "Premium_Insured_3", Coverage gives
        /// "Premium_Coverage_3" and Projection gives "Premium_3". Policy, None and any other type
        /// return the key unchanged and ignore entityId.
        /// </summary>
        private static string SuffixedCalcKey(string calcKey, int entityId, EntityType entityType)
        {
            switch (entityType)
            {
                case EntityType.Insured:
                    return $"{calcKey}_{nameof(Insured)}_{entityId}";
                case EntityType.Coverage:
                    return $"{calcKey}_{nameof(Coverage)}_{entityId}";
                case EntityType.Projection:
                    return $"{calcKey}_{entityId}";
                default:
                    return calcKey;
            }
        }

        public async Task<bool> GetCalcFlag(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.Policy)
        {
            // Only policy-level flags can be read without an entity ID, so an ID of zero is
            // refused for any other entity type (None is the policy's, as IDataProvider's callers send it).
            if (entityId == 0 && entityType != EntityType.Policy && entityType != EntityType.None)
                throw new Exception("Entity ID is missing");

            // None and Policy both read the case-level result, and any other type without a case
            // here, such as Projection, throws.
            switch (entityType)
            {
                case EntityType.None:
                case EntityType.Policy:
                    return await GetCaseCalcFlag(policyId, calcKey);
                case EntityType.Insured:
                    return GetInsuredCalcFlag(policyId, entityId, calcKey);
                case EntityType.Coverage:
                    return GetCoverageCalcFlag(policyId, entityId, calcKey);
                default:
                    throw new Exception("Unmapped entity type");
            }       
        }

        private async Task<bool> GetCaseCalcFlag(int policyId, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponse = await _dataProviderHelper.GetCalcResponse(policyId);

            if (calcResponse != null)
            {
                returnValue = GetScalarValueForCalcVariable(calcResponse, EntityType.Policy, calcKey);
            }

            // Only an int value of exactly 1 is true. A missing key, any other int, or a value
            // stored with another type, even bool, reads as false.
            if (returnValue != null && returnValue.TypeOfValue == typeof(int))
                return (int)returnValue.Value == 1 ? true : false;

            return false;
        }

        private bool GetInsuredCalcFlag(int policyId, int insuredId, string calcKey)
        {
            // FlagTDBExceeded is answered with false without consulting the calculation, and any
            // other key throws NotImplementedException.
            switch(calcKey)
            {
                case "FlagTDBExceeded":
                    return false;
                default:
                    throw new NotImplementedException();
            }            
        }

        public Dictionary<string, IList<decimal>> GetArrayDecimalValues(int policyId, string[] calcKeys)
        {
            return GetArrayDecimalValues(policyId, string.Empty, calcKeys);
        }

        public Dictionary<string, IList<decimal>> GetArrayDecimalValues(int policyId, string scenario, string[] calcKeys)
        {
            //yupp, currently this does not have the scenario support, just the variable stuffs....
            var calcResponse = _dataProviderHelper.GetCalcResponseSync(policyId);
            Dictionary<string, IList<decimal>> returnValue = new Dictionary<string, IList<decimal>>();

            foreach (var key in calcKeys)
            {
                // With a null response, every key maps to an empty list instead of failing.
                var r = calcResponse != null ? GetScalarValueForCalcVariable(calcResponse, EntityType.Policy, key) : null;
                // The stored value must be an IList of boxed decimals. Cast<decimal> does not
                // convert, so int or double elements throw InvalidCastException when ToList
                // enumerates them.
                var list = r != null ? ((IList)r.Value).Cast<decimal>().ToList() : new List<decimal>();

                // Add throws ArgumentException if calcKeys repeats a key.
                returnValue.Add(key, list);
            }

            return returnValue;
        }
    }
}
