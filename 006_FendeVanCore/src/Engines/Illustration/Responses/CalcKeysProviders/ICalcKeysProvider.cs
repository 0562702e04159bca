/*
 * Supplies DataItemHeader lists and single headers that describe calc keys and calc flags, either
 * for a Policy or for an int policy id. Most members are asynchronous, and scenario and
 * calcResponseKey are optional arguments that default to null.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;

namespace FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders
{
    public interface ICalcKeysProvider
    {
        /// <summary>
        /// Every option has a default: scenario, calcResponseKey and filter default to null,
        /// useFilter to true, and isExportingToExcel and emptyScenarioWhenNoCalcKeys to false.
        /// filter is typed object, so it accepts any value.
        /// </summary>
        Task<List<DataItemHeader>> GetOrderedListOfCalcKeys(
            Policy policyEntity,
            string scenario = null,
            string calcResponseKey = null,
            object filter = null,
            bool useFilter = true,
            bool isExportingToExcel = false,
            bool emptyScenarioWhenNoCalcKeys = false);

        Task<List<DataItemHeader>> GetAllOrderedListOfCalcKeys(Policy policyEntity, string scenario = null, string calcResponseKey = null, bool isExportingToExcel = false);
        Task<List<DataItemHeader>> GetCommissionsListOfCalcKeys(Policy policyEntity, bool useFilter = true);
        Task<List<DataItemHeader>> GetFirstYearRefreshCalcKeys();

        Task<List<DataItemHeader>> GetCalcFlags(int policyId, string scenario = null, string calcResponseKey = null);
        
        /// <summary>
        /// GetCalcFlag and GetCalcFlagSync share one parameter list; entityId and entityType are
        /// nullable but have no default, so callers must pass them, even as null.
        /// </summary>
        Task<DataItemHeader> GetCalcFlag(int policyId, string calcKey, int? entityId, EntityType? entityType, string scenario = null, string calcResponseKey = null);
        
        DataItemHeader GetCalcFlagSync(int policyId, string calcKey, int? entityId, EntityType? entityType, string scenario = null, string calcResponseKey = null);
        
        /// <summary>
        /// These two are synchronous and need no policy, only calc keys and an optional scenario.
        /// </summary>
        DataItemHeader GetDataItemHeader(string calcKey, string scenario = null);
        List<DataItemHeader> GetAllDataItemHeaders(string[] calcKeys, string scenario = null);
    }
}
