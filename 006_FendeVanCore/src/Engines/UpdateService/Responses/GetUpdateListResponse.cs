/*
 * Returns a collection of Update models for an update-list request.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.UpdateService.Responses
{
    public class GetUpdateListResponse
    {
        public ICollection<Update> Updates { get; set; }
    }
}
