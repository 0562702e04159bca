// Stand-in for CefSharp's enums (package CefSharp.Common, not served by any registry here): the
// ones the desktop (016) names, with the values it and the ChromiumWebBrowser stand-in use.
namespace CefSharp
{
    /// <summary>
    /// Answer of IRequestHandler.OnBeforeResourceLoad.
    /// </summary>
    public enum CefReturnValue
    {
        Cancel,
        Continue
    }

    /// <summary>
    /// How a navigation was started.
    /// </summary>
    public enum TransitionType
    {
        /// <summary>
        /// The user followed a link.
        /// </summary>
        LinkClicked,

        /// <summary>
        /// The program loaded an address.
        /// </summary>
        Explicit
    }

    public enum CefErrorCode
    {
        None,
        /// <summary>
        /// The request failed (no answer from the server).
        /// </summary>
        Failed,
        /// <summary>
        /// The request was cancelled (Stop, another navigation, a handler).
        /// </summary>
        Aborted
    }

    public enum WindowOpenDisposition
    {
        Unknown,
        NewForegroundTab,
        NewPopup
    }

    public enum CefTerminationStatus
    {
        AbnormalTermination,
        ProcessWasKilled,
        ProcessCrashed
    }

    public enum UrlRequestStatus
    {
        Unknown,
        Success,
        Canceled,
        Failed
    }
}
