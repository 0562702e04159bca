/*
 * Reports through one flag whether publishing the update succeeded.
 */
namespace FendeVan.Core.Engines.UpdateService.Responses
{
    public class PublishUpdateResponse
    {
        public bool UpdateSuccessful { get; set; }
    }
}
