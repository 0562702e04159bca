/*
 * Looks up DataItem values for a policy id from DataItemHeader descriptors, one at a time or as a
 * list, and each lookup has a synchronous form and a Task-returning form. calcResponseKey,
 * illustrationLevel and a CalcResponse are all optional and default to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders
{
    public interface IBaseDataProvider
    {
        List<Core.Engines.Illustration.Responses.DataProviders.DataItem> GetAllValues(int policyId, List<Core.Engines.Illustration.Responses.DataProviders.DataItemHeader> calcKeys, string calcResponseKey = null, string illustrationLevel = null, CalcResponse calcResponse = null);
        Task<List<Core.Engines.Illustration.Responses.DataProviders.DataItem>> GetAllValuesAsync(int policyId, List<Core.Engines.Illustration.Responses.DataProviders.DataItemHeader> calcKeys, string calcResponseKey = null, string illustrationLevel = null, CalcResponse calcResponse = null);
        Core.Engines.Illustration.Responses.DataProviders.DataItem GetValue(int policyId, Core.Engines.Illustration.Responses.DataProviders.DataItemHeader calcKey, string calcResponseKey = null, string illustrationLevel = null, CalcResponse calcResponse = null);
        /// <summary>
        /// The header parameter is named dataItemHeader here but calcKey in GetValue, so a caller
        /// that uses named arguments must change the name when switching between the two.
        /// </summary>
        Task<Core.Engines.Illustration.Responses.DataProviders.DataItem> GetValueAsync(int policyId, Core.Engines.Illustration.Responses.DataProviders.DataItemHeader dataItemHeader, string calcResponseKey = null, string illustrationLevel = null, CalcResponse calcResponse = null);
    }
}
