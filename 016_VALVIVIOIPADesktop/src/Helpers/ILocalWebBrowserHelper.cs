/*
 * Download-and-open contract; the report variant additionally receives the notification helper.
 */
namespace VALVIVIO.IPA.Desktop.Helpers
{
    public interface ILocalWebBrowserHelper
    {
        void DownloadAndOpen(string fileUrl, string tempFileDownloadPath);
        void DownloadAndOpenReport(string fileUrl, string tempFileDownloadPath, INotificationHelper notificationHelper);

    }
}
