/*
 * Reads one policy's calculation response, fetched by policy id through the injected helper, and
 * turns entries of its Results map into DataItem objects, dictionaries or lists. Every lookup
 * builds its key as scenario plus separator plus variable name. A missing key gives a null, empty
 * or skipped entry, except in the two array-content parsers, which index Results directly.
 * Blocking methods use GetCalcResponseSync and async ones await GetCalcResponse; apart from that
 * fetch, each pair shares the same private helpers. Yearly values are picked by index, either
 * given by the caller or found by locating an age in the yearly age array. Validation message ids
 * are grouped by transaction GUID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders.ProductGroups {
    /// <summary>
    /// Implements IDataProvider for this product group. It holds only the helper, the default
    /// scenario name and the key separator, all set once in the constructor, so one instance can
    /// serve many policies.
    /// </summary>
    public class TalbeRioDataProvider : IDataProvider {
        private readonly IDataProviderHelper dataProviderHelper;
        /// <summary>
        /// Scenario prefix used by every overload that takes no scenario. The scalar lookups, the
        /// array-content parsers and the age-array search always use it, even when a caller passes
        /// another scenario.
        /// </summary>
        private readonly string baseScenario;
        /// <summary>
        /// Placed between scenario and variable name by CalcKey. It must match the separator the
        /// calculation results were keyed with, or every lookup misses.
        /// </summary>
        private readonly string calcKeySeparator;
        /// <summary>
        /// Fixed culture for the array-content parsers, so '.' is read as the decimal point
        /// whatever the current thread's culture is.
        /// </summary>
        private readonly CultureInfo calcDefaultCulture = new CultureInfo("en-US");
        private readonly Common.Logging.ILog log = Common.Logging.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Stores the three settings unchanged; nothing is fetched until a lookup method runs.
        /// </summary>
        public TalbeRioDataProvider(IDataProviderHelper dataProviderHelper, string baseScenario, string calcKeySeparator) {
            this.dataProviderHelper = dataProviderHelper;
            this.baseScenario = baseScenario;
            this.calcKeySeparator = calcKeySeparator;
        }
        
        /// <summary>
        /// Appends one DataItem per listed output array for the given scenario, in the order
        /// written, so the list order follows this sequence. A key absent from Results is skipped
        /// silently, which moves later entries forward instead of leaving a gap. HeaderKey is the
        /// bare variable name, without the scenario prefix.
        /// </summary>
        private void PopulateListFromCalcResponse(Policy policyEntity, string scenario, List<DataItem> list, CalcResponse calcResponse) {
			
            //Year
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_CalendarYearArray");

            //Policy Year
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray");

            //J: Inv Info
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_InvYearly_RORArray");

            //K: Inv Deposit Info
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Inv_DepositArray");

            //L: Sum Inv Deposit Info
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_SUM_Inv_DepositArray");

            //M: Inv Transfer Info
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_UI_Estate_TransferINArray");

			//N: Inv Transfer Info
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_UI_Pension_TransferINArray");

            //O: BoY Market value
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_InvBoy_MarketValueArray");

            //P: Inv Info
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Inv_AdHocArray");

            //Q: Inv Info
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Inv_RRIFPaymentArray");

            //R: Inv Info
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Inv_TotalYearlyWithdrawalArray");

            //S: Sum Total Withdrawal
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_SUM_Inv_TotalWithdrawalArray");

            //T: Inv Info
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Inv_MarketValueArray");

            //U: Inv Info
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Inv_DeathBenefitArray");

            //V: Inv Info
			GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Inv_MaturityBenefitArray");

            //W: Inv Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Inv_AdHocWithdrawalGuidanceArray");

            //X: Estate Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_EstateYearly_RORArray");

            //Y: Estate Deposit Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Estate_DepositArray");

            //Z: Transfer Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Estate_TransferINArray");

            //AA: Sum Transfer Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_SUM_Estate_TransferINArray");

            //AB: Sum Estate
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_SUM_Estate_DepositArray");

            // Same lookup for the estate Boy market value array; like every call here, it adds
            // nothing when the key is absent.
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_EstateBoy_MarketValueArray");

            //AD: Estate Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Estate_AdHocArray");

            //AE: Estate Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Estate_RRIFPaymentArray");

            //AF: Estate Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Estate_TotalYearlyWithdrawalArray");

            //AG: Estate Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_SUM_Estate_TotalWithdrawalArray");

            //AH: Estate Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Estate_MarketValueArray");

            //AI: Estate Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Estate_DeathBenefitArray");

            //AJ: Estate Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Estate_MaturityBenefitArray");

            //AK: Estate Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Estate_AdHocWithdrawalGuidanceArray");

            //AL: Pension Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_PensionYearly_RORArray");

            //AM: Pension Deposit Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Pension_DepositArray");

            //AN: Pension Transfer Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Pension_TransferINArray");

            //AO: Sum Transfer Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_SUM_Pension_TransferINArray");

            //AP: Sum Pension Deposit Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_SUM_Pension_DepositArray");

            //AQ: BoY Market Value Pension Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_PensionBoy_MarketValueArray");

            //AR: GI Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_GI_ElectionArray");

            //AS: Pension Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Pension_AdHocArray");

            //AT: Pension Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Pension_ProjectionLineArray");

            //AU: Pension GI Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_YearlyGIAmountArray");

            //AV: Pension GI Amount
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_YearlyMonthlyGIAmountArray");

            //AW: GI Deposit Ratio Name
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_GIDepositRatioArray");

            //AX: GI Ratio Amount
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_SUM_GI_AmountArray");

            //AY: Pension Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Pension_RRIFPaymentArray");

            //AZ: Pension Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Pension_TotalYearlyWithdrawalArray");

            //BA: Pension Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_SUM_Pension_TotalWithdrawalArray");

            //BB: Pension Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Pension_MarketValueArray");

            //BC: Pension Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Pension_DeathBenefitArray");

            //BD: Pension Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Pension_MaturityBenefitArray");

            //BE: Pension Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Pension_AdHocWithdrawalGuidanceArray");

            //BF: Total Deposit Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Total_DepositArray");

            //BG: Total Deposit Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Total_SUM_DepositArray");

            //BH: Total Information
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_TotalBoy_MarketValueArray");

            //BI: Total Information
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Total_AdHocArray");

            //BJ: GI Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_UI_YearlyGIAmountArray");

            //BK: GI Info
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_UI_YearlyMonthlyGIAmountArray");

            //BL: Total Information
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Total_RRIFPaymentArray");

            //BM: Total Information
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Total_TotalYearlyWithdrawalArray");

            //BN: Total Information
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_SUM_Total_TotalYearlyWithdrawalArray");

            //BO: Total Information
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Total_MarketValueArray");

            //BP: Total Information
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Total_DeathBenefitArray");

            //BQ: Total Information
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OUTPUT_Total_MaturityBenefitArray");
        }

        /// <summary>
        /// Only EntityType.None is served. A non-None type throws "Entity ID is missing" when
        /// entityId is 0, and "Unmapped entity type" otherwise; entityId plays no part for None.
        /// </summary>
        public async Task<Boolean> GetCalcFlag(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None) {
            if (entityId == 0 && entityType != EntityType.None) throw new Exception("Entity ID is missing");
            switch (entityType) {
                case EntityType.None: {
                    return await GetCaseCalcFlag(policyId, calcKey);
                }
                default: throw new Exception("Unmapped entity type");
            }
        }
        
        /// <summary>
        /// Returns true only when the base-scenario value exists, its recorded TypeOfValue is int
        /// and it equals 1. A null response, a missing key, another recorded type (for example
        /// double 1.0) or any other integer gives false.
        /// </summary>
        private async Task<bool> GetCaseCalcFlag(int policyId, string calcKey) {
            DataItem returnValue = null;
            // Awaits the helper's fetch for this policy id; every public method starts with such a
            // fetch.
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null) {
                returnValue = GetScalarValueForCalcVariable(calcResponse, EntityType.None, calcKey);
            }
            // The TypeOfValue check runs before the int cast, so a value of another type never
            // reaches the cast.
            if (returnValue != null && returnValue.TypeOfValue == typeof(int)) {
                return (int)returnValue.Value == 1;
            }
            return false;
        }

        /// <summary>
        /// Shorthand that fills the list from the base scenario.
        /// </summary>
        public async Task<List<DataItem>> GetAllValues(Policy policyEntity, bool isCompare = false) {
            return await GetAllValues(policyEntity, baseScenario, isCompare);
        }

        /// <summary>
        /// policyEntity must be non-null, because its PolicyId is read before anything else. A null
        /// response yields an empty list.
        /// </summary>
        public async Task<List<DataItem>> GetAllValues(Policy policyEntity, string scenario, bool isCompare = false) {
            var returnValue = new List<DataItem>();
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyEntity.PolicyId);
            if (calcResponse != null) {
                // The list is filled first, in PopulateListFromCalcResponse order; header keys are
                // rewritten for payment mode only afterwards, so FilterModalKeys must run after
                // population.
                PopulateListFromCalcResponse(policyEntity, scenario, returnValue, calcResponse);
                FilterModalKeys(policyEntity, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Unlike GetValue, this reads the base scenario only and accepts any entityType without
        /// checking it, copying it onto the item. It returns null when the response or the key is
        /// missing.
        /// </summary>
        public async Task<DataItem> GetScalarValue(int policyId, string calcKey, EntityType entityType = EntityType.None) {
            DataItem returnValue = null;
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);

            if (calcResponse != null) {
                returnValue = GetScalarValueForCalcVariable(calcResponse, entityType, calcKey);
            }
            return returnValue;
        }


        /// <summary>
        /// Blocking version of GetScalarValue, read from the same calculation response.
        /// </summary>
        public DataItem GetScalarValueSync(int policyId, string calcKey, EntityType entityType = EntityType.None)
        {
            // Same lookup as the async version, but blocks on the helper's synchronous fetch.
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            return calcResponse != null ? GetScalarValueForCalcVariable(calcResponse, entityType, calcKey) : null;
        }

        /// <summary>
        /// Always keys on baseScenario, whatever scenario the caller works with elsewhere.
        /// </summary>
        private DataItem GetScalarValueForCalcVariable(CalcResponse calcResponse, EntityType entityType, String calcKey) {
            // ContainsKey is tested first, so a missing variable returns null instead of making
            // the indexer throw.
            if (!calcResponse.Results.ContainsKey(CalcKey(baseScenario, calcKey))) return null;
            var item = calcResponse.Results[CalcKey(baseScenario, calcKey)];
            return new DataItem {
                HeaderKey = calcKey,
                EntityType = entityType,
                TypeOfValue = item.TypeOfValue,
                Value = item.Value
            };
        }

        /// <summary>
        /// Scenario-free overload. Its parameter order (policyId, calcKey, scenario) differs from
        /// GetValueAsync's (policyId, scenario, calcKey), so both strings must go into the right
        /// slots.
        /// </summary>
        public DataItem GetValue(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None) {
            return GetValue(policyId, calcKey, baseScenario, entityId, entityType);
        }

        /// <summary>
        /// Same entity-type gate as GetCalcFlag. For None it blocks on GetCalcResponseSync through
        /// GetCaseValue.
        /// </summary>
        public DataItem GetValue(int policyId, string calcKey, string scenario, int entityId = 0, EntityType entityType = EntityType.None) {
            if (entityId == 0 && entityType != EntityType.None) throw new Exception("Entity ID is missing");
            switch (entityType) {
                case EntityType.None: {
                    return GetCaseValue(policyId, scenario, calcKey);
                }
                default: throw new Exception("Unmapped entity type");
            }
        }

        /// <summary>
        /// Forwards baseScenario into the scenario slot, which comes before calcKey in the async
        /// overload.
        /// </summary>
        public async Task<DataItem> GetValueAsync(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None) {
            return await GetValueAsync(policyId, baseScenario, calcKey, entityId, entityType);
        }

        /// <summary>
        /// Async twin of GetValue with the same gate; it returns null when the response or the key
        /// is missing.
        /// </summary>
        public async Task<DataItem> GetValueAsync(int policyId, string scenario, string calcKey, int entityId = 0, EntityType entityType = EntityType.None) {
            if (entityId == 0 && entityType != EntityType.None) throw new Exception("Entity ID is missing");
            switch (entityType) {
                case EntityType.None: {
                    return await GetCaseValueAsync(policyId, scenario, calcKey);
                }
                default: throw new Exception("Unmapped entity type");
            }
        }
        
        /// <summary>
        /// Blocking helper for GetValue; a null response gives null without any lookup.
        /// </summary>
        private DataItem GetCaseValue(int policyId, string scenario, string calcKey) {
            DataItem returnValue = null;
            CalcResponse calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            if (calcResponse != null) {
                returnValue = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, calcKey);
            }
            return returnValue;
        }

        /// <summary>
        /// Awaiting twin of GetCaseValue; the two differ only in how the response is fetched.
        /// </summary>
        private async Task<DataItem> GetCaseValueAsync(int policyId, string scenario, string calcKey) {
            DataItem returnValue = null;
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null) {
                returnValue = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, calcKey);
            }
            return returnValue;
        }
        
        /// <summary>
        /// List-filling variant used by PopulateListFromCalcResponse. It adds nothing for a missing
        /// key and dereferences calcResponse without a null test, so it relies on its caller
        /// checking first, as GetAllValues does.
        /// </summary>
        private void GetValueForCalcVariable(string scenario, List<DataItem> list, CalcResponse calcResponse, EntityType entityType, String calcKey) {
            if (!calcResponse.Results.ContainsKey(CalcKey(scenario, calcKey))) return;
            var item = calcResponse.Results[CalcKey(scenario, calcKey)];
            var dataItem = new DataItem {
                HeaderKey = calcKey,
                EntityType = entityType,
                TypeOfValue = item.TypeOfValue,
                Value = item.Value
            };
            list.Add(dataItem);
        }

        /// <summary>
        /// Returning variant. Unlike the list version it tolerates a null response, which lets the
        /// age lookups, InnerGetCalcFlags and GetArrayDecimalValues pass a response they never
        /// checked.
        /// </summary>
        private DataItem GetValueForCalcVariable(string scenario, CalcResponse calcResponse, EntityType entityType, String calcKey) {
            if (calcResponse == null || !calcResponse.Results.ContainsKey(CalcKey(scenario, calcKey))) return null;
            var item = calcResponse.Results[CalcKey(scenario, calcKey)];
            return new DataItem {
                HeaderKey = calcKey,
                EntityType = entityType,
                TypeOfValue = item.TypeOfValue,
                Value = item.Value
            };
        }

        /// <summary>
        /// Rewrites every header key in place according to the policy's payment mode. With Monthly,
        /// "OUTPUT_ModalX" becomes "OUTPUT_MonthlyX"; with Annually it becomes "OUTPUT_YearlyX".
        /// Any other mode, a null policy or an empty list leaves the keys unchanged.
        /// </summary>
        private void FilterModalKeys(Policy policyEntity, List<DataItem> list) {
            if (policyEntity == null) return;
            if (!list.Any()) return;
            // PaymentMode is cast to the enum, so its numeric value must match one of the enum's
            // members for either rename to apply.
            switch ((PaymentMode)policyEntity.PaymentMode) {
                case PaymentMode.Monthly:
                    // Replace changes every occurrence of "Modal" in a key, not only the first.
                    list.ForEach(d => d.HeaderKey = d.HeaderKey.Replace("Modal", "Monthly"));
                    break;
                case PaymentMode.Annually:
                    list.ForEach(d => d.HeaderKey = d.HeaderKey.Replace("Modal", "Yearly"));
                    break;
            }
        }

        /// <summary>
        /// Turns text such as "{1=10.5, 2=20}" into ["1=10.5", "2=20"] by deleting braces and
        /// spaces and splitting on commas. A value with commas of its own would be split apart.
        /// </summary>
        private static string[] SingleStringToArray(String value) {
            return value.Replace("{", "").Replace("}", "").Replace(" ", "").Split(',');
        }
        
        /// <summary>
        /// Parses the base-scenario text value of calcKey into a map from numeric entity key to
        /// double. Unlike the blocking version, the PPB entry is left out and is not added to the
        /// other values. A null response gives an empty map, but otherwise the key must exist in
        /// Results.
        /// </summary>
        public async Task<Dictionary<Double, Object>> GetArrayContentsForEntityAsync(int policyId, string calcKey) {
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            Dictionary<Double, Object> result = new Dictionary<Double, Object>();
            if (calcResponse == null) return result;
            string[] arrayOfValues = SingleStringToArray(calcResponse.Results[CalcKey(baseScenario, calcKey)].Value.ToString());
            // Each piece is split on '='. Index 0 is the entity name, reduced by StripNonNumbers
            // before parsing, and index 1 is its value, so every piece needs an '='.
            foreach (string[] entityInfo in arrayOfValues.Select(entity => entity.Split('=')).Where(entityInfo => entityInfo[0] != "PPB")) {
                // The number styles leave out AllowLeadingSign, so a value must be unsigned to
                // parse. Two pieces with the same numeric key make Add throw ArgumentException.
                result.Add(double.Parse(entityInfo[0].StripNonNumbers()), double.Parse(entityInfo[1], NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, calcDefaultCulture));
            }
            return result;
        }

        /// <summary>
        /// Blocking variant that also adds the PPB value to every other entry. Example: "{1=10.5,
        /// 2=20, PPB=3}" gives a PPB of 3, then {1: 13.5, 2: 23}. With no PPB piece the offset
        /// stays 0.00.
        /// </summary>
        public Dictionary<Double, Object> GetArrayContentsForEntity(int policyId, string calcKey) {
            CalcResponse calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            var returnValue = new Dictionary<Double, Object>();
            if (calcResponse == null) return returnValue;
            var arrayOfValues = SingleStringToArray(calcResponse.Results[CalcKey(baseScenario, calcKey)].Value.ToString());
            // The PPB piece is found by exact name before the loop, so its value is known when
            // each entry is added; only the first match counts.
            var ppbEntityObj = arrayOfValues.FirstOrDefault(v => v.Split('=')[0].Equals("PPB"));
            double ppbEntity = 0.00;
            if (ppbEntityObj != null) {
                ppbEntity = double.Parse(ppbEntityObj.Split('=')[1], NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, calcDefaultCulture);
            }
            // The same filter as in the async version keeps PPB itself out of the result.
            foreach (var entityInfo in arrayOfValues.Select(entity => entity.Split('=')).Where(entityInfo => entityInfo[0] != "PPB")) {
                returnValue.Add(double.Parse(entityInfo[0].StripNonNumbers()), double.Parse(entityInfo[1], NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, calcDefaultCulture) + ppbEntity);
            }
            return returnValue;
        }

        /// <summary>
        /// Asks the helper for the index of age in the base scenario's yearly age array, then reads
        /// each calcKey at that index. With a null response the helper receives a null item.
        /// </summary>
        public Dictionary<string, decimal?> GetValuesForAge(int policyId, int age, string[] calcKeys) {
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            var itemAtIndex = dataProviderHelper.GetIndexOfItemInList(GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
            return InnerGetValues(calcResponse, baseScenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// The scenario only changes which value arrays are read. The age is always searched in the
        /// base scenario's age array, so results line up only if both scenarios share year
        /// positions.
        /// </summary>
        public Dictionary<string, decimal?> GetValuesForAge(int policyId, string scenario, int age, string[] calcKeys) {
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            var itemAtIndex = dataProviderHelper.GetIndexOfItemInList(GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
            return InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Reads each calcKey at a position the caller already knows, without the age search.
        /// </summary>
        public Dictionary<string, decimal?> GetValues(int policyId, int itemAtIndex, string[] calcKeys) {
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            return InnerGetValues(calcResponse, baseScenario, itemAtIndex, calcKeys);
        }

        public Dictionary<string, decimal?> GetValues(int policyId, string scenario, int itemAtIndex, string[] calcKeys) {
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            return InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Async form of GetValuesForAge; only the fetch is awaited, the rest is the same.
        /// </summary>
        public async Task<Dictionary<string, decimal?>> GetValuesForAgeAsync(int policyId, int age, string[] calcKeys) {
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            var itemAtIndex = dataProviderHelper.GetIndexOfItemInList(GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
            return InnerGetValues(calcResponse, baseScenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Like its blocking twin, it searches the age in the base scenario but reads values from
        /// the given scenario.
        /// </summary>
        public async Task<Dictionary<string, decimal?>> GetValuesForAgeAsync(int policyId, string scenario, int age, string[] calcKeys) {
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            var itemAtIndex = dataProviderHelper.GetIndexOfItemInList(GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
            return InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Async form of GetValues, with the index supplied by the caller.
        /// </summary>
        public async Task<Dictionary<string, decimal?>> GetValuesAsync(int policyId, int itemAtIndex, string[] calcKeys) {
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetValues(calcResponse, baseScenario, itemAtIndex, calcKeys);
        }

        public async Task<Dictionary<string, decimal?>> GetValuesAsync(int policyId, string scenario, int itemAtIndex, string[] calcKeys) {
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Returns one entry per requested key, in request order; a repeated key makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, decimal?> InnerGetValues(CalcResponse calcResponse, string scenario, int itemAtIndex, IEnumerable<string> calcKeys) {
            var returnValue = new Dictionary<string, decimal?>();
            foreach (var calcKey in calcKeys) {
                FillDictionaryWithNullableDecimalValueAtGivenIndex(returnValue, calcResponse, scenario, itemAtIndex, calcKey);
            }
            return returnValue;
        }

        /// <summary>
        /// Groups the given scenario's validation message ids by transaction GUID, with no
        /// identifier filter.
        /// </summary>
        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string scenario) {
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetCalcFlags(calcResponse, scenario, string.Empty, false);
        }

        /// <summary>
        /// Same grouping for the base scenario.
        /// </summary>
        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId) {
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetCalcFlags(calcResponse, baseScenario, string.Empty, false);
        }

        /// <summary>
        /// Filtered grouping; see InnerGetCalcFlags for how calcUniqueIdentifier and isElectIncome
        /// narrow the GUIDs kept.
        /// </summary>
        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string scenario, string calcUniqueIdentifier, bool isElectIncome) {
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetCalcFlags(calcResponse, scenario, calcUniqueIdentifier, isElectIncome);
        }
        
        /// <summary>
        /// Throws when the item is absent. Otherwise (T)Value is a runtime cast, so a T that does
        /// not match the stored type throws InvalidCastException rather than converting.
        /// </summary>
        public T GetValue<T>(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None) {
            var value = GetValue(policyId, calcKey, baseScenario, entityId, entityType);
            if (value == null) {
                throw new Exception("Error getting data item.");
            }
            return (T)value.Value;
        }

        /// <summary>
        /// Base-scenario form of the filtered grouping.
        /// </summary>
        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string calcUniqueIdentifier, bool isElectIncome) {
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetCalcFlags(calcResponse, baseScenario, calcUniqueIdentifier, isElectIncome);
        }

        /// <summary>
        /// Reads two parallel arrays from the scenario: message ids and, at the same position, a
        /// ';'-separated list of GUIDs. Each non-blank GUID, trimmed, becomes a key that collects
        /// the trimmed message ids naming it. Example: ids ["M1", "M2"] with GUIDs ["g1; g2", "g1"]
        /// give {g1: [M1, M2], g2: [M1]}.
        /// </summary>
        private Dictionary<string, List<string>> InnerGetCalcFlags(CalcResponse calcResponse, string scenario, string calcUniqueIdentifier, bool isElectIncome) {
            var guidFlag = new Dictionary<string, List<string>>();
            var msgIDs = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, "OUTPUT_ValidationMessageIDArray");
            var guids = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, "OUTPUT_ValidationMessageTransactionGUIDArray");
            // With no id array the result is empty; with no GUID array each guidValue is empty, so
            // no id is attached to anything.
            if (msgIDs == null) return guidFlag;
            // Both Value objects are cast to string[], so the arrays must be stored as string
            // arrays. The GUID array is indexed by message position and needs at least as many
            // entries as the id array.
            var msgIdsFlag = (string[])msgIDs.Value;
            for (var i = 0; i < msgIdsFlag.Length; i++) {
                var guidValue = guids == null ? string.Empty : ((string[])guids.Value)[i];
                var guidsList = guidValue.Split(';');
                foreach (var guid in guidsList.Where(guid => !string.IsNullOrWhiteSpace(guid))) {
                    var currentGuid = guid.Trim();
                    // When an identifier is given, only GUIDs equal to it are kept, plus "N/A"
                    // when isElectIncome is true. With ids ["M1"], GUIDs ["g1;N/A"] and identifier
                    // "g1", election income gives {g1: [M1], N/A: [M1]}, and otherwise {g1: [M1]}.
                    if (!string.IsNullOrWhiteSpace(calcUniqueIdentifier) && currentGuid != calcUniqueIdentifier && !(isElectIncome && currentGuid == "N/A")) {
                        continue;
                    }
                    // The list is created on the first sighting of a GUID, so later messages
                    // naming it append to the same list; a message naming a GUID twice is added
                    // twice.
                    if (!guidFlag.ContainsKey(currentGuid)) {
                        guidFlag.Add(currentGuid, new List<string>());
                    }
                    guidFlag[currentGuid].Add(msgIdsFlag[i].Trim());
                }
            }
            return guidFlag;
        }
		
        /// <summary>
        /// A negative index, a missing key or a null response stores null for the key; otherwise
        /// the helper's decimal at that index is stored. The index is checked first, so no lookup
        /// runs for a negative index.
        /// </summary>
        private void FillDictionaryWithNullableDecimalValueAtGivenIndex(IDictionary<string, decimal?> dictionary, CalcResponse calcResponse, string scenario, int itemAtIndex, string calcKey) {
            if (itemAtIndex > -1) {
                var calcValue = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, calcKey);
                if (calcValue != null) {
                    dictionary.Add(calcKey, dataProviderHelper.GetValueFromList<decimal>(calcValue, itemAtIndex));
                    return;
                }
            }
            dictionary.Add(calcKey, null);
        }

        /// <summary>
        /// Example: scenario "Base", separator "|" and key "OUTPUT_CalendarYearArray" give
        /// "Base|OUTPUT_CalendarYearArray". A null separator interpolates as nothing.
        /// </summary>
        private string CalcKey(string scenario, string calcKey) {
            return $"{scenario}{calcKeySeparator}{calcKey}";
        }

        /// <summary>
        /// Base-scenario shorthand for the array reader below.
        /// </summary>
        public Dictionary<string, IList<decimal>> GetArrayDecimalValues(int policyId, string[] calcKeys) {
            return GetArrayDecimalValues(policyId, baseScenario, calcKeys);
        }

        /// <summary>
        /// A missing key or a null response gives an empty list rather than null. A present value
        /// must be an IList of decimals, since Cast&lt;decimal&gt; throws InvalidCastException on
        /// other element types such as double. Repeated keys make Add throw.
        /// </summary>
        public Dictionary<string, IList<decimal>> GetArrayDecimalValues(int policyId, string scenario, string[] calcKeys) {
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            var returnValue = new Dictionary<string, IList<decimal>>();
            foreach (var calcKey in calcKeys) {
                var item = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, calcKey);
                var listValue = item != null ? ((IList)item.Value).Cast<decimal>().ToList() : new List<decimal>();
                returnValue.Add(calcKey, listValue);
                
            }
            return returnValue;
        }

        /// <summary>
        /// Converts each decimal list to decimal?. No element ends up null, and missing keys still
        /// give empty lists.
        /// </summary>
        public Dictionary<string, IList<decimal?>> GetArrayNullableDecimalValues(int policyId, string[] calcKeys) {
            var decimals = GetArrayDecimalValues(policyId, calcKeys);
            return decimals.ToDictionary(keyValue => keyValue.Key, keyValue => keyValue.Value.Cast<decimal?>().ToList() as IList<decimal?>);
        }

        /// <summary>
        /// Same conversion for a named scenario, built on the scenario overload of
        /// GetArrayDecimalValues.
        /// </summary>
        public Dictionary<string, IList<decimal?>> GetArrayNullableDecimalValues(int policyId, string scenario, string[] calcKeys) {
            var decimals = GetArrayDecimalValues(policyId, scenario, calcKeys);
            return decimals.ToDictionary(keyValue => keyValue.Key, keyValue => keyValue.Value.Cast<decimal?>().ToList() as IList<decimal?>);
        }
    }
}
