/*
 * Reads a policy's cached calculation response through IDataProviderHelper and turns its entries
 * into DataItem objects, flags and lookup tables for the whole-life illustration. Results are
 * looked up by composed keys: "{scenario}_{key}" for case values,
 * "{scenario}_Coverage{index}{key}" for coverages and "{scenario}_Client{index}_{key}" for
 * insureds. The coverage and insured indexes come from the "AllCoveragesCovIDSeqNum" and
 * "AllBenefitsPartyIDSeqNum" entries, parsed by SingleStringToArray and ValueArrayToDictionary.
 * GetAllValues collects the full data set, drops missing entries and then renames "Modal" headers
 * by payment mode. The other public members fetch single values, flags, per-index values or entity
 * arrays, in blocking or awaitable form, from the same response.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

#endregion

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders.ProductGroups
{
    public partial class WholeLifeGroupDataProvider : IDataProvider
    {
        /// <summary>
        /// Supplies the calculation response for a policy id, and the index and list-element
        /// helpers used by the per-age lookups.
        /// </summary>
        private readonly IDataProviderHelper dataProviderHelper;
        /// <summary>
        /// Scenario prefix used by every overload that takes no scenario argument, including the
        /// age lookup in both GetValuesForAge overloads.
        /// </summary>
        private readonly string baseScenario;
        private readonly string calcKeySeparator;
        /// <summary>
        /// Logs the raw "id=index" entries parsed by ValueArrayToDictionary.
        /// </summary>
        private readonly ILog log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Fixed culture so values in entity arrays parse with '.' as the decimal separator,
        /// whatever the thread culture is.
        /// </summary>
        private readonly CultureInfo calcDefaultCulture = new CultureInfo("en-US");

        public WholeLifeGroupDataProvider(IDataProviderHelper dataProviderHelper, string baseScenario, string calcKeySeparator)
        {
            this.dataProviderHelper = dataProviderHelper;
            this.baseScenario = baseScenario;
            this.calcKeySeparator = calcKeySeparator;
        }

        /// <summary>
        /// Appends one DataItem per entry found for the given scenario, in a fixed order: case
        /// arrays, then per-coverage values, then per-insured rider premiums, then rider and cash
        /// value arrays. Calls for keys that are absent add nothing, but the coverage and insured
        /// helpers add null, which the caller removes.
        /// </summary>
        private void PopulateListFromCalcResponse(Policy policyEntity, string scenario, List<DataItem> list, CalcResponse calcResponse)
        {
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "PolicyYearArray");
            
            // The age array is read only when there is at most one non-owner insured; an IsOwner
            // of null counts as non-owner, so two such insureds skip it.
            if (policyEntity.Insureds.Count(i => i.IsOwner != true) <= 1)
                GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "AgeOfInsuredArray");

            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalPolicyDeathBenefitArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalModalInsurancePremiumArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalModalBenefitPremiumArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "ModalPolicyFeeArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalModalPolicyPremiumArray");

            // The full-year cost arrays are read only for monthly payment mode; every other mode
            // leaves them out.
            if ((PaymentMode)policyEntity.PaymentMode == PaymentMode.Monthly)
            {
                GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "FullYearInsuranceCostArray");
                GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "FullYearBenefitCostArray");
                GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "FullYearPolicyFeeArray");
                GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "FullYearPolicyCostArray");
            }

            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalCumulativeNCPIAmountArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "AdjustedCostBasisArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "CapitalDividendAccountCreditArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalIRRonDeathArray");

            // Without the coverage map no coverage-level value can be found, so the whole block is
            // skipped.
            if (calcResponse.Results.ContainsKey("AllCoveragesCovIDSeqNum"))
            {
                var allCoveragesIds = SingleStringToArray(
                    calcResponse.Results["AllCoveragesCovIDSeqNum"].Value.ToString());
                // Maps coverage id to its position in the response, e.g. "Coverage_3=1" gives key
                // 3 and value 1.
                var allCoveragesIdsList = CoverageArrayToDictionary(allCoveragesIds);
                // Only entities of CoverageType.Coverage are used, in the order they appear on the
                // policy.
                foreach (var item in policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.Coverage))
                {
                    if (allCoveragesIdsList.Any(c => c.Key == item.CoverageId))
                    {
                        // Any matched first, so First always finds the entry here.
                        var coverageEntry = allCoveragesIdsList.First(c => c.Key == item.CoverageId);
                        PopulateCoverageSpecificValues(list, policyEntity, coverageEntry.Key, coverageEntry.Value, calcResponse, scenario);
                    }
                }
            }

            // Same pattern as the coverage block, keyed by insured id through the benefits party
            // map.
            if (calcResponse.Results.ContainsKey("AllBenefitsPartyIDSeqNum"))
            {
                var allInsuredsIds = SingleStringToArray(
                    calcResponse.Results["AllBenefitsPartyIDSeqNum"].Value.ToString());
                var allInsuredsIdsList = InsuredArrayToDictionary(allInsuredsIds);

                // Insureds are visited in ascending InsuredId order, which sets the order of their
                // items in the list.
                foreach (var item in policyEntity.Insureds.OrderBy(i => i.InsuredId))
                {
                    if (allInsuredsIdsList.Any(i => i.Key == item.InsuredId))
                    {
                        var insuredEntry = allInsuredsIdsList.First(i => i.Key == item.InsuredId);
                        PopulateInsuredSpecificValues(list, policyEntity, insuredEntry.Key, insuredEntry.Value, calcResponse, scenario);
                    }
                }
            }

            // The waiver and partner protection premiums are read only when the policy carries a
            // coverage with that product code.
            if (policyEntity.Coverages.Any(c => c.ProductCode == CoverageProductCode.WaiverSpecifiedPremium))
                GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OwnerWaiverModalPremiumArray");

            if (policyEntity.Coverages.Any(c => c.ProductCode == CoverageProductCode.PartnerProtection))
                GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "PPB_ModalPremiumArray");

            // Cash value and loan arrays are read for every policy; each is added only if the
            // scenario has the entry.
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "CashValueArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "WithdrawalAmountArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "LoanAmountArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "LoanBalanceArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "LoanInterestArray");
        }
        /// <summary>
        /// Adds one client-indexed premium array per rider product the insured holds; each lookup
        /// uses the insured's position from the benefits party map, not its id. An insured id not
        /// on the policy adds nothing.
        /// </summary>
        private void PopulateInsuredSpecificValues(List<DataItem> list, Policy policyEntity, int insuredId, int insuredIndex, CalcResponse calcResponse, string scenario)
        {
            var insuredEntity = policyEntity.Insureds.FirstOrDefault(i => i.InsuredId == insuredId);
            if (insuredEntity != null)
            {
                // Each rider check looks at the insured's own coverages, so a rider held by
                // another insured does not add an item here.
                if (insuredEntity.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.AccidentalDeathBenefit))
                    list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "ADB_ModalPremiumArray"));

                if (insuredEntity.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.DisabilityIncome))
                    list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "TDB_ModalPremiumArray"));

                if (insuredEntity.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.GuaranteedInsurability))
                    list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "GIB_ModalPremiumArray"));

                if (insuredEntity.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.BusinessValueProtection))
                    list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "BVP_ModalPremiumArray"));

                if (insuredEntity.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.ChildrensLevelTermRider))
                    list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "CTB_ModalPremiumArray"));
            }
        }

        /// <summary>
        /// Adds the death benefit and modal premium arrays for one coverage, plus the premium
        /// without RPB when the coverage qualifies. Items for missing keys are added as null.
        /// </summary>
        private void PopulateCoverageSpecificValues(List<DataItem> list, Policy policyEntity, int coverageId, int coverageIndex, CalcResponse calcResponse, string scenario)
        {
            list.Add(GetCoverageDataItemValue(coverageId, coverageIndex, calcResponse, scenario, "DeathBenefitArray"));
            // The override header equals the key, so the header stays "ModalPremiumArray" and is
            // later renamed by FilterModalKeys.
            list.Add(GetCoverageDataItemValue(coverageId, coverageIndex, calcResponse, scenario, "ModalPremiumArray", "ModalPremiumArray"));

            // Applies only when this same coverage has a 10-year level term, a 10-year initial
            // guaranteed premium period and the renewal protection benefit set.
            if (policyEntity.Coverages.Any(c =>
                c.LevelTermPeriod == 10
                && c.InitialGuaranteedPremiumPeriod == 10
                && c.RenewalProtectionBenefit
                && c.CoverageId == coverageId)
            )
            {
                list.Add(GetCoverageDataItemValue(coverageId, coverageIndex, calcResponse, scenario, "ModalPremiumWithoutRPBArray", "ModalPremiumWithoutRPBArray"));
            }
        }

        /// <summary>
        /// Returns true only when the resolved entry holds an int equal to 1; a missing response, a
        /// missing key or any other type gives false.
        /// </summary>
        public async Task<bool> GetCalcFlag(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
        {
            // A zero entity id is accepted only for case-level flags; insured or coverage flags
            // without an id throw.
            if (entityId == 0 && entityType != EntityType.None)
                throw new Exception("Entity ID is missing");

            switch (entityType)
            {
                case EntityType.None:
                    return await GetCaseCalcFlag(policyId, calcKey);
                case EntityType.Insured:
                    return await GetInsuredCalcFlag(policyId, entityId, calcKey);
                case EntityType.Coverage:
                    return await GetCoverageCalcFlag(policyId, entityId, calcKey);
                default:
                    throw new Exception("Unmapped entity type");
            }
        }

        /// <summary>
        /// Case flags read the key exactly as given, with no scenario prefix.
        /// </summary>
        private async Task<bool> GetCaseCalcFlag(int policyId, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                returnValue = GetScalarValueForCalcVariable(calcResponse, EntityType.None, calcKey);
            }

            // The type check comes first so the cast to int cannot fail; a value stored as, say, a
            // double 1.0 yields false.
            if (returnValue != null && returnValue.TypeOfValue == typeof(int))
                return (int)returnValue.Value == 1;

            return false;
        }

        /// <summary>
        /// Builds the key "Client{index}_{calcKey}" from the insured's position, e.g. insured id 7
        /// at index 2 with key "Smoker" reads "Client2_Smoker". There is no scenario prefix.
        /// </summary>
        private async Task<bool> GetInsuredCalcFlag(int policyId, int insuredId, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                if (calcResponse.Results.ContainsKey("AllBenefitsPartyIDSeqNum"))
                {
                    var allInsuredsIds = SingleStringToArray(calcResponse.Results["AllBenefitsPartyIDSeqNum"].Value.ToString());
                    var allInsuredsIdsList = InsuredArrayToDictionary(allInsuredsIds);
                    // An insured id not in the map leaves returnValue null, so the flag is false.
                    if (allInsuredsIdsList.Any(i => i.Key == insuredId))
                    {
                        calcKey = string.Format("{0}{1}_{2}", "Client", allInsuredsIdsList.First(i => i.Key == insuredId).Value, calcKey);
                        returnValue = GetScalarValueForCalcVariable(calcResponse, EntityType.None, calcKey);
                    }
                }
            }

            if (returnValue != null && returnValue.TypeOfValue == typeof(int))
                return (int)returnValue.Value == 1;

            return false;
        }

        /// <summary>
        /// Resolves the coverage's position from the coverage map and reads the composed key; an
        /// unknown coverage id or a missing map gives false.
        /// </summary>
        private async Task<bool> GetCoverageCalcFlag(int policyId, int coverageId, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                if (calcResponse.Results.ContainsKey("AllCoveragesCovIDSeqNum"))
                {
                    var allCoveragesIds = SingleStringToArray(calcResponse.Results["AllCoveragesCovIDSeqNum"].Value.ToString());
                    var allCoveragesIdsList = CoverageArrayToDictionary(allCoveragesIds);
                    if (allCoveragesIdsList.Any(i => i.Key == coverageId))
                    {
                        // The key is built with the "Client" prefix and the position taken from
                        // the coverage map, with no scenario prefix, as in the other product groups.
                        calcKey = string.Format("{0}{1}_{2}", "Client", allCoveragesIdsList.First(i => i.Key == coverageId).Value, calcKey);
                        returnValue = GetScalarValueForCalcVariable(calcResponse, EntityType.None, calcKey);
                    }
                }
            }

            if (returnValue != null && returnValue.TypeOfValue == typeof(int))
                return (int)returnValue.Value == 1;

            return false;
        }

        /// <summary>
        /// Uses the base scenario; isCompare is passed through unchanged.
        /// </summary>
        public async Task<List<DataItem>> GetAllValues(Policy policyEntity, bool isCompare = false)
        {
            return await GetAllValues(policyEntity, baseScenario, isCompare);
        }

        /// <summary>
        /// Builds the complete data set for one scenario; an absent calculation response gives an
        /// empty list rather than null.
        /// </summary>
        public async Task<List<DataItem>> GetAllValues(Policy policyEntity, string scenario, bool isCompare = false)
        {
            var returnValue = new List<DataItem>();
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyEntity.PolicyId);
            if (calcResponse != null)
            {
                PopulateListFromCalcResponse(policyEntity, scenario, returnValue, calcResponse);
                // The coverage and insured helpers add null for missing keys; removing them here
                // keeps FilterModalKeys from dereferencing a null item.
                returnValue.RemoveAll(d => d == null);
                // Renaming runs last so it also covers the coverage and insured items.
                FilterModalKeys(policyEntity, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Reads the key exactly as given, with no scenario or entity prefix; entityType is only
        /// copied onto the returned item.
        /// </summary>
        public async Task<DataItem> GetScalarValue(int policyId, string calcKey, EntityType entityType = EntityType.None)
        {
            DataItem returnValue = null;
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                returnValue = GetScalarValueForCalcVariable(calcResponse, entityType, calcKey);
            }

            return returnValue;
        }


        /// <summary>
        /// Blocking version of GetScalarValue, read from the same calculation response.
        /// </summary>
        public DataItem GetScalarValueSync(int policyId, string calcKey, EntityType entityType = EntityType.None)
        {
            // Same lookup as GetScalarValue but through the helper's synchronous response call;
            // null when no response exists.
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            return calcResponse != null ? GetScalarValueForCalcVariable(calcResponse, entityType, calcKey) : null;
        }

        /// <summary>
        /// Wraps the raw result under calcKey, keeping its type and value; returns null when the
        /// key is absent.
        /// </summary>
        private DataItem GetScalarValueForCalcVariable(CalcResponse calcResponse, EntityType entityType, string calcKey)
        {
            DataItem returnValue = null;

            if (calcResponse.Results.ContainsKey(calcKey))
            {
                var resultValue = calcResponse.Results[calcKey];
                returnValue = new DataItem
                {
                    HeaderKey = calcKey,
                    EntityType = entityType,
                    TypeOfValue = resultValue.TypeOfValue,
                    Value = resultValue.Value
                };
            }
            return returnValue;
        }

        /// <summary>
        /// Uses the base scenario.
        /// </summary>
        public DataItem GetValue(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
        {
            return GetValue(policyId, baseScenario, calcKey, entityId, entityType);
        }

        /// <summary>
        /// Chooses the case, insured or coverage lookup from entityType; the scenario is applied as
        /// a key prefix by each branch.
        /// </summary>
        public DataItem GetValue(int policyId, string scenario, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
        {
            // A zero entity id is allowed only for case values.
            if (entityId == 0 && entityType != EntityType.None)
                throw new Exception("Entity ID is missing");

            switch (entityType)
            {
                case EntityType.None:
                    return GetCaseValue(policyId, scenario, calcKey);
                case EntityType.Insured:
                    return GetInsuredValue(policyId, entityId, scenario, calcKey);
                case EntityType.Coverage:
                    return GetCoverageValue(policyId, entityId, scenario, calcKey);
                default:
                    throw new Exception("Unmapped entity type");
            }
        }

        /// <summary>
        /// Uses the base scenario; note that this overload family takes calcKey before scenario.
        /// </summary>
        public async Task<DataItem> GetValueAsync(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
        {
            return await GetValueAsync(policyId, calcKey, baseScenario, entityId, entityType);
        }

        /// <summary>
        /// Awaitable counterpart of GetValue with the same entity rules and exceptions.
        /// </summary>
        public async Task<DataItem> GetValueAsync(int policyId, string calcKey, string scenario, int entityId = 0, EntityType entityType = EntityType.None)
        {
            if (entityId == 0 && entityType != EntityType.None)
                throw new Exception("Entity ID is missing");

            switch (entityType)
            {
                case EntityType.None:
                    return await GetCaseValueAsync(policyId, scenario, calcKey);
                case EntityType.Insured:
                    return await GetInsuredValueAsync(policyId, entityId, scenario, calcKey);
                case EntityType.Coverage:
                    return await GetCoverageValueAsync(policyId, entityId, scenario, calcKey);
                default:
                    throw new Exception("Unmapped entity type");
            }
        }

        /// <summary>
        /// Blocking lookup of a client-indexed value; null when the response, the benefits party
        /// map, the insured or the key is missing.
        /// </summary>
        public DataItem GetInsuredValue(int policyId, int insuredId, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            if (calcResponse != null)
            {
                returnValue = GetInsuredDataItemValue(insuredId, calcResponse, scenario, calcKey);
            }

            return returnValue;
        }

        /// <summary>
        /// Awaitable form of GetInsuredValue with the same null cases.
        /// </summary>
        public async Task<DataItem> GetInsuredValueAsync(int policyId, int insuredId, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                returnValue = GetInsuredDataItemValue(insuredId, calcResponse, scenario, calcKey);
            }

            return returnValue;
        }

        /// <summary>
        /// Blocking lookup of a coverage-indexed value; null when the response, the coverage map,
        /// the coverage or the key is missing.
        /// </summary>
        public DataItem GetCoverageValue(int policyId, int coverageId, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            if (calcResponse != null)
            {
                returnValue = GetCoverageDataItemValue(coverageId, calcResponse, scenario, calcKey);
            }

            return returnValue;
        }

        /// <summary>
        /// Awaitable form of GetCoverageValue with the same null cases.
        /// </summary>
        public async Task<DataItem> GetCoverageValueAsync(int policyId, int coverageId, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                returnValue = GetCoverageDataItemValue(coverageId, calcResponse, scenario, calcKey);
            }

            return returnValue;
        }

        /// <summary>
        /// Case-level lookup under "{scenario}_{calcKey}".
        /// </summary>
        private DataItem GetCaseValue(int policyId, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            if (calcResponse != null)
            {
                returnValue = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, calcKey);
            }

            return returnValue;
        }

        private async Task<DataItem> GetCaseValueAsync(int policyId, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                returnValue = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, calcKey);
            }

            return returnValue;
        }
        /// <summary>
        /// List-appending variant: adds the item only when "{scenario}_{calcKey}" exists. The
        /// header keeps the bare calcKey, so items look the same whatever the scenario.
        /// </summary>
        private void GetValueForCalcVariable(string scenario, List<DataItem> list, CalcResponse calcResponse, EntityType entityType, string calcKey)
        {
            if (calcResponse.Results.ContainsKey(string.Format("{0}_{1}", scenario, calcKey)))
            {
                var resultValue = calcResponse.Results[string.Format("{0}_{1}", scenario, calcKey)];
                list.Add(new DataItem { HeaderKey = calcKey, EntityType = entityType, TypeOfValue = resultValue.TypeOfValue, Value = resultValue.Value });
            }
        }

        /// <summary>
        /// The validation message ids of the calculation response grouped by the transaction GUID they
        /// belong to; with an identifier given, only that transaction's (and, for elect income, the "N/A")
        /// messages are kept.
        /// </summary>
        private Dictionary<string, List<string>> InnerGetCalcFlags(CalcResponse calcResponse, string scenario, string calcUniqueIdentifier, bool isElectIncome)
        {
            // Both arrays are read from the same scenario; either may be null when its key is
            // absent.
            var msgIDs = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, "OUTPUT_ValidationMessageIDArray");
            var guids = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, "OUTPUT_ValidationMessageTransactionGUIDArray");
            return msgIDs.GroupMessageIdsByTransaction(guids, calcUniqueIdentifier, isElectIncome);
        }

        /// <summary>
        /// Returns the case-level item for "{scenario}_{calcKey}", e.g. scenario "S1" and key
        /// "CashValueArray" read "S1_CashValueArray"; null when absent.
        /// </summary>
        private DataItem GetValueForCalcVariable(string scenario, CalcResponse calcResponse, EntityType entityType, string calcKey)
        {
            DataItem returnValue = null;
            if (calcResponse.Results.ContainsKey(string.Format("{0}_{1}", scenario, calcKey)))
            {
                var resultValue = calcResponse.Results[string.Format("{0}_{1}", scenario, calcKey)];
                returnValue = new DataItem { HeaderKey = calcKey, EntityType = entityType, TypeOfValue = resultValue.TypeOfValue, Value = resultValue.Value };
            }
            return returnValue;
        }

        /// <summary>
        /// Resolves the coverage's index from the coverage map, then delegates to the indexed
        /// overload; null when the map or the coverage id is missing.
        /// </summary>
        private DataItem GetCoverageDataItemValue(int coverageId, CalcResponse calcResponse, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            if (calcResponse.Results.ContainsKey("AllCoveragesCovIDSeqNum"))
            {
                var allCoveragesIds = SingleStringToArray(calcResponse.Results["AllCoveragesCovIDSeqNum"].Value.ToString());
                var allInsuredsIdsList = CoverageArrayToDictionary(allCoveragesIds);
                if (allInsuredsIdsList != null && allInsuredsIdsList.Any(i => i.Key == coverageId))
                {
                    returnValue = GetCoverageDataItemValue(coverageId, allInsuredsIdsList.First(i => i.Key == coverageId).Value, calcResponse, scenario, calcKey);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Reads "{scenario}_Coverage{index}{calcKey}" with no separator after the index, e.g.
        /// "S1", 2 and "DeathBenefitArray" give "S1_Coverage2DeathBenefitArray". The item carries
        /// the coverage id, not the index.
        /// </summary>
        private DataItem GetCoverageDataItemValue(int coverageId, int coverageIndex, CalcResponse calcResponse, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponseKey = string.Format("{0}_Coverage{1}{2}", scenario, coverageIndex, calcKey);
            if (calcResponse.Results.ContainsKey(calcResponseKey))
            {
                var resultValue = calcResponse.Results[calcResponseKey];
                returnValue = new DataItem
                {
                    HeaderKey = calcKey,
                    EntityId = coverageId,
                    EntityType = EntityType.Coverage,
                    TypeOfValue = resultValue.TypeOfValue,
                    Value = resultValue.Value
                };
            }
            return returnValue;
        }

        /// <summary>
        /// Same key as the overload above, but the returned header is overrideHeaderKey instead of
        /// calcKey.
        /// </summary>
        private DataItem GetCoverageDataItemValue(int coverageId, int coverageIndex, CalcResponse calcResponse, string scenario, string calcKey, string overrideHeaderKey)
        {
            DataItem returnValue = null;
            var calcResponseKey = string.Format("{0}_Coverage{1}{2}", scenario, coverageIndex, calcKey);
            if (calcResponse.Results.ContainsKey(calcResponseKey))
            {
                var resultValue = calcResponse.Results[calcResponseKey];
                returnValue = new DataItem
                {
                    HeaderKey = overrideHeaderKey,
                    EntityId = coverageId,
                    EntityType = EntityType.Coverage,
                    TypeOfValue = resultValue.TypeOfValue,
                    Value = resultValue.Value
                };
            }
            return returnValue;
        }

        /// <summary>
        /// Reads "{scenario}_Client{index}_{calcKey}", e.g. "S1", 1 and "ADB_ModalPremiumArray"
        /// give "S1_Client1_ADB_ModalPremiumArray"; the item carries the insured id.
        /// </summary>
        private DataItem GetClientDataItemValue(int insuredId, int insuredIndex, CalcResponse calcResponse, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponseKey = string.Format("{0}_Client{1}_{2}", scenario, insuredIndex, calcKey);
            if (calcResponse.Results.ContainsKey(calcResponseKey))
            {
                var resultValue = calcResponse.Results[calcResponseKey];
                returnValue = new DataItem
                {
                    HeaderKey = calcKey,
                    EntityId = insuredId,
                    EntityType = EntityType.Insured,
                    TypeOfValue = resultValue.TypeOfValue,
                    Value = resultValue.Value
                };
            }
            return returnValue;
        }

        /// <summary>
        /// Resolves the insured's index from the benefits party map, then delegates to the indexed
        /// overload; null when the map or the insured id is missing.
        /// </summary>
        private DataItem GetInsuredDataItemValue(int insuredId, CalcResponse calcResponse, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            if (calcResponse.Results.ContainsKey("AllBenefitsPartyIDSeqNum"))
            {
                var allInsuredIds = SingleStringToArray(calcResponse.Results["AllBenefitsPartyIDSeqNum"].Value.ToString());
                var allInsuredsIdsList = InsuredArrayToDictionary(allInsuredIds);
                if (allInsuredsIdsList != null && allInsuredsIdsList.Any(i => i.Key == insuredId))
                {
                    returnValue = GetInsuredDataItemValue(insuredId, allInsuredsIdsList.First(i => i.Key == insuredId).Value, calcResponse, scenario, calcKey);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Builds the same client key format as GetClientDataItemValue and returns an Insured item
        /// with the insured id.
        /// </summary>
        private DataItem GetInsuredDataItemValue(int insuredId, int insuredIndex, CalcResponse calcResponse, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            var calcResponseKey = string.Format("{0}_Client{1}_{2}", scenario, insuredIndex, calcKey);
            if (calcResponse.Results.ContainsKey(calcResponseKey))
            {
                var resultValue = calcResponse.Results[calcResponseKey];
                returnValue = new DataItem
                {
                    HeaderKey = calcKey,
                    EntityId = insuredId,
                    EntityType = EntityType.Insured,
                    TypeOfValue = resultValue.TypeOfValue,
                    Value = resultValue.Value
                };
            }

            return returnValue;
        }

        /// <summary>
        /// Renames headers in place by payment mode, e.g. "TotalModalInsurancePremiumArray" becomes
        /// "TotalMonthlyInsurancePremiumArray" for monthly and "TotalYearlyInsurancePremiumArray"
        /// for annual. Other modes keep "Modal". The list must already be free of nulls.
        /// </summary>
        private void FilterModalKeys(Policy policyEntity, List<DataItem> list)
        {
            if (policyEntity == null) return;

            if (!list.Any()) return;

            if ((PaymentMode)policyEntity.PaymentMode == PaymentMode.Monthly)
            {
                // Replace changes every occurrence of "Modal" in the header, not just the first.
                list.ForEach(d => d.HeaderKey = d.HeaderKey.Replace("Modal", "Monthly"));
            }
            else if ((PaymentMode)policyEntity.PaymentMode == PaymentMode.Annually)
            {
                list.ForEach(d => d.HeaderKey = d.HeaderKey.Replace("Modal", "Yearly"));
            }
        }

        /// <summary>
        /// Treats null, whitespace and the literal text "null" (after trimming) as empty.
        /// </summary>
        private bool IsNullOrEmptyValue(string currentValue)
        {
            if (string.IsNullOrWhiteSpace(currentValue))
                return true;
            if (currentValue.Trim() == "null")
                return true;
            return false;
        }

        /// <summary>
        /// Turns "{Coverage_1=0, Coverage_2=1.0}" into ["Coverage_1=0", "Coverage_2=1.0"] by
        /// dropping braces and all spaces, then splitting on commas. An empty string gives a single
        /// empty element.
        /// </summary>
        private string[] SingleStringToArray(string value)
        {
            return value.Replace("{", "").Replace("}", "").Replace(" ", "").Split(',');
        }

        /// <summary>
        /// Strips "insured" from each lower-cased id part.
        /// </summary>
        private Dictionary<int, int> InsuredArrayToDictionary(string[] insured)
        {
            return ValueArrayToDictionary(insured, "insured");
        }

        /// <summary>
        /// Strips "coverage" from each lower-cased id part.
        /// </summary>
        private Dictionary<int, int> CoverageArrayToDictionary(string[] coverages)
        {
            return ValueArrayToDictionary(coverages, "coverage");
        }

        /// <summary>
        /// Parses "name_id=index" entries into id to index, e.g. "Coverage_3=1.0" becomes 3 to 1. A
        /// null, empty or single blank entry gives an empty map.
        /// </summary>
        private Dictionary<int, int> ValueArrayToDictionary(string[] array, string keyword)
        {
            // The single blank element is what SingleStringToArray returns for an empty input
            // string.
            if (array == null || array.Count() == 0 || (array.Count() == 1 && string.IsNullOrWhiteSpace(array.ElementAt(0))))
                return new Dictionary<int, int>();

            log.Info(string.Join(",", array));

            // Parsing is strict: an entry without '=' or a non-numeric id throws, and a repeated
            // id makes ToDictionary throw ArgumentException.
            return array.Select(s => s.Split('='))
                .ToDictionary(ss => int.Parse(ss[0].ToLower().Replace(keyword, "").Replace("_", "")), ss => SafeParse(ss[1]));
        }

        /// <summary>
        /// Keeps the integer part by cutting at the first '.', e.g. "2.0" becomes 2 and "5" stays
        /// 5. A '.' at position 0 is not cut, so ".5" reaches int.Parse whole and throws
        /// FormatException.
        /// </summary>
        private int SafeParse(string value)
        {
            return int.Parse(value.Substring(0, value.IndexOf('.') > 0 ? value.IndexOf('.') : value.Length));
        }

        /// <summary>
        /// Parses the "name=value" entries stored under calcKey, exactly as given and with no
        /// scenario prefix, into a number-keyed map. The "PPB" entry is skipped and its value is
        /// not added to the others.
        /// </summary>
        public async Task<Dictionary<double, object>> GetArrayContentsForEntityAsync(int policyId, string calcKey)
        {
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            // Stays empty when there is no calculation response.
            Dictionary<double, object> result = new Dictionary<double, object>();

            if (calcResponse != null)
            {
                string[] arrayOfValues = SingleStringToArray(calcResponse.Results[calcKey].Value.ToString());
                foreach (string entity in arrayOfValues)
                {
                    string[] entityInfo = entity.Split('=');
                    // Keys are numbers taken from the name through StripNonNumbers; two names
                    // giving the same number make Add throw.
                    if (entityInfo[0] != "PPB")
                    {
                        // Values use en-US with only decimal point and exponent allowed, so a
                        // leading sign or thousands separator causes a FormatException.
                        result.Add(double.Parse(entityInfo[0].StripNonNumbers()), double.Parse(entityInfo[1],
                        NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, calcDefaultCulture));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Blocking form of GetArrayContentsForEntityAsync that also adds the "PPB" entry's value
        /// to every other value.
        /// </summary>
        public Dictionary<double, object> GetArrayContentsForEntity(int policyId, string calcKey)
        {
            CalcResponse calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            Dictionary<double, object> result = new Dictionary<double, object>();

            if (calcResponse != null)
            {
                string[] arrayOfValues = SingleStringToArray(calcResponse.Results[calcKey].Value.ToString());
                // Looks for the "PPB" entry by its exact name before the main loop, so the offset
                // is known for every entity.
                string offsetValue =arrayOfValues.FirstOrDefault(v => v.Split('=')[0].Equals("PPB"));
                // No "PPB" entry leaves the offset at 0, so values are returned unchanged.
                double offset = 0;
                if (offsetValue != null)
                {
                    offset = double.Parse(offsetValue.Split('=')[1],
                    NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, calcDefaultCulture);
                }
                
                foreach (string entity in arrayOfValues)
                {
                    string[] entityInfo = entity.Split('=');
                    if (entityInfo[0] != "PPB")
                    {
                        // Example: entries "Client1=100.5" and "PPB=10" give 110.5 for the client
                        // key, and PPB itself is left out.
                        result.Add(double.Parse(entityInfo[0].StripNonNumbers()), double.Parse(entityInfo[1],
                        NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, calcDefaultCulture)+ offset);
                    }
                }
            }
           
            return result;
        }

        /// <summary>
        /// Finds the position of the given age in the base scenario's calendar age array, then
        /// reads every key at that position.
        /// </summary>
        public Dictionary<string, Decimal?> GetValuesForAge(int policyId, int age, string[] calcKeys)
        {
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            // The helper is given a null item when the age array is absent.
            var itemAtIndex = dataProviderHelper.GetIndexOfItemInList(GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
            return InnerGetValues(calcResponse, baseScenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// The age position always comes from the base scenario's age array, while the requested
        /// values come from the given scenario.
        /// </summary>
        public Dictionary<string, Decimal?> GetValuesForAge(int policyId, string scenario, int age, string[] calcKeys)
        {
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            var itemAtIndex = dataProviderHelper.GetIndexOfItemInList(GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
            return InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Reads every key at a known array position in the base scenario, with no age lookup.
        /// </summary>
        public Dictionary<string, Decimal?> GetValues(int policyId, int itemAtIndex, string[] calcKeys)
        {
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            return InnerGetValues(calcResponse, baseScenario, itemAtIndex, calcKeys);
        }

        public Dictionary<string, Decimal?> GetValues(int policyId, string scenario, int itemAtIndex, string[] calcKeys)
        {
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            return InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Awaitable form of the base-scenario age lookup.
        /// </summary>
        public async Task<Dictionary<string, Decimal?>> GetValuesForAgeAsync(int policyId, int age, string[] calcKeys)
        {
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            var itemAtIndex = dataProviderHelper.GetIndexOfItemInList(GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
            return InnerGetValues(calcResponse, baseScenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Awaitable form; as in the blocking overload, the age array is read from the base
        /// scenario.
        /// </summary>
        public async Task<Dictionary<string, Decimal?>> GetValuesForAgeAsync(int policyId, string scenario, int age, string[] calcKeys)
        {
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            var itemAtIndex = dataProviderHelper.GetIndexOfItemInList(GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
            return InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Awaitable form of the base-scenario position lookup.
        /// </summary>
        public async Task<Dictionary<string, Decimal?>> GetValuesAsync(int policyId, int itemAtIndex, string[] calcKeys)
        {
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetValues(calcResponse, baseScenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Awaitable form of the position lookup for a given scenario.
        /// </summary>
        public async Task<Dictionary<string, Decimal?>> GetValuesAsync(int policyId, string scenario, int itemAtIndex, string[] calcKeys)
        {
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Returns one entry per requested key, null where the key or the index is missing; a key
        /// repeated in calcKeys makes Add throw.
        /// </summary>
        private Dictionary<string, Decimal?> InnerGetValues(CalcResponse calcResponse, string scenario, int itemAtIndex, string[] calcKeys)
        {
            Dictionary<string, Decimal?> returnValue = new Dictionary<string, Decimal?>();

            foreach (var calcKey in calcKeys)
            {
                // The result dictionary is keyed by the caller's calcKey, and the lookup adds the
                // scenario prefix.
                FillDictionaryWithNullableDecimalValueAtGivenIndex(returnValue, calcResponse, scenario, itemAtIndex, calcKey, calcKey);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns every message group for the given scenario, with no transaction filter.
        /// </summary>
        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string scenario)
        {
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetCalcFlags(calcResponse, scenario, string.Empty, false);
        }

        /// <summary>
        /// Same as the overload above but for the base scenario.
        /// </summary>
        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId)
        {
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetCalcFlags(calcResponse, baseScenario, string.Empty, false);
        }

        /// <summary>
        /// Filters the groups to one transaction identifier; isElectIncome is passed on to the
        /// grouping.
        /// </summary>
        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string scenario, string calcUniqueIdentifier, bool isElectIncome)
        {
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetCalcFlags(calcResponse, scenario, calcUniqueIdentifier, isElectIncome);
        }

        /// <summary>
        /// Casts the case, insured or coverage value from the base scenario to T; a missing item
        /// throws. Unboxing needs the stored type to match T exactly, so an int read as long throws
        /// InvalidCastException.
        /// </summary>
        public T GetValue<T>(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
        {
            var dataItem = GetValue(policyId, baseScenario, calcKey, entityId, entityType);
            if(dataItem == null){
               throw new Exception("Error getting data item.");
            }
            return (T)dataItem.Value;
        }

        /// <summary>
        /// Base-scenario form of the filtered message grouping.
        /// </summary>
        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string calcUniqueIdentifier, bool isElectIncome)
        {
            var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
            return InnerGetCalcFlags(calcResponse, baseScenario, calcUniqueIdentifier, isElectIncome);
        }

        /// <summary>
        /// Adds the decimal at itemAtIndex of the scenario array, or null when the index is
        /// negative or the key is absent.
        /// </summary>
        private void FillDictionaryWithNullableDecimalValueAtGivenIndex(Dictionary<string, Decimal?> dictionary, CalcResponse calcResponse, string scenario, int itemAtIndex, string dictionaryKey, string calcKey)
        {
            // A negative index skips the lookup entirely, so every requested key maps to null.
            if (itemAtIndex > -1)
            {
                var calcKeyValue = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, calcKey);
                if (calcKeyValue != null)
                {
                    // Return avoids the null Add below, which would throw on the same key.
                    dictionary.Add(dictionaryKey, dataProviderHelper.GetValueFromList<decimal>(calcKeyValue, itemAtIndex));
                    return;
                }
            }
            dictionary.Add(dictionaryKey, null);
        }

        /// <summary>
        /// Joins scenario, calcKeySeparator and calcKey, e.g. "S1", "_" and "CashValueArray" give
        /// "S1_CashValueArray".
        /// </summary>
        private string CalcKey(string scenario, string calcKey)
        {
            return string.Format("{0}{1}{2}", scenario, calcKeySeparator, calcKey);
        }
    }
}
