/*
 * Reads a policy's calculation response, fetched through the helper by policy id, and turns its
 * result entries into DataItem objects, int flags, number-keyed maps and per-row decimal maps for
 * an illustration. Result keys are strings built from a scenario prefix and a calc name. Coverage
 * and insured values add an index taken from mapping strings such as AllCoveragesCovIDSeqNum,
 * which are parsed into id-to-index dictionaries. GetAllValues drives the bulk path: it gathers
 * case, coverage, insured and rider arrays according to the policy's payment mode and coverages,
 * drops absent entries and renames Modal headers. Most lookups come in blocking and awaiting pairs
 * that differ only in how the response is fetched; the array-contents pair is the exception, since
 * only the blocking one adds the PPB amount.
 */
using Common.Logging;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders.ProductGroups
{
  using Helpers;
  public partial class CriticalIllnessGroupDataProvider : IDataProvider
  {
    /// <summary>
    /// Source of calculation responses by policy id, in blocking and awaitable form, and of the
    /// list helpers used for age lookup and indexed reads.
    /// </summary>
    private readonly IDataProviderHelper dataProviderHelper;
    /// <summary>
    /// Scenario prefix used by every overload that takes no scenario; it becomes the text before
    /// the underscore in keys such as {scenario}_PolicyYearArray.
    /// </summary>
    private readonly string baseScenario;
    /// <summary>
    /// Joins scenario and key in CalcKey; the other key builders in this class write an underscore
    /// literally.
    /// </summary>
    private readonly string calcKeySeparator;
    /// <summary>
    /// Logs the raw mapping entries each time ValueArrayToDictionary parses them.
    /// </summary>
    private readonly ILog log = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Fixed culture for parsing array contents, so '.' is read as the decimal point whatever the
    /// thread culture is.
    /// </summary>
    private readonly CultureInfo calcDefaultCulture = new CultureInfo("en-US");
    public CriticalIllnessGroupDataProvider(IDataProviderHelper dataProviderHelper, string baseScenario, string calcKeySeparator)
    {
      this.dataProviderHelper = dataProviderHelper;
      this.baseScenario = baseScenario;
      this.calcKeySeparator = calcKeySeparator;
    }
    /// <summary>
    /// Appends case-level arrays, then per-coverage and per-insured values, then rider premiums, in
    /// that fixed order. The case-level helper skips keys missing from the response, while the
    /// coverage and insured helpers add null for them, which GetAllValues removes afterwards.
    /// </summary>
    private void PopulateListFromCalcResponse(Policy policyEntity, string scenario, List<DataItem> list, CalcResponse calcResponse)
    {
      GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "PolicyYearArray");
      // IsOwner != true also counts a null IsOwner as a non-owner; the age array is read only when
      // zero or one such insured exists, so two non-owner insureds leave it out.
      if(policyEntity.Insureds.Count(i => i.IsOwner != true) <= 1)
        GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "AgeOfInsuredArray");
      GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalPolicyDeathBenefitArray");
      GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalModalInsurancePremiumArray");
      GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalModalBenefitPremiumArray");
      GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "ModalPolicyFeeArray");
      GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "TotalModalPolicyPremiumArray");
      // The full-year cost arrays are read only for monthly payment; for other modes they are not
      // looked for, even if present.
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

      //Get Coverage Values
      if (calcResponse.Results.ContainsKey("AllCoveragesCovIDSeqNum"))
      {
        // The mapping pairs each coverage id with the index used in Coverage{index} keys; see
        // ValueArrayToDictionary for the parse.
        var allCoveragesIdsList = CoverageArrayToDictionary(SingleStringToArray(calcResponse.Results["AllCoveragesCovIDSeqNum"].Value.ToString()));
        // Only entries of type Coverage are walked, and a coverage missing from the mapping is
        // skipped without notice.
        foreach (var coverage in policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.Coverage))
        {
          if (allCoveragesIdsList.Any(c => c.Key == coverage.CoverageId))
          {
            var pair = allCoveragesIdsList.First(c => c.Key == coverage.CoverageId);
            // pair.Key is the coverage id and pair.Value the index placed in the result key.
            PopulateCoverageSpecificValues(list, policyEntity, pair.Key, pair.Value, calcResponse, scenario);
          }
        }
      }

      if (calcResponse.Results.ContainsKey("AllBenefitsPartyIDSeqNum"))
      {
        // This mapping pairs insured ids with the index used in Client{index}_ keys.
        var allInsuredsIdsList = InsuredArrayToDictionary(SingleStringToArray(calcResponse.Results["AllBenefitsPartyIDSeqNum"].Value.ToString()));
        // Ordering by InsuredId fixes the order of insured items in the output, whatever the order
        // of the policy's collection.
        foreach (var insured in policyEntity.Insureds.OrderBy(i => i.InsuredId))
        {
          if (allInsuredsIdsList.Any(c => c.Key == insured.InsuredId))
          {
            var pair = allInsuredsIdsList.First(c => c.Key == insured.InsuredId);
            PopulateInsuredSpecificValues(list, policyEntity, pair.Key, pair.Value, calcResponse, scenario);
          }
        }
      }

      #region Optional Rider Values

      #region Waiver of Specific Premium
      // Rider premiums are case-level keys, read only when the policy holds a coverage with the
      // matching product code.
      if (policyEntity.Coverages.Any(c => c.ProductCode == CoverageProductCode.WaiverSpecifiedPremium))
        GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "OwnerWaiverModalPremiumArray");
      #endregion
      #region Partner Protection Benefit
      if (policyEntity.Coverages.Any(c => c.ProductCode == CoverageProductCode.PartnerProtection))
        GetValueForCalcVariable(scenario, list, calcResponse, EntityType.None, "PPB_ModalPremiumArray");
      #endregion

      #endregion
    }
    /// <summary>
    /// Adds one premium array per additional coverage type the insured holds; a matching product
    /// code adds an entry even when the key is absent, in which case the entry is null.
    /// </summary>
    private void PopulateInsuredSpecificValues(List<DataItem> list, Policy policyEntity, int insuredId, int insuredIndex, CalcResponse calcResponse, string scenario)
    {
      // An id from the mapping with no matching insured on the policy adds nothing.
      var insured = policyEntity.Insureds.FirstOrDefault(i => i.InsuredId == insuredId);
      if (insured != null)
      {
        #region Additional Non-Group Coverage
        if (insured.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.AccidentalDeathBenefit))
          list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "ADB_ModalPremiumArray"));
        if (insured.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.DisabilityIncome))
          list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "TDB_ModalPremiumArray"));
        if (insured.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.GuaranteedInsurability))
          list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "GIB_ModalPremiumArray"));
        if (insured.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.BusinessValueProtection))
          list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "BVP_ModalPremiumArray"));
        if (insured.InsuredCoverages.Any(c => c.Coverage.ProductCode == CoverageProductCode.ChildrensLevelTermRider))
          list.Add(GetClientDataItemValue(insuredId, insuredIndex, calcResponse, scenario, "CTB_ModalPremiumArray"));
        #endregion
      }
    }
    /// <summary>
    /// Reads death benefit and modal premium for one coverage index; both calls give header keys
    /// equal to the calc name, so FilterModalKeys can still rename the premium header.
    /// </summary>
    private void PopulateCoverageSpecificValues(List<DataItem> list, Policy policyEntity, int coverageId, int coverageIndex, CalcResponse calcResponse, string scenario)
    {
      list.Add(GetCoverageDataItemValue(coverageId, coverageIndex, calcResponse, scenario, "DeathBenefitArray"));
      list.Add(GetCoverageDataItemValue(coverageId, coverageIndex, calcResponse, scenario, "ModalPremiumArray", "ModalPremiumArray"));
      // The without-RPB premium is read only when this same coverage has a 10-year level term, a
      // 10-year initial guaranteed premium period and RenewalProtectionBenefit equal to true; a
      // null flag does not match.
      if (policyEntity.Coverages.Any(c => c.LevelTermPeriod == 10 && c.InitialGuaranteedPremiumPeriod == 10 && c.RenewalProtectionBenefit == true && c.CoverageId == coverageId))
      {
        list.Add(GetCoverageDataItemValue(coverageId, coverageIndex, calcResponse, scenario, "ModalPremiumWithoutRPBArray", "ModalPremiumWithoutRPBArray"));
      }

    }
    /// <summary>
    /// Routes to a case, insured or coverage flag reader. A typed lookup with entityId 0 throws
    /// before any response is fetched, and any enum value outside the three cases throws.
    /// </summary>
    public async Task<bool> GetCalcFlag(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
    {
      if (entityId == 0 && entityType != EntityType.None)
        throw new Exception("Entity ID is missing");

      switch (entityType)
      {
        case EntityType.None:
          return (await GetCaseCalcFlag(policyId, calcKey));
        case EntityType.Insured:
          return (await GetInsuredCalcFlag(policyId, entityId, calcKey));
        case EntityType.Coverage:
          return (await GetCoverageCalcFlag(policyId, entityId, calcKey));
        default:
          throw new Exception("Unmapped entity type");
      }
    }

    /// <summary>
    /// Reads the key as given, with no scenario prefix, and only a stored int equal to 1 counts as
    /// true; a missing response or key, a value of 2 or a double 1.0 all give false.
    /// </summary>
    private async Task<bool> GetCaseCalcFlag(int policyId, string calcKey)
    {
      DataItem returnValue = null;
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
      if (calcResponse != null)
      {
        returnValue = GetScalarValueForCalcVariable(calcResponse, EntityType.None, calcKey);

      }
      if (returnValue != null && returnValue.TypeOfValue == typeof(int))
        return ((int)returnValue.Value) == 1;
      return false;
    }

    /// <summary>
    /// Turns the insured id into its index and reads Client{index}_{calcKey} without a scenario
    /// prefix; for example, id 42 mapped to index 1 with key X reads Client1_X.
    /// </summary>
    private async Task<bool> GetInsuredCalcFlag(int policyId, int insuredId, string calcKey)
    {
      DataItem returnValue = null;
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
      if (calcResponse != null)
      {
        if (calcResponse.Results.ContainsKey("AllBenefitsPartyIDSeqNum"))
        {
          var allInsuredsIdsList = InsuredArrayToDictionary(SingleStringToArray(calcResponse.Results["AllBenefitsPartyIDSeqNum"].Value.ToString()));
          if (allInsuredsIdsList.Any(i => i.Key == insuredId))
          {
            calcKey = $"Client{allInsuredsIdsList.First(i => i.Key == insuredId).Value}_{calcKey}";
            returnValue = GetScalarValueForCalcVariable(calcResponse, EntityType.None, calcKey);
          }
        }

      }
      if (returnValue != null && returnValue.TypeOfValue == typeof(int))
        return ((int)returnValue.Value) == 1;
      return false;
    }

    /// <summary>
    /// Coverage ids go through the coverage mapping, but the key is still built with the
    /// Client{index}_ prefix; for example, coverage id 7 at index 2 reads Client2_{calcKey}.
    /// </summary>
    private async Task<bool> GetCoverageCalcFlag(int policyId, int coverageId, string calcKey)
    {
      DataItem returnValue = null;
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
      if (calcResponse != null)
      {
        if (calcResponse.Results.ContainsKey("AllCoveragesCovIDSeqNum"))
        {
          var allCoveragesIdsList = CoverageArrayToDictionary(SingleStringToArray(calcResponse.Results["AllCoveragesCovIDSeqNum"].Value.ToString()));
          if (allCoveragesIdsList.Any(i => i.Key == coverageId))
          {
            calcKey = $"Client{allCoveragesIdsList.First(i => i.Key == coverageId).Value}_{calcKey}";
            returnValue = GetScalarValueForCalcVariable(calcResponse, EntityType.None, calcKey);
          }
        }
      }
      if (returnValue != null && returnValue.TypeOfValue == typeof(int))
        return ((int)returnValue.Value) == 1;
      return false;
    }
    /// <summary>
    /// Uses the base scenario given to the constructor.
    /// </summary>
    public async Task<List<DataItem>> GetAllValues(Policy policyEntity, bool isCompare = false)
    {
      return await GetAllValues(policyEntity, baseScenario, isCompare);
    }

    /// <summary>
    /// Returns an empty list, not null, when no response exists for the policy.
    /// </summary>
    public async Task<List<DataItem>> GetAllValues(Policy policyEntity, string scenario, bool isCompare = false)
    {
      var returnValue = new List<DataItem>();
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyEntity.PolicyId);
      if (calcResponse != null)
      {
        PopulateListFromCalcResponse(policyEntity, scenario, returnValue, calcResponse);
        // The nulls come from coverage and insured lookups whose keys are absent; they must be
        // dropped first because FilterModalKeys dereferences every item.
        returnValue.RemoveAll(d => d == null);
        // Renaming runs last, so every gathered item is renamed, whether it is a case, coverage or
        // insured item.
        FilterModalKeys(policyEntity, returnValue);
      }
      return returnValue;
    }

    /// <summary>
    /// Unlike GetValue, reads the key verbatim with no scenario prefix; the requested entity type
    /// is only copied onto the item.
    /// </summary>
    public async Task<DataItem> GetScalarValue(int policyId, string calcKey,
      EntityType entityType = EntityType.None)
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
      // Returns null when either the response or the key is missing.
      var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
      return calcResponse != null ? GetScalarValueForCalcVariable(calcResponse, entityType, calcKey) : null;
    }

    /// <summary>
    /// The item's header is the full key as looked up, and no EntityId is set.
    /// </summary>
    private DataItem GetScalarValueForCalcVariable(CalcResponse calcResponse, EntityType entityType, string calcKey)
    {
      DataItem returnValue = null;
      if (calcResponse.Results.ContainsKey(calcKey))
      {
        var value = calcResponse.Results[calcKey];
        returnValue = new DataItem { HeaderKey = calcKey, EntityType = entityType, TypeOfValue = value.TypeOfValue, Value = value.Value };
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
    /// Here scenario comes before calcKey, while GetValueAsync takes calcKey first; both are
    /// strings, so swapping them only yields a missing key and a null result.
    /// </summary>
    public DataItem GetValue(int policyId, string scenario, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
    {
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
    /// Passes calcKey before baseScenario to match the order of the five-argument overload.
    /// </summary>
    public async Task<DataItem> GetValueAsync(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
    {
      return await GetValueAsync(policyId, calcKey, baseScenario, entityId, entityType);
    }

    /// <summary>
    /// Same entity-id check and routing as GetValue, with each branch awaiting the fetch.
    /// </summary>
    public async Task<DataItem> GetValueAsync(int policyId, string calcKey, string scenario, int entityId = 0, EntityType entityType = EntityType.None)
    {
      if (entityId == 0 && entityType != EntityType.None)
        throw new Exception("Entity ID is missing");

      switch (entityType)
      {
        case EntityType.None:
          return (await GetCaseValueAsync(policyId, scenario, calcKey));
        case EntityType.Insured:
          return (await GetInsuredValueAsync(policyId, entityId, scenario, calcKey));
        case EntityType.Coverage:
          return (await GetCoverageValueAsync(policyId, entityId, scenario, calcKey));
        default:
          throw new Exception("Unmapped entity type");
      }
    }

    /// <summary>
    /// Blocking fetch; the result is null when the response, the insured mapping, the id or the
    /// Client key is missing.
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
    /// Awaiting form of GetInsuredValue, with the same null cases.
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
    /// The result is null when the response, the coverage mapping, the id or the Coverage key is
    /// missing.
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
    /// Case-level values use the key {scenario}_{calcKey}; for example, scenario Base and key
    /// PolicyYearArray read Base_PolicyYearArray.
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
    /// List-filling form of the lookup below: it adds an item only when the key exists, so an
    /// absent case array leaves no null in the list.
    /// </summary>
    private void GetValueForCalcVariable(string scenario, List<DataItem> list, CalcResponse calcResponse, EntityType entityType, string calcKey)
    {
      if (calcResponse.Results.ContainsKey($"{scenario}_{calcKey}"))
      {
        var value = calcResponse.Results[$"{scenario}_{calcKey}"];
        list.Add(new DataItem { HeaderKey = calcKey, EntityType = entityType, TypeOfValue = value.TypeOfValue, Value = value.Value });
      }
    }

    /// <summary>
    /// The validation message ids of the calculation response grouped by the transaction GUID they
    /// belong to; with an identifier given, only that transaction's (and, for elect income, the "N/A")
    /// messages are kept.
    /// </summary>
    private Dictionary<string, List<string>> InnerGetCalcFlags(CalcResponse calcResponse, string scenario, string calcUniqueIdentifier, bool isElectIncome)
    {
      // Both arrays come from the given scenario and go to GroupMessageIdsByTransaction, which
      // receives null for any array that is absent.
      var msgIDs = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, "OUTPUT_ValidationMessageIDArray");
      var guids = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, "OUTPUT_ValidationMessageTransactionGUIDArray");
      return msgIDs.GroupMessageIdsByTransaction(guids, calcUniqueIdentifier, isElectIncome);
    }

    private DataItem GetValueForCalcVariable(string scenario, CalcResponse calcResponse, EntityType entityType, string calcKey)
    {
      DataItem returnValue = null;
      if (calcResponse.Results.ContainsKey($"{scenario}_{calcKey}"))
      {
        var value = calcResponse.Results[$"{scenario}_{calcKey}"];
        returnValue = new DataItem { HeaderKey = calcKey, EntityType = entityType, TypeOfValue = value.TypeOfValue, Value = value.Value };
      }
      return returnValue;
    }

    /// <summary>
    /// Resolves the coverage id to its index, then reads the indexed key; the mapping string is
    /// parsed again on every call.
    /// </summary>
    private DataItem GetCoverageDataItemValue(int coverageId, CalcResponse calcResponse, string scenario, string calcKey)
    {
      DataItem returnValue = null;
      if (calcResponse.Results.ContainsKey("AllCoveragesCovIDSeqNum"))
      {
        var allCoveragesIdsList = CoverageArrayToDictionary(SingleStringToArray(calcResponse.Results["AllCoveragesCovIDSeqNum"].Value.ToString()));
        if (allCoveragesIdsList != null && allCoveragesIdsList.Any(i => i.Key == coverageId))
        {
          returnValue = GetCoverageDataItemValue(coverageId, allCoveragesIdsList.First(i => i.Key == coverageId).Value, calcResponse, scenario, calcKey);
        }
      }
      return returnValue;
    }

    private DataItem GetCoverageDataItemValue(int coverageId, int coverageIndex, CalcResponse calcResponse, string scenario, string calcKey)
    {
      DataItem returnValue = null;
      // No separator sits between the index and the name; for example, index 2 and
      // DeathBenefitArray give {scenario}_Coverage2DeathBenefitArray.
      var key = $"{scenario}_Coverage{coverageIndex}{calcKey}";
      if (calcResponse.Results.ContainsKey(key))
      {
        var value = calcResponse.Results[key];
        // EntityId holds the coverage id, not the index, so items can be matched back to the
        // policy's coverages.
        returnValue = new DataItem { HeaderKey = calcKey, EntityId = coverageId, EntityType = EntityType.Coverage, TypeOfValue = value.TypeOfValue, Value = value.Value };
      }
      return returnValue;
    }
    /// <summary>
    /// Builds the same key as the overload above; only the header differs, taken from
    /// overrideHeaderKey.
    /// </summary>
    private DataItem GetCoverageDataItemValue(int coverageId, int coverageIndex, CalcResponse calcResponse, string scenario, string calcKey,  string overrideHeaderKey)
    {
      DataItem returnValue = null;
      var key = $"{scenario}_Coverage{coverageIndex}{calcKey}";
      if (calcResponse.Results.ContainsKey(key))
      {
        var value = calcResponse.Results[key];
        returnValue = new DataItem { HeaderKey = overrideHeaderKey, EntityId = coverageId, EntityType = EntityType.Coverage, TypeOfValue = value.TypeOfValue, Value = value.Value };
      }
      return returnValue;
    }
    private DataItem GetClientDataItemValue(int insuredId, int insuredIndex, CalcResponse calcResponse, string scenario, string calcKey)
    {
      DataItem returnValue = null;
      // Client keys put an underscore after the index; for example, index 1 and
      // ADB_ModalPremiumArray give {scenario}_Client1_ADB_ModalPremiumArray.
      var key = $"{scenario}_Client{insuredIndex}_{calcKey}";
      if (calcResponse.Results.ContainsKey(key))
      {
        var value = calcResponse.Results[key];
        returnValue = new DataItem { HeaderKey = calcKey, EntityId = insuredId, EntityType = EntityType.Insured, TypeOfValue = value.TypeOfValue, Value = value.Value };
      }
      return returnValue;
    }
    /// <summary>
    /// Insured form of the coverage resolver: it parses AllBenefitsPartyIDSeqNum, then reads the
    /// Client key for the matching index.
    /// </summary>
    private DataItem GetInsuredDataItemValue(int insuredId, CalcResponse calcResponse, string scenario, string calcKey)
    {
      DataItem returnValue = null;
      if (calcResponse.Results.ContainsKey("AllBenefitsPartyIDSeqNum"))
      {
        var allInsuredsIdsList = InsuredArrayToDictionary(SingleStringToArray(calcResponse.Results["AllBenefitsPartyIDSeqNum"].Value.ToString()));
        if (allInsuredsIdsList != null && allInsuredsIdsList.Any(i => i.Key == insuredId))
        {
          returnValue = GetInsuredDataItemValue(insuredId, allInsuredsIdsList.First(i => i.Key == insuredId).Value, calcResponse, scenario, calcKey);
        }
      }
      return returnValue;
    }

    /// <summary>
    /// Builds the same key and item as GetClientDataItemValue.
    /// </summary>
    private DataItem GetInsuredDataItemValue(int insuredId, int insuredIndex, CalcResponse calcResponse, string scenario, string calcKey)
    {
      DataItem returnValue = null;
      var key = $"{scenario}_Client{insuredIndex}_{calcKey}";
      if (calcResponse.Results.ContainsKey(key))
      {
        var value = calcResponse.Results[key];
        returnValue = new DataItem { HeaderKey = calcKey, EntityId = insuredId, EntityType = EntityType.Insured, TypeOfValue = value.TypeOfValue, Value = value.Value };
      }
      return returnValue;
    }
    /// <summary>
    /// Renames header keys in place by payment mode. Monthly turns every Modal into Monthly and
    /// annual turns it into Yearly, so TotalModalPolicyPremiumArray becomes
    /// TotalMonthlyPolicyPremiumArray; other modes keep the headers, and the list must hold no
    /// nulls.
    /// </summary>
    private void FilterModalKeys(Policy policyEntity, List<DataItem> list)
    {
      if (policyEntity == null)
        return;

      if (!list.Any())
        return;

      if ((PaymentMode)policyEntity.PaymentMode == PaymentMode.Monthly)
      {
        list.ForEach(d => d.HeaderKey = d.HeaderKey.Replace("Modal", "Monthly"));
      }
      else if ((PaymentMode)policyEntity.PaymentMode == PaymentMode.Annually)
      {
        list.ForEach(d => d.HeaderKey = d.HeaderKey.Replace("Modal", "Yearly"));
      }
    }

    /// <summary>
    /// True for null, empty or whitespace text, and for the word null with surrounding spaces.
    /// </summary>
    private bool IsNullOrEmptyValue(string currentValue)
    {
      if (string.IsNullOrWhiteSpace(currentValue))
        return true;
      else if (currentValue.Trim() == "null")
        return true;
      return false;
    }

    /// <summary>
    /// Removes braces and every space, then splits on commas; "{Coverage_1=0.0, Coverage_2=1.0}"
    /// becomes ["Coverage_1=0.0", "Coverage_2=1.0"], "{}" becomes one empty entry, and a null value
    /// throws.
    /// </summary>
    private string[] SingleStringToArray(string value)
    {
      return value.Replace("{", "").Replace("}", "").Replace(" ", "").Split(',');
    }

    private Dictionary<int, int> InsuredArrayToDictionary(string[] insured)
    {
      return ValueArrayToDictionary(insured, "insured");
    }
    private Dictionary<int, int> CoverageArrayToDictionary(string[] coverages)
    {
      return ValueArrayToDictionary(coverages, "coverage");
    }

    /// <summary>
    /// Parses name=number entries into id-to-index pairs. The name is lowercased, stripped of the
    /// keyword and of underscores, and parsed as the id; the number is cut at its dot, so
    /// Coverage_1=0.0 with keyword coverage gives 1 → 0. An empty array or a single blank entry
    /// gives an empty dictionary, while a duplicate id or an entry without '=' throws.
    /// </summary>
    private Dictionary<int, int> ValueArrayToDictionary(string[] array, string keyword)
    {
      if (array == null || array.Count() == 0 || (array.Count() == 1 && string.IsNullOrWhiteSpace(array.ElementAt(0))))
        return new Dictionary<int, int>();

      log.Info(string.Join(",", array));
      return array
                  .Select(s => s.Split('='))
                  .ToDictionary(ss => int.Parse(ss[0].ToLower().Replace(keyword, "").Replace("_", "")), ss => SafeParse(ss[1]));
    }

    /// <summary>
    /// Keeps the text before the first dot only when that dot comes after the first character: 3.0
    /// gives 3, 12 stays 12 and 2.9 gives 2, so the fraction is dropped, not rounded.
    /// </summary>
    private int SafeParse(string value)
    {
      return int.Parse(value.Substring(0, value.IndexOf('.') > 0 ? value.IndexOf('.'): value.Length));
    }

    /// <summary>
    /// Reads an entries string as number-keyed doubles and skips any PPB entry; unlike the blocking
    /// form, it does not add the PPB amount. The key must exist in Results, and a leading minus
    /// sign is outside the allowed number styles, so it throws FormatException.
    /// </summary>
    public async Task<Dictionary<double, object>> GetArrayContentsForEntityAsync(int policyId, string calcKey)
    {
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
      var result = new Dictionary<double, object>();
      if (calcResponse != null)
      {
        var arrayOfValues = SingleStringToArray(calcResponse.Results[calcKey].Value.ToString());
        foreach (var entity in arrayOfValues)
        {
          var entityInfo = entity.Split('=');
          // PPB is matched exactly and case-sensitively.
          if (entityInfo[0] != "PPB")
          {
            // Two entries that give the same number after StripNonNumbers make Add throw.
            result.Add(double.Parse(entityInfo[0].StripNonNumbers()), double.Parse(entityInfo[1], NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, calcDefaultCulture));
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Adds the PPB entry's amount, or 0 when there is none, to each other entry; for example,
    /// values 100.5 and 50 with PPB=20 become 120.5 and 70.
    /// </summary>
    public Dictionary<double, object> GetArrayContentsForEntity(int policyId, string calcKey)
    {
      var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
      var result = new Dictionary<double, object>();
      if (calcResponse != null)
      {
        var arrayOfValues = SingleStringToArray(calcResponse.Results[calcKey].Value.ToString());
        // Only the first PPB entry found is used.
        var ppbValueInfo = arrayOfValues.FirstOrDefault(v => v.Split('=')[0].Equals("PPB"));
        double ppbValue = 0;
        if (ppbValueInfo != null)
        {
          ppbValue = double.Parse(ppbValueInfo.Split('=')[1], NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, calcDefaultCulture);
        }
        foreach (var entity in arrayOfValues)
        {
          var entityInfo = entity.Split('=');
          if (entityInfo[0] != "PPB")
          {
            result.Add(double.Parse(entityInfo[0].StripNonNumbers()), (double.Parse(entityInfo[1], NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, calcDefaultCulture) + ppbValue));
          }
        }
      }
      return result;
    }

    public Dictionary<string, decimal?> GetValuesForAge(int policyId, int age, string[] calcKeys)
    {
      var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
      // The row index is found by locating the age in the base scenario's calendar age array.
      var itemAtIndex = dataProviderHelper.GetIndexOfItemInList(GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
      return InnerGetValues(calcResponse, baseScenario, itemAtIndex, calcKeys);
    }

    public Dictionary<string, decimal?> GetValuesForAge(int policyId, string scenario, int age, string[] calcKeys)
    {
      var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
      // The age array is read from the base scenario, even though the values come from the given
      // scenario.
      var itemAtIndex = dataProviderHelper.GetIndexOfItemInList(GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
      return InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
    }

    /// <summary>
    /// Takes the row index directly instead of deriving it from an age.
    /// </summary>
    public Dictionary<string, decimal?> GetValues(int policyId, int itemAtIndex, string[] calcKeys)
    {
      var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
      return InnerGetValues(calcResponse, baseScenario, itemAtIndex, calcKeys);
    }

    public Dictionary<string, decimal?> GetValues(int policyId, string scenario, int itemAtIndex, string[] calcKeys)
    {
      var calcResponse = dataProviderHelper.GetCalcResponseSync(policyId);
      return InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
    }

    public async Task<Dictionary<string, decimal?>> GetValuesForAgeAsync(int policyId, int age, string[] calcKeys)
    {
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
      var itemAtIndex = dataProviderHelper.GetIndexOfItemInList(GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
      return InnerGetValues(calcResponse, baseScenario, itemAtIndex, calcKeys);
    }

    public async Task<Dictionary<string, decimal?>> GetValuesForAgeAsync(int policyId, string scenario, int age, string[] calcKeys)
    {
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
      var itemAtIndex = dataProviderHelper.GetIndexOfItemInList(GetValueForCalcVariable(baseScenario, calcResponse, EntityType.None, "OUTPUT_YearlyCalendarAgeArray"), age);
      return InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
    }

    public async Task<Dictionary<string, decimal?>> GetValuesAsync(int policyId, int itemAtIndex, string[] calcKeys)
    {
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
      return InnerGetValues(calcResponse, baseScenario, itemAtIndex, calcKeys);
    }

    public async Task<Dictionary<string, decimal?>> GetValuesAsync(int policyId, string scenario, int itemAtIndex, string[] calcKeys)
    {
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
      return InnerGetValues(calcResponse, scenario, itemAtIndex, calcKeys);
    }

    /// <summary>
    /// For each requested key, the result dictionary is keyed by the caller's plain key, and the
    /// lookup prefixes it with the scenario inside GetValueForCalcVariable.
    /// </summary>
    private Dictionary<string, decimal?> InnerGetValues(CalcResponse calcResponse, string scenario, int itemAtIndex, string[] calcKeys)
    {
      var returnValue = new Dictionary<string, decimal?>();

      // Each key adds an entry, null or not, so a repeated key in calcKeys makes Dictionary.Add
      // throw.
      foreach (var calcKey in calcKeys)
      {
        FillDictionaryWithNullableDecimalValueAtGivenIndex(returnValue, calcResponse, scenario, itemAtIndex, calcKey, calcKey);
      }
      return returnValue;
    }

    /// <summary>
    /// Without an identifier, string.Empty and false are passed on as the filter arguments.
    /// </summary>
    public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string scenario)
    {
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
      return InnerGetCalcFlags(calcResponse, scenario, string.Empty, false);
    }

    public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId)
    {
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
      return InnerGetCalcFlags(calcResponse, baseScenario, string.Empty, false);
    }

    public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string scenario, string calcUniqueIdentifier, bool isElectIncome)
    {
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
      return InnerGetCalcFlags(calcResponse, scenario, calcUniqueIdentifier, isElectIncome);
    }

    /// <summary>
    /// Throws when the item is missing; the cast unboxes, so T must be the stored type exactly, and
    /// a stored int read as long throws InvalidCastException.
    /// </summary>
    public T GetValue<T>(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None)
    {
      var dataItem = GetValue(policyId, baseScenario, calcKey, entityId, entityType);
      if(dataItem == null)
      {
        throw new Exception("Error getting data item.");
      }
      return (T)dataItem.Value;
    }

    public async Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string calcUniqueIdentifier, bool isElectIncome)
    {
      var calcResponse = await dataProviderHelper.GetCalcResponse(policyId);
      return InnerGetCalcFlags(calcResponse, baseScenario, calcUniqueIdentifier, isElectIncome);
    }

    /// <summary>
    /// Adds exactly one entry: the helper's converted value at itemAtIndex when the index is not
    /// negative and the key exists, otherwise null; an index of -1 records null without reading the
    /// response.
    /// </summary>
    private void FillDictionaryWithNullableDecimalValueAtGivenIndex(Dictionary<string, decimal?> dictionary, CalcResponse calcResponse, string scenario, int itemAtIndex, string dictionaryKey, string calcKey)
    {
      if (itemAtIndex > -1)
      {
        var dataItem = GetValueForCalcVariable(scenario, calcResponse, EntityType.None, calcKey);
        if (dataItem != null)
        {
          dictionary.Add(dictionaryKey, dataProviderHelper.GetValueFromList<decimal>(dataItem, itemAtIndex));
          return;
        }
      }
      dictionary.Add(dictionaryKey, null);
    }

    /// <summary>
    /// Joins scenario and key with the configured separator instead of an underscore.
    /// </summary>
    private string CalcKey(string scenario, string calcKey)
    {
      return $"{scenario}{calcKeySeparator}{calcKey}";
    }
  }
}
