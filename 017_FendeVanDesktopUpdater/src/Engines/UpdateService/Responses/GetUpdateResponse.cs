/*
 * Carries the single update returned for a tag and version lookup.
 */
using FendeVan.Desktop.Updater.Models;

namespace FendeVan.Desktop.Updater.Engines.UpdateService.Responses
{
   public class GetUpdateResponse
   {
      public Update Update { get; set; }
   }
}
