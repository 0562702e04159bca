/*
 * Reply to the create request, carrying an eApp id and a version id.
 */
namespace FendeVan.Shared.EApp.Commands.CreateEApp
{
    public class CreateEAppCommandResponse
    {

        public int EAppId { get; set; }
        public int VersionId { get; set; }
      
    }
}
