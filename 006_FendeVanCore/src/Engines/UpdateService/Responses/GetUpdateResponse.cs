/*
 * Returns a single Update model for a single-update request.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.UpdateService.Responses
{
    public class GetUpdateResponse
    {
        public Update Update { get; set; }
    }
}
