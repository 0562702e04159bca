/*
 * Carries no data; it only signals that installing all updates has finished.
 */
namespace FendeVan.Desktop.Updater.Events
{
    public class UpdatesInstallationCompletedEventArgs
    {
    }
}
