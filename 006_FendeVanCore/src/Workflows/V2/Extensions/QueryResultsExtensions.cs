/*
 * Reads a typed entry from a results dictionary: default(T) for a missing key, otherwise a direct
 * cast.
 */
using System.Collections.Concurrent;

namespace FendeVan.Core.Workflows.V2.Extensions
{
  public static class QueryResultsExtensions
  {
    public static T GetResult<T>(this ConcurrentDictionary<string, object> results, string resultKey)
    {
      if (!results.ContainsKey(resultKey))
        return default(T);

      return (T)results[resultKey];
    }
  }
}
