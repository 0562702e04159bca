/*
 * Carries only a flag that tells whether publishing succeeded.
 */
namespace FendeVan.Desktop.Updater.Engines.UpdateService.Responses
{
   public class PublishUpdateResponse
   {
      public bool UpdateSuccessful { get; set; }
   }
}
