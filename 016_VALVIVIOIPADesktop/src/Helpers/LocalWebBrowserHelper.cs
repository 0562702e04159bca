/*
 * Downloads a file from a URL, saves it under a given folder and opens it with the operating
 * system's default handler. Each method sends a GET with HttpClient, takes the file name from the
 * response's Content-Disposition header or else from the last URL segment, writes the body to
 * disk, and starts the saved file only once writing has completed. All work runs in task
 * continuations, so the caller returns before anything is downloaded. The report variant also
 * clears a busy indicator when the request is handled or fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using FendeVan.Desktop.CoreNew.Extensions;

namespace VALVIVIO.IPA.Desktop.Helpers
{
    public class LocalWebBrowserHelper : ILocalWebBrowserHelper
    {
        /// <summary>
        /// Download a given file and open it
        /// </summary>
        /// <param name="fileUrl">Url of the file to download</param>
        /// <param name="tempFileDownloadPath">Path to save the downloaded file</param>
        public void DownloadAndOpen(string fileUrl, string tempFileDownloadPath)
        {
            var client = new HttpClient();
            // The continuation runs after the request completes; if the request failed, reading
            // Result rethrows and faults the continuation.
            client.GetAsync(fileUrl).ContinueWith(
                    (requestTask) =>
                    {
                        var response = requestTask.Result;
                        // A non-success status throws here, so nothing is written or opened.
                        response.EnsureSuccessStatusCode();
                        var filename = response.Content.Headers.ContentDisposition?.FileName == null
                            ? new Uri(fileUrl).Segments.Last()
                            : Path.GetFileName(response.Content.Headers.ContentDisposition.FileName.Replace("\"", string.Empty));
                        var downloadPath = Path.Combine(tempFileDownloadPath, filename);
                        response.Content.ReadAsFileAsync(downloadPath, true)
                            .ContinueWith(
                                (readTask) =>
                                {
                                    // Runs only if the write ran to completion, so a failed write
                                    // never launches a partial file.
                                    Process.Start(downloadPath);
                                }, TaskContinuationOptions.OnlyOnRanToCompletion
                            );

                        return response;
                    }
                );
        }

        /// <summary>
        /// Download a given report and open it
        /// </summary>
        /// <param name="fileUrl">Url of the report to download</param>
        /// <param name="tempFileDownloadPath">Path to save the downloaded report</param>
        /// <param name="notificationHelper">Notify the progress bar if required</param> 
        public void DownloadAndOpenReport(string fileUrl, string tempFileDownloadPath, INotificationHelper notificationHelper)
        {
            var client = new HttpClient();
            client.GetAsync(fileUrl).ContinueWith(
                (requestTask) =>
                {
                    var response = requestTask.Result;
                    response.EnsureSuccessStatusCode();
                    string filename;
                    // FileName is preferred over FileNameStar; a header that carries neither falls
                    // back to the URL segment, as with no header at all.
                    if (response.Content.Headers.ContentDisposition == null)
                    {
                        filename = new Uri(fileUrl).Segments.Last();
                    }
                    else if (response.Content.Headers.ContentDisposition.FileName != null)
                    {
                        filename = Path.GetFileName(response.Content.Headers.ContentDisposition.FileName.Replace("\"", string.Empty));
                    }
                    else if (response.Content.Headers.ContentDisposition.FileNameStar != null)
                    {
                        filename = Path.GetFileName(response.Content.Headers.ContentDisposition.FileNameStar.Replace("\"", string.Empty));
                    }
                    else
                    {
                        filename = new Uri(fileUrl).Segments.Last();
                    }

                    var downloadPath = Path.Combine(tempFileDownloadPath, filename);
                    response.Content.ReadAsFileAsync(downloadPath, true)
                        .ContinueWith(
                            (readTask) =>
                            {
                                Process.Start(downloadPath);
                            }, TaskContinuationOptions.OnlyOnRanToCompletion);
                    // Cleared as soon as the write has started, not when it or the launch has
                    // finished.
                    notificationHelper.SetBusyIndicator(false);
                    return response;
                }
            ).ContinueWith(
                (failedTask) =>
                {
                    // Runs only when the request or status check threw, so the indicator is also
                    // cleared on failure.
                    notificationHelper.SetBusyIndicator(false);
                }, TaskContinuationOptions.OnlyOnFaulted);
        }        
    }
}
