/*
 * Carries an application tag and creator for fetching an update list.
 */
namespace FendeVan.Desktop.Updater.Engines.UpdateService.Requests
{
   public class GetUpdateListRequest
   {
      public string ApplicationTag { get; set; }
      public string Creator { get; set; }
   }
}
