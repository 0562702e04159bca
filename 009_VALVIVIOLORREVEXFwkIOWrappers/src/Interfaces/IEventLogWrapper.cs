/*
 * Contract for writing typed entries to an event log under a source that can be set and read back.
 */
using System.Diagnostics;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface IEventLogWrapper
    {
        void InitEventLog(string source);
        void AssignerSource(string source);
        string ObtenirSource();
        void EcrireEntree(string message, EventLogEntryType typeLog);
    }
}
