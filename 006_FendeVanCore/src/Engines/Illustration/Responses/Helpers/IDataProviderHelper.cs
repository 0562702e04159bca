/*
 * Contract that fetches a policy's CalcResponse, optionally narrowed by response key and
 * illustration level, in async and sync forms. It also offers helpers that test whether a DataItem
 * holds a list, read the item at an index as T, and find the index of a value.
 */
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
    public interface IDataProviderHelper : IScopedDependency
    {
        Task<CalcResponse> GetCalcResponse(int policyId, string calcResponseKey = null, string illustrationLevel = null);
        CalcResponse GetCalcResponseSync(int policyId, string calcResponseKey = null, string illustrationLevel = null);
        bool IsList(DataItem dataItem);
        T GetValueFromList<T>(DataItem dataItem, int itemAtIndex);
        int GetIndexOfItemInList(DataItem dataItem, object value);
    }
}
