/*
 * Returns the collection of Update models making up an update plan.
 */
using FendeVan.Core.Models;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.UpdateService.Responses
{
    public class GetUpdatePlanResponse
    {
        public ICollection<Update> Updates { get; set; }
    }
}
