/*
 * Holds the application tag and version for a single-update request.
 */
using System;

namespace FendeVan.Core.Engines.UpdateService.Requests
{
    public class GetUpdateRequest
    {
        public string ApplicationTag { get; set; }
        public string Version { get; set; }
    }
}
