using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Extensions;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Responses.DataProviders
{
    /// <summary>
    /// The other half of the Quanedor data provider. The Quanedor results carry no scenario, so the
    /// scenario overloads read the same keys as the others.
    /// </summary>
    public partial class DataProvider
    {
        /// <summary>
        /// The age array the age overloads find their row in, as the product group providers name it.
        /// </summary>
        private const string AgeArrayCalcKey = "OUTPUT_YearlyCalendarAgeArray";
        private readonly CultureInfo _calcDefaultCulture = new CultureInfo("en-US");

        /// <summary>
        /// Every result of the calculation response, as a policy-level item under its own key.
        /// </summary>
        public async Task<List<DataItem>> GetAllValues(Policy policyEntity, bool isCompare = false)
        {
            var calcResponse = await _dataProviderHelper.GetCalcResponse(policyEntity.PolicyId);

            if (calcResponse == null)
                return new List<DataItem>();

            return calcResponse.Results.Keys.Select(key => GetScalarValueForCalcVariable(calcResponse, EntityType.Policy, key)).ToList();
        }

        public Task<List<DataItem>> GetAllValues(Policy policyEntity, string scenario, bool isCompare = false)
        {
            return GetAllValues(policyEntity, isCompare);
        }

        public DataItem GetScalarValueSync(int policyId, string calcKey, EntityType entityType = EntityType.Policy)
        {
            var calcResponse = _dataProviderHelper.GetCalcResponseSync(policyId);
            return calcResponse != null ? GetScalarValueForCalcVariable(calcResponse, entityType, calcKey) : null;
        }

        public Dictionary<double, object> GetArrayContentsForEntity(int policyId, string calcKey)
        {
            return ArrayContents(_dataProviderHelper.GetCalcResponseSync(policyId), calcKey);
        }

        public async Task<Dictionary<double, object>> GetArrayContentsForEntityAsync(int policyId, string calcKey)
        {
            return ArrayContents(await _dataProviderHelper.GetCalcResponse(policyId), calcKey);
        }

        /// <summary>
        /// Reads a stored map such as "{A1=2.5, A2=3}" as entity number and value (1 → 2.5, 2 → 3);
        /// an empty dictionary when there is no response or no result under the key.
        /// </summary>
        private Dictionary<double, object> ArrayContents(CalcResponse calcResponse, string calcKey)
        {
            var returnValue = new Dictionary<double, object>();

            if (calcResponse == null || !calcResponse.Results.ContainsKey(calcKey))
                return returnValue;

            foreach (var entityInfo in calcResponse.Results[calcKey].Value.ToString().Replace("{", "").Replace("}", "").Replace(" ", "").Split(',').Select(entity => entity.Split('=')))
            {
                returnValue.Add(double.Parse(entityInfo[0].StripNonNumbers()), double.Parse(entityInfo[1], NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, _calcDefaultCulture));
            }

            return returnValue;
        }

        public DataItem GetValue(int policyId, string calcKey, string scenario, int entityid = 0, EntityType entityType = EntityType.Policy)
        {
            return GetValue(policyId, calcKey, entityid, entityType);
        }

        /// <summary>
        /// Reads the same suffixed key as GetValue, from the response fetched asynchronously.
        /// </summary>
        public async Task<DataItem> GetValueAsync(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.Policy)
        {
            var calcResponse = await _dataProviderHelper.GetCalcResponse(policyId);

            return calcResponse != null ? GetScalarValueForCalcVariable(calcResponse, entityType, SuffixedCalcKey(calcKey, entityId, entityType)) : null;
        }

        public Task<DataItem> GetValueAsync(int policyId, string scenario, string calcKey, int entityid = 0, EntityType entityType = EntityType.Policy)
        {
            return GetValueAsync(policyId, calcKey, entityid, entityType);
        }

        /// <summary>
        /// The found value unboxed as T; a missing value throws.
        /// </summary>
        public T GetValue<T>(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.Policy)
        {
            var value = GetValue(policyId, calcKey, entityId, entityType);

            if (value == null)
                throw new System.Exception("Error getting data item.");

            return (T)value.Value;
        }

        public Dictionary<string, decimal?> GetValues(int policyId, int itemAtIndex, string[] calcKeys)
        {
            return InnerGetValues(_dataProviderHelper.GetCalcResponseSync(policyId), itemAtIndex, calcKeys);
        }

        public Dictionary<string, decimal?> GetValues(int policyId, string scenario, int itemAtIndex, string[] calcKeys)
        {
            return GetValues(policyId, itemAtIndex, calcKeys);
        }

        public Dictionary<string, decimal?> GetValuesForAge(int policyId, int age, string[] calcKeys)
        {
            var calcResponse = _dataProviderHelper.GetCalcResponseSync(policyId);
            return InnerGetValues(calcResponse, IndexOfAge(calcResponse, age), calcKeys);
        }

        public Dictionary<string, decimal?> GetValuesForAge(int policyId, string scenario, int age, string[] calcKeys)
        {
            return GetValuesForAge(policyId, age, calcKeys);
        }

        public async Task<Dictionary<string, decimal?>> GetValuesAsync(int policyId, int itemAtIndex, string[] calcKeys)
        {
            return InnerGetValues(await _dataProviderHelper.GetCalcResponse(policyId), itemAtIndex, calcKeys);
        }

        public Task<Dictionary<string, decimal?>> GetValuesAsync(int policyId, string scenario, int itemAtIndex, string[] calcKeys)
        {
            return GetValuesAsync(policyId, itemAtIndex, calcKeys);
        }

        public async Task<Dictionary<string, decimal?>> GetValuesForAgeAsync(int policyId, int age, string[] calcKeys)
        {
            var calcResponse = await _dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetValues(calcResponse, IndexOfAge(calcResponse, age), calcKeys);
        }

        public Task<Dictionary<string, decimal?>> GetValuesForAgeAsync(int policyId, string scenario, int age, string[] calcKeys)
        {
            return GetValuesForAgeAsync(policyId, age, calcKeys);
        }

        /// <summary>
        /// The row of the age in the age array; -1 when the age or the array is missing.
        /// </summary>
        private int IndexOfAge(CalcResponse calcResponse, int age)
        {
            var ages = calcResponse != null ? GetScalarValueForCalcVariable(calcResponse, EntityType.Policy, AgeArrayCalcKey) : null;
            return ages != null ? _dataProviderHelper.GetIndexOfItemInList(ages, age) : -1;
        }

        /// <summary>
        /// One entry per requested key: the decimal at the row, or null for a negative row, a
        /// missing response or a missing key.
        /// </summary>
        private Dictionary<string, decimal?> InnerGetValues(CalcResponse calcResponse, int itemAtIndex, string[] calcKeys)
        {
            var returnValue = new Dictionary<string, decimal?>();

            foreach (var calcKey in calcKeys)
            {
                var calcValue = itemAtIndex > -1 && calcResponse != null ? GetScalarValueForCalcVariable(calcResponse, EntityType.Policy, calcKey) : null;
                returnValue.Add(calcKey, calcValue != null ? _dataProviderHelper.GetValueFromList<decimal>(calcValue, itemAtIndex) : (decimal?)null);
            }

            return returnValue;
        }

        public Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId)
        {
            return GetCalcFlags(policyId, string.Empty, false);
        }

        public Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string scenario)
        {
            return GetCalcFlags(policyId, string.Empty, false);
        }

        public Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string scenario, string calcUniqueIdentifier, bool isElectIncome)
        {
            return GetCalcFlags(policyId, calcUniqueIdentifier, isElectIncome);
        }

        /// <summary>
        /// The validation message ids grouped by the transaction GUIDs (';'-separated) stored beside
        /// them. With an identifier given, only its messages are kept (and those marked "N/A" when
        /// isElectIncome is set).
        /// </summary>
        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string calcUniqueIdentifier, bool isElectIncome)
        {
            var guidFlag = new Dictionary<string, List<string>>();
            var calcResponse = await _dataProviderHelper.GetCalcResponse(policyId);
            var msgIDs = calcResponse != null ? GetScalarValueForCalcVariable(calcResponse, EntityType.Policy, "OUTPUT_ValidationMessageIDArray") : null;

            if (msgIDs == null)
                return guidFlag;

            var guids = GetScalarValueForCalcVariable(calcResponse, EntityType.Policy, "OUTPUT_ValidationMessageTransactionGUIDArray");
            var msgIdsFlag = (string[])msgIDs.Value;

            for (var i = 0; i < msgIdsFlag.Length; i++)
            {
                var guidValue = guids == null ? string.Empty : ((string[])guids.Value)[i];

                foreach (var guid in guidValue.Split(';').Where(guid => !string.IsNullOrWhiteSpace(guid)).Select(guid => guid.Trim()))
                {
                    if (!string.IsNullOrWhiteSpace(calcUniqueIdentifier) && guid != calcUniqueIdentifier && !(isElectIncome && guid == "N/A"))
                        continue;

                    if (!guidFlag.ContainsKey(guid))
                        guidFlag.Add(guid, new List<string>());

                    guidFlag[guid].Add(msgIdsFlag[i].Trim());
                }
            }

            return guidFlag;
        }

        /// <summary>
        /// A coverage flag is set when its result under the coverage's suffixed key is an int equal
        /// to 1.
        /// </summary>
        private bool GetCoverageCalcFlag(int policyId, int coverageId, string calcKey)
        {
            var returnValue = GetValue(policyId, calcKey, coverageId, EntityType.Coverage);
            return returnValue != null && returnValue.TypeOfValue == typeof(int) && (int)returnValue.Value == 1;
        }
    }
}
