/*
 * Implements both request interfaces, so it can be sent sync or async.
 */
using ShortBus;

namespace FendeVan.Shared.EApp.Queries.EAppInfoQuery
{
	public class EAppInfoQuery : IAsyncRequest<EAppInfoQueryResponse>, IRequest<EAppInfoQueryResponse>
    {
        public int EAppId;
    }
}
