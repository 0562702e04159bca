/*
 * Holds the application tag and version for an update-plan request.
 */
using System;

namespace FendeVan.Core.Engines.UpdateService.Requests
{
    public class GetUpdatePlanRequest
    {
        public string ApplicationTag { get; set; }
        public string Version { get; set; }
    }
}
