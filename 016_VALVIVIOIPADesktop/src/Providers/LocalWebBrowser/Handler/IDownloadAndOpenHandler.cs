using CefSharp;

namespace VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler
{
    /// <summary>
    ///     Interface of the DownloadAndOpenHandler
    /// </summary>
    public interface IDownloadAndOpenHandler
    {
        /// <summary>
        ///     Verifies if the file downloaded has to be opened.
        /// </summary>
        /// <param name="request">Info about the request.</param>
        /// <returns>Returns true if the file could be opened.</returns>
        bool VerifyIfDownloadAndOpen(IRequest request);

        /// <summary>
        ///     Verifies if the file downloaded has to be opened.
        /// </summary>
        /// <param name="url">String file path</param>
        /// <returns>Returns true if the file could be opened.</returns>
        bool VerifyIfDownloadAndOpen(string url);
    }
}
