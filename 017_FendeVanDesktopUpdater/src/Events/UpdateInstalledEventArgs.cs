/*
 * Progress report for one installed update: its position, the total count, the update itself, and
 * any exception.
 */
using System;
using FendeVan.Desktop.Updater.Models;

namespace FendeVan.Desktop.Updater.Events
{
    public class UpdateInstalledEventArgs
    {
        public int UpdateIndex { get; set; }
        public int TotalUpdateCount { get; set; }
        public Update Update { get; set; }
        public Exception Exception { get; set; }
    }
}
