using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// The pid file holds the process id on its first line and the port on its second.
    /// </summary>
    [Bind]
    public class ProcessHelper : IProcessHelper
    {
        public bool ProcessIsRunning(string pidFile)
        {
            int pid;
            if (!File.Exists(pidFile) || !int.TryParse(ReadLine(pidFile, 0), out pid))
            {
                return false;
            }

            try
            {
                return !Process.GetProcessById(pid).HasExited;
            }
            catch (ArgumentException)
            {
                // No process has this id any more.
                return false;
            }
        }

        public string ExtractProcessPort(string pidFile)
        {
            return File.Exists(pidFile) ? ReadLine(pidFile, 1) : null;
        }

        private static string ReadLine(string pidFile, int index)
        {
            return File.ReadAllLines(pidFile).Skip(index).FirstOrDefault()?.Trim();
        }
    }
}
