/*
 * Returns the collection of Update models for one requested page of updates.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.UpdateService.Responses
{
    public class GetUpdateListWithPagingResponse
    {
        public ICollection<Update> Updates { get; set; }
    }
}
