/*
 * Keeps illustration query responses in memory, keyed by policy id. A response stored with Set can
 * be read back with Get on the same instance, and nothing in this class removes entries.
 */
using System.Collections.Concurrent;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Illustration.Responses.Caches
{
    [Bind]
    public class HttpContextCalcResponseCache : ICalcResponseCache
    {
        private readonly ConcurrentDictionary<int, IllustrationResponseQueryResponse> _calcResponseDictionary;

        public HttpContextCalcResponseCache()
        {
            _calcResponseDictionary = new ConcurrentDictionary<int, IllustrationResponseQueryResponse>();
        }

        /// <summary>
        /// Returns null instead of throwing when nothing is stored for the policy id.
        /// </summary>
        public IllustrationResponseQueryResponse Get(int policyId)
        {
            IllustrationResponseQueryResponse illustrationResponseQueryResponse;
            if (_calcResponseDictionary.TryGetValue(policyId, out illustrationResponseQueryResponse))
            {
                return illustrationResponseQueryResponse;
            }
            return null;
        }

        public void Set(int policyId, IllustrationResponseQueryResponse illustrationResponseQueryResponse)
        {
            // AddOrUpdate makes the last write win: a second Set for the same policy id replaces
            // the earlier response.
            _calcResponseDictionary.AddOrUpdate(policyId, illustrationResponseQueryResponse, (key, oldValue) => illustrationResponseQueryResponse);
        }
    }
}
