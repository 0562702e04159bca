/*
 * Carries an application tag and version for requesting an update plan.
 */
namespace FendeVan.Desktop.Updater.Engines.UpdateService.Requests
{
    public class GetUpdatePlanRequest
    {
        public string ApplicationTag { get; set; }
        public string Version { get; set; }
    }
}
