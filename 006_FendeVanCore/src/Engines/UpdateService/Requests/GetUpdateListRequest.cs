/*
 * Holds the application tag and creator for an update-list request.
 */
namespace FendeVan.Core.Engines.UpdateService.Requests
{
    public class GetUpdateListRequest
    {
        public string ApplicationTag { get; set; }
        public string Creator { get; set; }
    }
}
