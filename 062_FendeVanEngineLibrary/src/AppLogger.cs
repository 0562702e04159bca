using System;
using log4net;

namespace FendeVan.Engine.Library
{
    /// <summary>
    /// Logging entry point for generated code, written through log4net.
    /// </summary>
    public static class AppLogger
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(AppLogger));

        public static void LogError(string message, Exception exception)
        {
            _log.Error(message, exception);
        }
    }
}
