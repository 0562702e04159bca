/*
 * Carries an application tag and version that identify one update to fetch.
 */
namespace FendeVan.Desktop.Updater.Engines.UpdateService.Requests
{
   public class GetUpdateRequest
   {
      public string ApplicationTag { get; set; }
      public string Version { get; set; }
   }
}
