/*
 * Holds one EventLog whose source is set when it is created and can be changed later; InitEventLog
 * must run before the other methods, since they all use the field it creates.
 */
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System.Diagnostics;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{
    public class EventLogWrapper : IEventLogWrapper
    {
        private EventLog _eventLog;

        public void InitEventLog(string source)
        {
            _eventLog = new EventLog();
            _eventLog.Source = source;
        }

        public void AssignerSource(string source)
        {
            _eventLog.Source = source;
        }

        public string ObtenirSource()
        {
            return _eventLog.Source;
        }

        public void EcrireEntree(string message, EventLogEntryType typeLog)
        {
            // The entry goes to the log under whatever source was last assigned.
            _eventLog.WriteEntry(message, typeLog);
        }
    }
}
