// Stand-in for CefSharp's event arguments and DownloadItem (package CefSharp.Common, not served by
// any registry here): only the members the desktop (016) reads, written from its callers.
using System;

namespace CefSharp
{
    public class FrameLoadStartEventArgs : EventArgs
    {
        public FrameLoadStartEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(string url, int httpStatusCode)
        {
            Url = url;
            HttpStatusCode = httpStatusCode;
        }

        public string Url { get; }

        public int HttpStatusCode { get; }
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(string failedUrl, CefErrorCode errorCode, string errorText)
        {
            FailedUrl = failedUrl;
            ErrorCode = errorCode;
            ErrorText = errorText;
        }

        public string FailedUrl { get; }

        public CefErrorCode ErrorCode { get; }

        public string ErrorText { get; }
    }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public LoadingStateChangedEventArgs(bool isLoading)
        {
            IsLoading = isLoading;
        }

        public bool IsLoading { get; }
    }

    /// <summary>
    /// A file being downloaded.
    /// </summary>
    public class DownloadItem
    {
        /// <summary>
        /// File name the server proposes.
        /// </summary>
        public string SuggestedFileName { get; set; }

        /// <summary>
        /// Where the file is written.
        /// </summary>
        public string FullPath { get; set; }

        public bool IsComplete { get; set; }
    }
}
