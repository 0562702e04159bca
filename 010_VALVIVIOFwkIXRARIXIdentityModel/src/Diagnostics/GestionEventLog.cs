/*
 * Writes messages and formatted exceptions to the Windows event log. The static Publier methods
 * format their input, passing exceptions through ExceptionBuilder. They then forward the text to a
 * replaceable IGestionEventLog instance, by default a private GestionEventLog. Source name, log
 * name and event id are read lazily from DiagnosticConfigurationSection and cached in static
 * fields unless set directly. Publishing creates the source on first use, splits long text into
 * several entries, and falls back to the Application log if writing fails.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Diagnostics
{
    internal class GestionEventLog : IGestionEventLog
    {
        /// <summary>
        /// Upper bound, in characters, for one event entry; longer messages are written as
        /// consecutive chunks of this size.
        /// </summary>
        const int _maxEventLength = 30000;
        private static string _sourceEvenement;
        internal static string SourceEvenement
        {
            get
            {
                // Null or empty means not yet loaded, so assigning an empty string makes the next
                // read fall back to configuration again.
                if (string.IsNullOrEmpty(_sourceEvenement))
                {
                    _sourceEvenement = Configuration.DiagnosticConfigurationSection.GetSection().ObservateurEvenement.SourceEvenement;
                }
                return _sourceEvenement;
            }
            set
            {
                _sourceEvenement = value;
            }
        }

        private static string _journalEvenement;
        internal static string JournalEvenement
        {
            get
            {
                if (string.IsNullOrEmpty(_journalEvenement))
                {
                    _journalEvenement = Configuration.DiagnosticConfigurationSection.GetSection().ObservateurEvenement.JournalEvenement;
                }

                return _journalEvenement;
            }
            set
            {
                _journalEvenement = value;
            }
        }

        /// <summary>
        /// -1 marks the id as not yet loaded; any negative value assigned through the setter also
        /// triggers a configuration read on the next get.
        /// </summary>
        private static int _eventID = -1;
        internal static int EventID
        {
            get
            {
                if (_eventID < 0)
                {
                    _eventID = Configuration.DiagnosticConfigurationSection.GetSection().ObservateurEvenement.EventID;
                }
                return _eventID;
            }
            set
            {
                _eventID = value;
            }
        }

        private static IGestionEventLog _instance = new GestionEventLog();
        /// <summary>
        /// Write-only hook that swaps the IGestionEventLog every static Publier method sends to.
        /// </summary>
        internal static IGestionEventLog Instance
        {
            set
            {
                _instance = value;
            }
        }

        internal static void PublierException(Exception exception)
        {
            // Even an empty message leads the report, so the text starts with a blank line.
            _instance.Publier_internal(ExceptionBuilder.ObtenirExceptionFormatee(string.Empty, exception), EventLogEntryType.Error);
        }

        internal static void PublierException(Exception exception, string message)
        {
            _instance.Publier_internal(ExceptionBuilder.ObtenirExceptionFormatee(message, exception), EventLogEntryType.Error);
        }

        internal static void PublierException(Exception exception, string format, params object[] args)
        {
            var message = string.Format(format, args);
            _instance.Publier_internal(ExceptionBuilder.ObtenirExceptionFormatee(message, exception), EventLogEntryType.Error);
        }

        internal static void PublierWarning(string message)
        {
            _instance.Publier_internal(message, EventLogEntryType.Warning);
        }

        internal static void PublierWarning(string format, params object[] args)
        {
            _instance.Publier_internal(string.Format(format, args), EventLogEntryType.Warning);
        }

        internal static void PublierInformation(string message)
        {
            _instance.Publier_internal(message, EventLogEntryType.Information);
        }

        internal static void PublierInformation(string format, params object[] args)
        {
            _instance.Publier_internal(string.Format(format, args), EventLogEntryType.Information);
        }

        private GestionEventLog()
        {
        }

        /// <summary>
        /// Resolves the id from the EventID property before delegating to the overload that writes.
        /// </summary>
        internal void Publier_internal(string message, EventLogEntryType eventLogType)
        {
            Publier_internal(message, eventLogType, GestionEventLog.EventID);
        }

        void IGestionEventLog.Publier_internal(string message, EventLogEntryType eventLogType)
        {
            this.Publier_internal(message, eventLogType);
        }

        internal void Publier_internal(string message, EventLogEntryType eventLogType, int eventId)
        {
            try
            {
                // Creating an event source generally requires administrative rights; a failure
                // there is handled by the catch below.
                if (!EventLog.SourceExists(SourceEvenement))
                {
                    EventLog.CreateEventSource(SourceEvenement, JournalEvenement);
                }

                // Example with 70000 characters: the loop writes 30000, 30000 and then 10000
                // characters, stopping once a chunk is shorter than _maxEventLength.
                if ((message.Length > _maxEventLength))
                {
                    var prevIndex = 0;
                    var plage = message.Substring(prevIndex, _maxEventLength);

                    do
                    {
                        if (message.Substring(prevIndex).Length > _maxEventLength)
                        {
                            plage = message.Substring(prevIndex, _maxEventLength);
                        }
                        else
                        {
                            plage = message.Substring(prevIndex);
                        }
                        EventLog.WriteEntry(SourceEvenement, plage, eventLogType, eventId);
                        prevIndex += _maxEventLength;
                    } while (plage.Length >= _maxEventLength);
                }
                else
                {
                    EventLog.WriteEntry(SourceEvenement, message, eventLogType, eventId);
                }
            }
            catch (Exception exc)
            {
                // Records and then clears the exception in the Visual Basic runtime's error state
                // around the fallback write.
                ProjectData.SetProjectError(exc);
                var e = exc;
                // Falls back to the Application log under source Application with the full
                // exception text; an exception thrown here propagates to the caller.
                EventLog.WriteEntry("Application", e.ToString(), EventLogEntryType.Error);
                ProjectData.ClearProjectError();
            }
        }

        void IGestionEventLog.Publier_internal(string message, EventLogEntryType eventLogType, int eventId)
        {
            this.Publier_internal(message, eventLogType, eventId);
        }
    }
}
