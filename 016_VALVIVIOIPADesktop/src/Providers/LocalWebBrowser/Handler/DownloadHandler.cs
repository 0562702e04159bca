/*
 * Saves every download straight into a temporary folder, then opens the result. OnBeforeDownload
 * first raises OnBeforeDownloadFired so subscribers see the item, then continues the download to
 * the temp path under the suggested file name, without a save dialog. OnDownloadUpdated acts only
 * on completion: zip files are selected in Explorer and anything else is opened through the shell.
 * Failures are only logged.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using CefSharp;
using Common.Logging;

namespace VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler
{
    public class DownloadHandler : IDownloadHandler
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly string _tempFileDownloadPath;

        public event EventHandler<DownloadItem> OnBeforeDownloadFired;

        public DownloadHandler(string tempFileDownloadPath)
        {
            _tempFileDownloadPath = tempFileDownloadPath;
        }

        public void OnBeforeDownload(IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
        {
            _log.DebugFormat("{0} SuggestedFileName:{1}", MethodBase.GetCurrentMethod(), downloadItem.SuggestedFileName);

            // Copying the delegate first means a subscriber removed on another thread cannot cause
            // a null invoke.
            var handler = OnBeforeDownloadFired;
            handler?.Invoke(this, downloadItem);

            // The callback is used and disposed at most once. If it is already disposed, the
            // download is neither redirected nor confirmed here.
            if (!callback.IsDisposed)
            {
                using (callback)
                {
                    // Passing false suppresses the save dialog. Existing files with the same name
                    // are left to CefSharp's handling.
                    callback.Continue(Path.Combine(_tempFileDownloadPath, downloadItem.SuggestedFileName), false);
                }
            }
        }

        public void OnDownloadUpdated(IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
        {
            _log.DebugFormat("{0} FullPath:{1}", MethodBase.GetCurrentMethod(), downloadItem.FullPath);

            // This is called repeatedly while the download progresses; only the final completed
            // update opens anything.
            if (!downloadItem.IsComplete) return;

            try
            {
                var fullPath = downloadItem.FullPath;

                // The ".zip" test matches anywhere in the path, case-insensitively, so
                // "report.ZIP" is selected in Explorer rather than opened.
                if (fullPath.IndexOf(".zip", StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    Process.Start("explorer.exe", $"/select,\"{fullPath}\"");
                }
                else
                {
                    Process.Start(fullPath);
                }
            }
            catch (Exception exp)
            {
                _log.Error($"{MethodBase.GetCurrentMethod()} error", exp);
            }
        }
    }
}
