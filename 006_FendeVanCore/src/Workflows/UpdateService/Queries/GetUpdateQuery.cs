/*
 * Asynchronous ShortBus query for a single update, chosen by application tag and version.
 */
using System;
using ShortBus;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    public class GetUpdateQuery : IAsyncRequest<GetUpdateQueryResponse>
    {
        public string ApplicationTag { get; set; }
        public string Version { get; set; }
    }
}
