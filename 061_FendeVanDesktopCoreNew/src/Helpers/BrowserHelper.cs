/*
 * Opens a URL or path with its default handler through Process.Start, logging the attempt at info
 * level and logging, not rethrowing, any exception it raises.
 */
using Common.Logging;

namespace FendeVan.Desktop.CoreNew.Helpers
{
    public static class BrowserHelper
    {
        private static readonly ILog _log = LogManager.GetLogger("BrowserHelper");

        public static void Open(string url)
        {
            try
            {
                _log.InfoFormat("Opening {0} in default browser.", url);
                System.Diagnostics.Process.Start(url);
            }
            catch (System.Exception m)
            {
                _log.Error(m2 => m2("Error opening {0}", url), m);
            }
        }
    }
}
