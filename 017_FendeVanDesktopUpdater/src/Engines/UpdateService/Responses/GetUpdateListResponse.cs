/*
 * Carries the collection of updates returned for an update list request.
 */
using System.Collections.Generic;
using FendeVan.Desktop.Updater.Models;

namespace FendeVan.Desktop.Updater.Engines.UpdateService.Responses
{
   public class GetUpdateListResponse
   {
      public ICollection<Update> Updates { get; set; }
   }
}
