/*
 * Carries the collection of updates that make up an update plan.
 */
using System.Collections.Generic;
using FendeVan.Desktop.Updater.Models;

namespace FendeVan.Desktop.Updater.Engines.UpdateService.Responses
{
   public class GetUpdatePlanResponse
   {
      public ICollection<Update> Updates { get; set; }
   }
}
