namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// Reads a pid file, in which a local service publishes its process id and the port it listens on.
    /// </summary>
    public interface IProcessHelper
    {
        /// <summary>
        /// True when the pid file exists and names a process that is running.
        /// </summary>
        bool ProcessIsRunning(string pidFile);

        /// <summary>
        /// The port written in the pid file, or null when there is none.
        /// </summary>
        string ExtractProcessPort(string pidFile);
    }
}
