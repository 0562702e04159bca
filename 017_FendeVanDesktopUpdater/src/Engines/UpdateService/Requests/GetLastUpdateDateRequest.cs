/*
 * Carries an application tag and creator for a last-update-date query.
 */
namespace FendeVan.Desktop.Updater.Engines.UpdateService.Requests
{
   public class GetLastUpdateDateRequest
   {
      public string ApplicationTag { get; set; }
      public string Creator { get; set; }
   }
}
