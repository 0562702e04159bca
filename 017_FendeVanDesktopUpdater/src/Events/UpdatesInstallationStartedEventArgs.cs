/*
 * Announces that installation is starting and how many updates it will install.
 */
namespace FendeVan.Desktop.Updater.Events
{
    public class UpdatesInstallationStartedEventArgs
    {
        public int TotalUpdateCount { get; set; }
    }
}
