/*
 * Reply with a lock number and an eAppStatus, as public fields.
 */
using FendeVan.Shared.Infrastructure;

namespace FendeVan.Shared.EApp.Queries.EAppInfoQuery
{
    public class EAppInfoQueryResponse
    {
        public string LockNumber ;
        public eAppStatus Status;
    }
}
