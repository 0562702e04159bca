/*
 * Carries what is sent when publishing an update: tag, creator, comment, mandatory flag, an
 * external content URI and the raw content bytes.
 */
namespace FendeVan.Desktop.Updater.Engines.UpdateService.Requests
{
   public class PublishUpdateRequest
   {
      public string ApplicationTag { get; set; }
      public string Creator { get; set; }
      public string Comment { get; set; }
      public bool IsMandatory { get; set; }
      public string ExternalContentUri { get; set; }
      public byte[] Content { get; set; }
   }
}
