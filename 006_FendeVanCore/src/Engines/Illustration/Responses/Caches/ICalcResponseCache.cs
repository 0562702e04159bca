/*
 * Stores and reads IllustrationResponseQueryResponse objects keyed by an int policy id, through
 * Set and Get.
 */
using FendeVan.Core.Workflows.Illustration.Queries;

namespace FendeVan.Core.Engines.Illustration.Responses.Caches
{
    public interface ICalcResponseCache
    {
        IllustrationResponseQueryResponse Get(int policyId);

        void Set(int policyId, IllustrationResponseQueryResponse illustrationResponseQueryResponse);
    }
}
