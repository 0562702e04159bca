using System.Diagnostics;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Diagnostics
{
    /// <summary>
    /// Event log publishing kept internal to this assembly.
    /// </summary>
    internal interface IGestionEventLog
    {
        /// <summary>
        ///     Generere un message d'Event Log
        /// </summary>
        void Publier_internal(string message, EventLogEntryType eventLogType);

        /// <summary>
        ///     Generere un message d'Event Log
        /// </summary>
        void Publier_internal(string message, EventLogEntryType eventLogType, int eventId);
    }
}
