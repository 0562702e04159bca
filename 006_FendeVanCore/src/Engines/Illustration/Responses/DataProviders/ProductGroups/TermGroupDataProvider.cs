using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders.ProductGroups
{
    /// <summary>
    /// Retrieves term values from calculation response objects.
    /// </summary>
    public partial class TermGroupDataProvider : IDataProvider
    {
        private readonly ILog log = LogManager.GetCurrentClassLogger();
        private readonly IDataProviderHelper dataProviderHelper;
        private readonly string baseScenario;
        private readonly string calcKeySeparator;
        /// <summary>
        /// The culture is fixed to en-US so array values parse with '.' as the decimal mark
        /// whatever the thread culture is.
        /// </summary>
        private readonly System.Globalization.CultureInfo calcDefaultCulture = new System.Globalization.CultureInfo("en-US");

        public TermGroupDataProvider(IDataProviderHelper dataProviderHelper, string baseScenario, string calcKeySeparator)
        {
            this.dataProviderHelper = dataProviderHelper;
            this.baseScenario = baseScenario;
            this.calcKeySeparator = calcKeySeparator;
        }

        private void PopulateListFromCalcResponse(Policy policyEntity, string scenario, List<DataItem> list, CalcResponse calcResponse)
        {
            // Case level values
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "PolicyYearArray");

            // The age array is only collected when there is at most one insured who is not the
            // owner. An insured whose IsOwner is null counts as a non-owner.
            if (policyEntity.Insureds.Count(i => !(i.IsOwner ?? false)) <= 1)
            {
                GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "AgeOfInsuredArray");
            }
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalPolicyDeathBenefitArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalModalInsurancePremiumArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalModalBenefitPremiumArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "ModalPolicyFeeArray");
            GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalModalPolicyPremiumArray");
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

            // Coverage specific values
            if (calcResponse.Results.ContainsKey("AllCoveragesCovIDSeqNum"))
            {
                // The response maps each coverage id to its sequence number. Coverage keys are
                // built from that number, not from the id.
                var allCoveragesIdsList = this.CoverageArrayToDictionary(this.SingleStringToArray(calcResponse.Results["AllCoveragesCovIDSeqNum"].Value.ToString()));

                // Only entries of type Coverage are looked up. A coverage missing from the
                // response id list is skipped without error.
                foreach (var coverage in policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.Coverage))
                {
                    if (allCoveragesIdsList.Any(c => c.Key == coverage.CoverageId))
                    {
                        var item = allCoveragesIdsList.First(c => c.Key == coverage.CoverageId);
                        PopulateCoverageSpecificValues(list, policyEntity, item.Key, item.Value, calcResponse, scenario);
                    }
                }
            }
            
            #region Insured specific values

            // Insured specific values
            if (calcResponse.Results.ContainsKey("AllBenefitsPartyIDSeqNum"))
            {
                var insuredArrayToDictionary = this.InsuredArrayToDictionary(this.SingleStringToArray(calcResponse.Results["AllBenefitsPartyIDSeqNum"].Value.ToString()));

                // Insureds are visited in InsuredId order, so their rider items are appended in
                // that order. Insureds absent from the response list are skipped.
                foreach (var owner in policyEntity.Insureds.OrderBy(i => i.InsuredId))
                {
                    if (insuredArrayToDictionary.Any(c => c.Key == owner.InsuredId))
                    {
                        var item = insuredArrayToDictionary.First(c => c.Key == owner.InsuredId);
                        PopulateInsuredSpecificValues(list, policyEntity, item.Key, item.Value, calcResponse, scenario);
                    }
                }
            }

            // Check the value for waiver of premium insurance
            if (policyEntity.Coverages.Any(c => c.ProductCode == CoverageProductCode.WaiverSpecifiedPremium))
            {
                GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OwnerWaiverModalPremiumArray");
            }

            if (policyEntity.Coverages.Any(c => c.ProductCode == CoverageProductCode.PartnerProtection))
            {
                GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "PPB_ModalPremiumArray");
            }

            #endregion
        }

        private void PopulateInsuredSpecificValues(List<DataItem> list, Policy policyEntity, int insuredId, int insuredIndex, CalcResponse calcResponse, string scenario)
        {
            Insured owner = policyEntity.Insureds.FirstOrDefault(i => i.InsuredId == insuredId);
            if (owner != null)
            {
                // Each rider premium is read only if this insured holds that rider. The key is
                // "{scenario}_Client{index}_{rider key}".
                if (owner.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.AccidentalDeathBenefit))
                {
                    list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "ADB_ModalPremiumArray"));
                }

                if (owner.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.DisabilityIncome))
                {
                    list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "TDB_ModalPremiumArray"));
                }

                if (owner.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.GuaranteedInsurability))
                {
                    list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "GIB_ModalPremiumArray"));
                }

                if (owner.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.BusinessValueProtection))
                {
                    list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "BVP_ModalPremiumArray"));
                }

                if (owner.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.ChildrensLevelTermRider))
                {
                    list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "CTB_ModalPremiumArray"));
                }
            }
        }

        private void PopulateCoverageSpecificValues(List<DataItem> list, Policy policyEntity, int coverageId, int coverageIndex, CalcResponse calcResponse, string scenario)
        {
            list.Add(GetCoverageDataItemValue(coverageId, coverageIndex, calcResponse, scenario, "DeathBenefitArray"));
            // The header key is passed explicitly, which here equals the calc key. FilterModalKeys
            // later renames it by payment mode.
            list.Add(GetCoverageDataItemValue(coverageId, coverageIndex, calcResponse, scenario, "ModalPremiumArray", "ModalPremiumArray"));

            // The premium without the renewal protection benefit is only read for this coverage.
            // The coverage must have a 10-year level term, a 10-year initial guaranteed premium
            // period and RenewalProtectionBenefit set to true.
            if (policyEntity.Coverages.Any(c => c.LevelTermPeriod == 10 && c.InitialGuaranteedPremiumPeriod == 10 && c.RenewalProtectionBenefit == true && c.CoverageId == coverageId))
            {
                list.Add(GetCoverageDataItemValue(coverageId, coverageIndex, calcResponse, scenario, "ModalPremiumWithoutRPBArray", "ModalPremiumWithoutRPBArray"));
            }
        }

        /// <summary>Asynchronously obtains a flag for a given key from the calculation response.</summary>
        /// <param name="policyId">ID of the policy.</param>
        /// <param name="calcKey">Key in the calculation response object.</param>
        /// <param name="entityId">Entity to which the flag belongs.</param>
        /// <param name="entityType">Type of the entity to which the flag belongs. Default: EntityType.None.</param>
        /// <returns>True if the flag is found and equals 1; otherwise, false.</returns>
        public async Task<bool> GetCalcFlag(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
        {
            // An id of 0 is treated as "no entity", so it is only accepted for case-level flags.
            if (entityId == 0 && entityType != EntityType.None)
            {
                throw new Exception("Entity ID is missing");
            }

            switch (entityType)
            {
                case EntityType.None:
                    return await this.GetCaseCalcFlag(policyId, calcKey);
                case EntityType.Insured:
                    return await this.GetInsuredCalcFlag(policyId, entityId, calcKey);
                case EntityType.Coverage:
                    return await this.GetCoverageCalcFlag(policyId, entityId, calcKey);
                default:
                    throw new Exception("Unmapped entity type");
            }
        }

        private async Task<bool> GetCaseCalcFlag(int policyId, string calcKey)
        {
            DataItem returnValue = null;
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                returnValue = this.GetScalarValueForCalcVariable(calcResponse, EntityType.None, calcKey);
            }

            // A flag counts as set only when the stored value is typed int and equals 1. A double
            // 1.0 or a string "1" gives false, as does a missing key or response.
            if (returnValue != null && returnValue.TypeOfValue == typeof(int))
            {
                return (int)returnValue.Value == 1;
            }

            return false;
        }

        private async Task<bool> GetInsuredCalcFlag(int policyId, int insuredId, string calcKey)
        {
            DataItem returnValue = null;
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                if (calcResponse.Results.ContainsKey("AllBenefitsPartyIDSeqNum"))
                {
                    var allInsuredsIdsList = this.InsuredArrayToDictionary(this.SingleStringToArray(calcResponse.Results["AllBenefitsPartyIDSeqNum"].Value.ToString()));
                    if (allInsuredsIdsList.Any(i => i.Key == insuredId))
                    {
                        // The flag key is "Client{index}_{calcKey}" with no scenario prefix,
                        // unlike value keys. For example, index 2 and key "Smoker" give
                        // "Client2_Smoker".
                        calcKey = $"{"Client"}{allInsuredsIdsList.First(i => i.Key == insuredId).Value.ToString()}_{calcKey}";
                        returnValue = GetScalarValueForCalcVariable(calcResponse, EntityType.None, calcKey);
                    }
                }
            }

            if (returnValue != null && returnValue.TypeOfValue == typeof(int))
            {
                return (int)returnValue.Value == 1;
            }

            return false;
        }

        private async Task<bool> GetCoverageCalcFlag(int policyId, int coverageId, string calcKey)
        {
            DataItem returnValue = null;
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                if (calcResponse.Results.ContainsKey("AllCoveragesCovIDSeqNum"))
                {
                    var allCoveragesIdsList = this.CoverageArrayToDictionary(this.SingleStringToArray(calcResponse.Results["AllCoveragesCovIDSeqNum"].Value.ToString()));
                    if (allCoveragesIdsList.Any(i => i.Key == coverageId))
                    {
                        // The coverage flag key uses the same "Client{index}_" prefix as insured
                        // flags.
                        calcKey = $"{"Client"}{allCoveragesIdsList.First(i => i.Key == coverageId).Value.ToString()}_{calcKey}";
                        returnValue = GetScalarValueForCalcVariable(calcResponse, EntityType.None, calcKey);
                    }
                }
            }

            if (returnValue != null && returnValue.TypeOfValue == typeof(int))
            {
                return (int)returnValue.Value == 1;
            }

            return false;
        }

        /// <summary>Asynchronously obtains a list of data items for a case-level response.</summary>
        /// <param name="policyEntity">Policy entity.</param>
        /// <param name="isCompare">If we are asking for values to compare against another scenario</param>
        /// <returns>List of data items.</returns>
        public async Task<List<DataItem>> GetAllValues(Policy policyEntity, bool isCompare = false)
        {
            // Uses the base scenario given to the constructor.
            return await this.GetAllValues(policyEntity, this.baseScenario, isCompare);
        }

        /// <summary>Asynchronously obtains a list of data items for a case-level response.</summary>
        /// <param name="policyEntity">Policy entity.</param>
        /// <param name="scenario">Scenario</param>
        /// <param name="isCompare">If we are asking for values to compare against another scenario</param>
        /// <returns>List of data items.</returns>
        public async Task<List<DataItem>> GetAllValues(Policy policyEntity, string scenario, bool isCompare = false)
        {
            List<DataItem> returnValue = new List<DataItem>();
            CalcResponse calcResponse = await dataProviderHelper.GetCalcResponse(policyEntity.PolicyId);
            if (calcResponse != null)
            {
                // Population must finish before FilterModalKeys, because the renaming only touches
                // items already in the list.
                this.PopulateListFromCalcResponse(policyEntity, scenario, returnValue, calcResponse);
                returnValue.RemoveAll(d => d == null);
                // Renames header keys by payment mode, so callers see "Monthly" or "Yearly" names
                // instead of "Modal".
                this.FilterModalKeys(policyEntity, returnValue);
            }

            return returnValue;
        }

        /// <summary>
        /// Obatin a single value from the calc reponse
        /// </summary>
        /// <param name="policyId">ID of the policy</param>
        /// <param name="calcKey">Key in the calculation response object.</param>
        /// <param name="entityType">Type of entity that this scalar is associated with. Default: EntityType.None.</param>
        /// <returns>Data item corresponding to the given key and entity if found; otherwise, null.</returns>
        public async Task<DataItem> GetScalarValue(int policyId, string calcKey, EntityType entityType = EntityType.None)
        {
            DataItem returnValue = null;
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                returnValue = this.GetScalarValueForCalcVariable(calcResponse, entityType, calcKey);
            }

            return returnValue;
        }


        /// <summary>
        /// Blocking version of GetScalarValue, read from the same calculation response.
        /// </summary>
        public DataItem GetScalarValueSync(int policyId, string calcKey, EntityType entityType = EntityType.None)
        {
            var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
            return calcResponse != null ? GetScalarValueForCalcVariable(calcResponse, entityType, calcKey) : null;
        }

        private DataItem GetScalarValueForCalcVariable(CalcResponse calcResponse, EntityType entityType, string calcKey)
        {
            DataItem returnValue = null;

            // Scalars are looked up by the bare key with no scenario prefix. A missing key gives
            // null.
            if (calcResponse.Results.ContainsKey(calcKey))
            {
                var calcResponseResultValue = calcResponse.Results[calcKey];
                returnValue = new DataItem
                {
                    HeaderKey = calcKey,
                    EntityType = entityType,
                    TypeOfValue = calcResponseResultValue.TypeOfValue,
                    Value = calcResponseResultValue.Value
                };
            }

            return returnValue;
        }

        /// <summary>Synchronously obtains the value of the CalcResponseResultValue for a given key from the calculation response.</summary>
        /// <param name="policyId">ID of the policy.</param>
        /// <param name="calcKey">Key in the calculation response object.</param>
        /// <param name="entityId">Entity to which the data item will be mapped.</param>
        /// <param name="entityType">Type of the entity to which the data item will be mapped. Default: EntityType.None.</param>
        /// <returns>Data item corresponding to the given key and entity if found; otherwise, null.</returns>
        public DataItem GetValue(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
        {
            // Uses the base scenario given to the constructor.
            return this.GetValue(policyId, this.baseScenario, calcKey, entityId, entityType);
        }

        /// <summary>Synchronously obtains the value of the CalcResponseResultValue for a given key from the calculation response for a given scenario.</summary>
        /// <param name="policyId">ID of the policy.</param>
        /// <param name="scenario">Scenario</param>
        /// <param name="calcKey">Key in the calculation response object.</param>
        /// <param name="entityId">Entity to which the data item will be mapped.</param>
        /// <param name="entityType">Type of the entity to which the data item will be mapped. Default: EntityType.None.</param>
        /// <returns>Data item corresponding to the given key and entity if found; otherwise, null.</returns>
        public DataItem GetValue(int policyId, string scenario, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
        {
            // An id of 0 is treated as "no entity", so it is only accepted for case-level values.
            if (entityId == 0 && entityType != EntityType.None)
            {
                throw new Exception("Entity ID is missing");
            }

            switch (entityType)
            {
                case EntityType.None:
                    return this.GetCaseValue(policyId, scenario, calcKey);
                case EntityType.Insured:
                    return this.GetInsuredValue(policyId, entityId, scenario, calcKey);
                case EntityType.Coverage:
                    return this.GetCoverageValue(policyId, entityId, scenario, calcKey);
                default:
                    throw new Exception("Unmapped entity type");
            }
        }

        /// <summary>Asynchronously obtains the value of the CalcResponseResultValue for a given key from the calculation response.</summary>
        /// <param name="policyId">ID of the policy.</param>
        /// <param name="calcKey">Key in the calculation response object.</param>
        /// <param name="entityId">Entity to which the data item will be mapped.</param>
        /// <param name="entityType">Type of the entity to which the data item will be mapped. Default: EntityType.None.</param>
        /// <returns>Data item corresponding to the given key and entity if found; otherwise, null.</returns>
        public async Task<DataItem> GetValueAsync(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
        {
            return await this.GetValueAsync(policyId, calcKey, this.baseScenario, entityId, entityType);
        }

        /// <summary>Asynchronously obtains the value of the CalcResponseResultValue for a given key from the calculation response for a given scenario.</summary>
        /// <param name="policyId">ID of the policy.</param>
        /// <param name="calcKey">Key in the calculation response object.</param>
        /// <param name="scenario">Scenario</param>
        /// <param name="entityId">Entity to which the data item will be mapped.</param>
        /// <param name="entityType">Type of the entity to which the data item will be mapped. Default: EntityType.None.</param>
        /// <returns>Data item corresponding to the given key and entity if found; otherwise, null.</returns>
        public async Task<DataItem> GetValueAsync(int policyId, string calcKey, string scenario, int entityId = 0, EntityType entityType = EntityType.None)
        {
            // An id of 0 is treated as "no entity", so it is only accepted for case-level values.
            if (entityId == 0 && entityType != EntityType.None)
            {
                throw new Exception("Entity ID is missing");
            }

            switch (entityType)
            {
                case EntityType.None:
                    return await this.GetCaseValueAsync(policyId, scenario, calcKey);
                case EntityType.Insured:
                    return await this.GetInsuredValueAsync(policyId,entityId, scenario, calcKey);
                case EntityType.Coverage:
                    return await this.GetCoverageValueAsync(policyId, entityId, scenario, calcKey);
                default:
                    throw new Exception("Unmapped entity type");
            }
        }

        public DataItem GetInsuredValue(int policyId, int insuredId, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            CalcResponse calcResponse = this.dataProviderHelper.GetCalcResponseSync(policyId);
            if (calcResponse != null)
            {
                returnValue = this.GetInsuredDataItemValue(insuredId, calcResponse, scenario, calcKey);
            }

            return returnValue;
        }

        public async Task<DataItem> GetInsuredValueAsync(int policyId, int insuredId, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                returnValue = this.GetInsuredDataItemValue(insuredId, calcResponse, scenario, calcKey);
            }

            return returnValue;
        }

        public DataItem GetCoverageValue(int policyId, int coverageId, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            CalcResponse calcResponse = this.dataProviderHelper.GetCalcResponseSync(policyId);
            if (calcResponse != null)
            {
                returnValue = this.GetCoverageDataItemValue(coverageId, calcResponse, scenario, calcKey);
            }

            return returnValue;
        }

        public async Task<DataItem> GetCoverageValueAsync(int policyId, int coverageId, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                returnValue = this.GetCoverageDataItemValue(coverageId, calcResponse, scenario, calcKey);
            }

            return returnValue;
        }

        private DataItem GetCaseValue(int policyId, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            CalcResponse calcResponse = this.dataProviderHelper.GetCalcResponseSync(policyId);
            if (calcResponse != null)
            {
                returnValue = this.GetValueForCalcVariable(scenario, calcResponse, EntityType.None, calcKey);
            }

            return returnValue;
        }

        private async Task<DataItem> GetCaseValueAsync(int policyId, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            if (calcResponse != null)
            {
                returnValue = this.GetValueForCalcVariable(scenario, calcResponse, EntityType.None, calcKey);
            }

            return returnValue;
        }

        private void GetValueForCalcVariable(string scenario, List<DataItem> list, CalcResponse calcResponse, EntityType entityType, string calcKey)
        {
            // Case values are stored as "{scenario}_{calcKey}". For example,
            // "Base_PolicyYearArray" with scenario "Base". The header keeps the bare calc key. A
            // missing key adds nothing.
            if (calcResponse.Results.ContainsKey(string.Format("{0}_{1}", scenario, calcKey)))
            {
                var calcResponseResultValue = calcResponse.Results[string.Format("{0}_{1}", scenario, calcKey)];
                list.Add(new DataItem
                {
                    HeaderKey = calcKey,
                    EntityType = entityType,
                    TypeOfValue = calcResponseResultValue.TypeOfValue,
                    Value = calcResponseResultValue.Value
                });
            }
        }

        /// <summary>
        /// The validation message ids of the calculation response grouped by the transaction GUID they
        /// belong to; with an identifier given, only that transaction's (and, for elect income, the "N/A")
        /// messages are kept.
        /// </summary>
        private Dictionary<string, List<string>> InnerGetCalcFlags(CalcResponse calcResponse, string scenario, string calcUniqueIdentifier, bool isElectIncome)
        {
            var msgIDs = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, "OUTPUT_ValidationMessageIDArray");
            var guids = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, "OUTPUT_ValidationMessageTransactionGUIDArray");
            return msgIDs.GroupMessageIdsByTransaction(guids, calcUniqueIdentifier, isElectIncome);
        }

        private DataItem GetValueForCalcVariable(string scenario, CalcResponse calcResponse, EntityType entityType, string calcKey)
        {
            DataItem returnValue = null;

            if (calcResponse.Results.ContainsKey(string.Format("{0}_{1}", scenario, calcKey)))
            {
                var calcResponseResultValue = calcResponse.Results[string.Format("{0}_{1}", scenario, calcKey)];
                returnValue = new DataItem
                {
                    HeaderKey = calcKey,
                    EntityType = entityType,
                    TypeOfValue = calcResponseResultValue.TypeOfValue,
                    Value = calcResponseResultValue.Value
                };
            }

            return returnValue;
        }

        private DataItem GetCoverageDataItemValue(int coverageId, CalcResponse calcResponse, string scenario, string calcKey)
        {
            DataItem returnValue = null;

            // Get the output key
            if (calcResponse.Results.ContainsKey("AllCoveragesCovIDSeqNum"))
            {
                var allCoveragesIDList = this.CoverageArrayToDictionary(this.SingleStringToArray(calcResponse.Results["AllCoveragesCovIDSeqNum"].Value.ToString()));

                if (allCoveragesIDList != null && allCoveragesIDList.Any(i => i.Key == coverageId))
                {
                    returnValue = this.GetCoverageDataItemValue(coverageId, allCoveragesIDList.First(i => i.Key == coverageId).Value, calcResponse, scenario, calcKey);
                }
            }

            return returnValue;
        }

        private DataItem GetCoverageDataItemValue(int coverageId, int coverageIndex, CalcResponse calcResponse, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            // No separator is placed between the index and the calc key. For example, scenario
            // "Base", index 2 and "DeathBenefitArray" give "Base_Coverage2DeathBenefitArray".
            string key = string.Format("{0}_Coverage{1}{2}", scenario, coverageIndex, calcKey);
            if (calcResponse.Results.ContainsKey(key))
            {
                var calcResponseResultValue = calcResponse.Results[key];
                returnValue = new DataItem
                {
                    HeaderKey = calcKey,
                    EntityId = coverageId,
                    EntityType = EntityType.Coverage,
                    TypeOfValue = calcResponseResultValue.TypeOfValue,
                    Value = calcResponseResultValue.Value
                };
            }

            return returnValue;
        }

        private DataItem GetCoverageDataItemValue(int coverageId, int coverageIndex, CalcResponse calcResponse, string scenario, string calcKey, string overrideHeaderKey)
        {
            DataItem returnValue = null;
            string key = string.Format("{0}_Coverage{1}{2}", scenario, coverageIndex, calcKey);
            if (calcResponse.Results.ContainsKey(key))
            {
                var calcResponseResultValue = calcResponse.Results[key];
                returnValue = new DataItem
                {
                    HeaderKey = overrideHeaderKey,
                    EntityId = coverageId,
                    EntityType = EntityType.Coverage,
                    TypeOfValue = calcResponseResultValue.TypeOfValue,
                    Value = calcResponseResultValue.Value
                };
            }

            return returnValue;
        }

        private DataItem GetClientDataItemValue(int insuredId, int insuredIndex, CalcResponse calcResponse, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            // Client keys have an underscore after the index. For example,
            // "Base_Client1_ADB_ModalPremiumArray".
            string key = string.Format("{0}_Client{1}_{2}", scenario, insuredIndex, calcKey);
            if (calcResponse.Results.ContainsKey(key))
            {
                var calcResponseResultValue = calcResponse.Results[key];
                returnValue = new DataItem
                {
                    HeaderKey = calcKey,
                    EntityId = insuredId,
                    EntityType = EntityType.Insured,
                    TypeOfValue = calcResponseResultValue.TypeOfValue,
                    Value = calcResponseResultValue.Value
                };
            }

            return returnValue;
        }

        private DataItem GetInsuredDataItemValue(int insuredId, CalcResponse calcResponse, string scenario, string calcKey)
        {
            DataItem returnValue = null;

            // Get the output key
            if (calcResponse.Results.ContainsKey("AllBenefitsPartyIDSeqNum"))
            {
                var allCoveragesIDList = this.InsuredArrayToDictionary(this.SingleStringToArray(calcResponse.Results["AllBenefitsPartyIDSeqNum"].Value.ToString()));

                if (allCoveragesIDList != null && allCoveragesIDList.Any(i => i.Key == insuredId))
                {
                    returnValue = this.GetInsuredDataItemValue(insuredId, allCoveragesIDList.First(i => i.Key == insuredId).Value, calcResponse, scenario, calcKey);
                }
            }

            return returnValue;
        }

        private DataItem GetInsuredDataItemValue(int insuredId, int insuredIndex, CalcResponse calcResponse, string scenario, string calcKey)
        {
            DataItem returnValue = null;
            // Same key shape as client rider keys: "{scenario}_Client{index}_{calcKey}".
            string key = string.Format("{0}_Client{1}_{2}", scenario, insuredIndex, calcKey);
            
            if (calcResponse.Results.ContainsKey(key))
            {
                var calcResponseResultValue = calcResponse.Results[key];
                returnValue = new DataItem
                {
                    HeaderKey = calcKey,
                    EntityId = insuredId,
                    EntityType = EntityType.Insured,
                    TypeOfValue = calcResponseResultValue.TypeOfValue,
                    Value = calcResponseResultValue.Value
                };
            }

            return returnValue;
        }

        private void FilterModalKeys(Policy policyEntity, List<DataItem> list)
        {
            // A null policy or empty list leaves the list unchanged. Payment modes other than
            // monthly and annual keep the "Modal" names.
            if (policyEntity == null) { return; }
            if (!list.Any()) { return; }
            if ((PaymentMode)policyEntity.PaymentMode == PaymentMode.Monthly)
            {
                // Replace changes every "Modal" in the key. For example,
                // "TotalModalPolicyPremiumArray" becomes "TotalMonthlyPolicyPremiumArray".
                list.ForEach(d => d.HeaderKey = d.HeaderKey.Replace("Modal", "Monthly"));
            }
            else if ((PaymentMode)policyEntity.PaymentMode == PaymentMode.Annually)
            {
                list.ForEach(d => d.HeaderKey = d.HeaderKey.Replace("Modal", "Yearly"));
            }
        }

        private bool IsNullOrEmptyValue(string currentValue)
        {
            if (string.IsNullOrWhiteSpace(currentValue)) { return true; }
            else if (currentValue.Trim() == "null") { return true; }
            else return false;
        }

        private string[] SingleStringToArray(string value)
        {
            // Turns an engine list such as "{a=1, b=2}" into ["a=1","b=2"] by stripping braces and
            // every space, then splitting on commas. An empty input gives one empty element, not
            // an empty array.
            return value.Replace("{", "").Replace("}", "").Replace(" ", "").Split(',');
        }

        private Dictionary<int, int> InsuredArrayToDictionary(string[] insured)
        {
            return this.ValueArrayToDictionary(insured, "insured");
        }

        private Dictionary<int, int> CoverageArrayToDictionary(string[] coverages)
        {
            return this.ValueArrayToDictionary(coverages, "coverage");
        }

        private Dictionary<int, int> ValueArrayToDictionary(string[] array, string keyword)
        {
            // An empty response list arrives here as a single blank element from
            // SingleStringToArray. It is treated like no list at all, so lookups find nothing
            // instead of failing on the parse.
            if (array == null || array.Count() == 0 || (array.Count() == 1 && string.IsNullOrWhiteSpace(array.ElementAt(0))))
            {
                return new Dictionary<int, int>();
            }
            else
            {
                // Logs the raw id list at Info level on every parse, including each single value
                // lookup.
                this.log.Info(string.Join(",",array));

                // Each entry is "<keyword>_<id>=<index>". The key is lower-cased, and the keyword
                // and underscores are removed before parsing. For example, "Coverage_12=2.0"
                // becomes key 12 with value 2. A repeated id makes ToDictionary throw, and a
                // non-numeric id makes int.Parse throw.
                return array.Select(s => s.Split(new[] { '=' })).ToDictionary(ss => int.Parse(ss[0].ToLower().Replace(keyword, "").Replace("_", "")), ss => this.SafeParse(ss[1]));
            }
        }
        
        private int SafeParse(string value)
        {
            // Cuts the value at its first '.' so engine values such as "3.0" parse as 3. A value
            // with no '.' is parsed whole. A value starting with '.' (IndexOf returns 0) is also
            // parsed whole, so int.Parse throws on it.
            return int.Parse(value.Substring(0, value.IndexOf('.') > 0 ? value.IndexOf('.') : value.Length));
        }

        /// <summary>
        /// Obtains the CalcResponseResultValue arrays for a key from the calculation response.
        /// </summary>
        /// <param name="policyId">ID of the policy.</param>
        /// <param name="calcKey">Key in the calculation response object.</param>
        /// <returns>Data item corresponding to the given key.</returns>
        public async Task<Dictionary<double, object>> GetArrayContentsForEntityAsync(int policyId, string calcKey)
        {
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            Dictionary<double, object> result = new Dictionary<double, object>();

            if (calcResponse != null)
            {
                // The key is read with the indexer, so a key absent from a non-null response
                // throws. The number styles allow no sign or thousands separators, so "-5" or
                // "1,000" would throw.
                string[] arrayOfValues = SingleStringToArray(calcResponse.Results[calcKey].Value.ToString());
                foreach (string entity in arrayOfValues)
                {
                    var entityInfo = entity.Split('=');
                    //Our axle charts for premiums display economic, premium paying and complete 
                    //where complete view shows the DB with the PPB added over it - no need to 
                    //show this in a separate column. 
                    if (entityInfo[0] != "PPB")
                    {
                        // Two labels with the same digits make Add throw.
                        result.Add(double.Parse(entityInfo[0].StripNonNumbers()), double.Parse(entityInfo[1], System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent, calcDefaultCulture));
                    }
                }
                
            }
            return result;
        }

        public Dictionary<double, object> GetArrayContentsForEntity(int policyId, string calcKey)
        {
            CalcResponse calcResponse = this.dataProviderHelper.GetCalcResponseSync(policyId);
            Dictionary<double, object> result = new Dictionary<double, object>();

            if (calcResponse != null)
            {
                string[] arrayOfValues = SingleStringToArray(calcResponse.Results[calcKey].Value.ToString());
                // Only the first PPB entry is used. Without one, nothing is added to the other
                // values.
                string ppb = arrayOfValues.FirstOrDefault(v => v.Split('=')[0].Equals("PPB"));
                double ppbValue = 0;
                if (ppb != null)
                {
                    ppbValue = double.Parse(ppb.Split('=')[1], System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent, calcDefaultCulture);
                }
                
                
                foreach (string v in arrayOfValues)
                {
                    string[] s = v.Split('=');
                    if (s[0] != "PPB") //we want everything except the PPB column as it gets added onto the DB value and only the Complete view displays it in format
                    {
                        // The PPB amount is added to every other entry. For example, PPB=100 and
                        // Year1=500 give key 1 with value 600.
                        result.Add(double.Parse(s[0].StripNonNumbers()), double.Parse(s[1], System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent, calcDefaultCulture) + ppbValue);
                    }
                    
                }

            }
            return result;
        }

        /// <summary>
        /// Obtains a collection of values for a given age.
        /// </summary>
        /// <param name="policyId">ID of the policy.</param>
        /// <param name="age">Age to search for.</param>
        /// <param name="calcKeys">Array of keys to obatin.</param>
        /// <returns>Dictionary of calc key and values at the given age.</returns>
        public Dictionary<string, decimal?> GetValuesForAge(int policyId, int age, string[] calcKeys)
        {
            CalcResponse calcResponse = this.dataProviderHelper.GetCalcResponseSync(policyId);
            // The age index is looked up in the base scenario's age array. That index is then used
            // to read the requested arrays.
            var itemAtIndex = this.dataProviderHelper.GetIndexOfItemInList(this.GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
            return this.InnerGetValues(calcResponse, this.baseScenario, itemAtIndex, calcKeys);
        }

        public Dictionary<string, decimal?> GetValuesForAge(int policyId, string scenario, int age, string[] calcKeys)
        {
            CalcResponse calcResponse = this.dataProviderHelper.GetCalcResponseSync(policyId);
            // Even when another scenario is requested, the age position still comes from the base
            // scenario's ages, and values come from the requested scenario.
            var itemAtIndex = this.dataProviderHelper.GetIndexOfItemInList(this.GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
            return this.InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Obtains a collection of values at a given location in the arrays.
        /// </summary>
        /// <param name="policyId">ID of the policy.</param>
        /// <param name="itemAtIndex">Index (1-Based).</param>
        /// <param name="calcKeys">Array of keys to obatin.</param>
        /// <returns>Dictionary of calc key and values at the given index.</returns>
        public Dictionary<string, decimal?> GetValues(int policyId, int itemAtIndex, string[] calcKeys)
        {
            CalcResponse calcResponse = this.dataProviderHelper.GetCalcResponseSync(policyId);
            return this.InnerGetValues(calcResponse, this.baseScenario, itemAtIndex, calcKeys);
        }

        public Dictionary<string, decimal?> GetValues(int policyId, string scenario, int itemAtIndex, string[] calcKeys)
        {
            CalcResponse calcResponse = this.dataProviderHelper.GetCalcResponseSync(policyId);
            return this.InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Obtains a collection of values for a given age.
        /// </summary>
        /// <param name="policyId">ID of the policy.</param>
        /// <param name="age">Age to search for.</param>
        /// <param name="calcKeys">Array of keys to obatin.</param>
        /// <returns>Dictionary of calc key and values at the given age.</returns>
        public async Task<Dictionary<string, decimal?>> GetValuesForAgeAsync(int policyId, int age, string[] calcKeys)
        {
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            var itemAtIndex = this.dataProviderHelper.GetIndexOfItemInList(this.GetValueForCalcVariable(this.baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
            return this.InnerGetValues(calcResponse, this.baseScenario, itemAtIndex, calcKeys);
        }

        public async Task<Dictionary<string, decimal?>> GetValuesForAgeAsync(int policyId, string scenario, int age, string[] calcKeys)
        {
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            // Even when another scenario is requested, the age position still comes from the base
            // scenario's ages, and values come from the requested scenario.
            var itemAtIndex = this.dataProviderHelper.GetIndexOfItemInList(this.GetValueForCalcVariable(this.baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
            return this.InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
        }

        /// <summary>
        /// Obtains a collection of values at a given location in the arrays.
        /// </summary>
        /// <param name="policyId">ID of the policy.</param>
        /// <param name="itemAtIndex">Index (1-Based).</param>
        /// <param name="calcKeys">Array of keys to obatin.</param>
        /// <returns>Dictionary of calc key and values at the given index.</returns>
        public async Task<Dictionary<string, decimal?>> GetValuesAsync(int policyId, int itemAtIndex, string[] calcKeys)
        {
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            return this.InnerGetValues(calcResponse, this.baseScenario, itemAtIndex, calcKeys);
        }

        public async Task<Dictionary<string, decimal?>> GetValuesAsync(int policyId, string scenario, int itemAtIndex, string[] calcKeys)
        {
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            return this.InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
        }

        private Dictionary<string, decimal?> InnerGetValues(CalcResponse calcResponse, string scenario, int itemAtIndex, string[] calcKeys)
        {
            Dictionary<string, decimal?> dictionary = new Dictionary<string, decimal?>();
            // Repeating a key in calcKeys makes Dictionary.Add throw.
            foreach (string key in calcKeys)
            {
                // The dictionary is keyed by the caller's key. The response is read under that key
                // prefixed with the scenario during the lookup.
                this.FillDictionaryWithNullableDecimalValueAtGivenIndex(dictionary, calcResponse, scenario, itemAtIndex, key, key);
            }

            return dictionary;
        }

        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string scenario)
        {
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            // An empty identifier and false are passed for the plain overloads.
            return this.InnerGetCalcFlags(calcResponse, scenario, string.Empty, false);
        }

        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId)
        {
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            return this.InnerGetCalcFlags(calcResponse, this.baseScenario, string.Empty, false);
        }

        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string scenario, string calcUniqueIdentifier, bool isElectIncome)
        {
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            return this.InnerGetCalcFlags(calcResponse, scenario, calcUniqueIdentifier, isElectIncome);
        }

        /// <summary>Synchronously obtains the value of the CalcResponseResultValue for a given key from the calculation response, and returns it as the provided type.</summary>
        /// <param name="policyId">ID of the policy.</param>
        /// <param name="calcKey">Key in the calculation response object.</param>
        /// <param name="entityId">Entity to which the data item will be mapped.</param>
        /// <param name="entityType">Type of the entity to which the data item will be mapped. Default: EntityType.None.</param>
        /// <returns>Value corresponding to the given key and entity.</returns>
        public T GetValue<T>(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
        {
            DataItem item = this.GetValue(policyId, this.baseScenario, calcKey, entityId, entityType);
            // A missing key throws here instead of returning null or a default.
            if (item == null)
            {
                throw new Exception("Error getting data item.");
            }

            // This is an unboxing cast, so T must match the stored runtime type exactly. For
            // example, an int value read as long throws.
            return (T)item.Value;
        }

        public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string calcUniqueIdentifier, bool isElectIncome)
        {
            CalcResponse calcResponse = await this.dataProviderHelper.GetCalcResponse(policyId);
            return this.InnerGetCalcFlags(calcResponse, this.baseScenario, calcUniqueIdentifier, isElectIncome);
        }

        private void FillDictionaryWithNullableDecimalValueAtGivenIndex(Dictionary<string, decimal?> dictionary, CalcResponse calcResponse, string scenario, int itemAtIndex, string dictionaryKey, string calcKey)
        {
            // A negative index, as for an age that was not found, gives null for the key instead
            // of a lookup.
            if (itemAtIndex > -1)
            {
                var calcVariable = this.GetValueForCalcVariable(scenario, calcResponse, EntityType.None, calcKey);

                // Return the value as we are passing in an index
                if (calcVariable != null)
                {
                    // The index is passed through unchanged. The helper decides how it maps onto
                    // the array.
                    dictionary.Add(dictionaryKey, this.dataProviderHelper.GetValueFromList<decimal>(calcVariable, itemAtIndex));
                    return;
                }
            }

            // Assume we are missing the data so return null
            dictionary.Add(dictionaryKey, null);
        }

        private string CalcKey(string scenario, string calcKey)
        {
            // For example, scenario "Base" with separator "_" and key "AgeArray" gives
            // "Base_AgeArray".
            return string.Format("{0}{1}{2}", scenario, this.calcKeySeparator, calcKey);
        }
    }
}
