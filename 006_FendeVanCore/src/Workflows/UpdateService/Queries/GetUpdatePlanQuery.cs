/*
 * Asynchronous ShortBus query for the update plan of one application tag and version.
 */
using System;
using ShortBus;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    public class GetUpdatePlanQuery : IAsyncRequest<GetUpdatePlanQueryResponse>
    {
        public string ApplicationTag { get; set; }
        public string Version { get; set; }
    }
}
