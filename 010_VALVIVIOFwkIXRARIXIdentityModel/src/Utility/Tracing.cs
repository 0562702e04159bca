/*
 * Writes trace records through one shared TraceSource as XML documents in the TraceRecord shape.
 * It also builds readable text from lists, database commands and claim sets for use in those
 * messages. Verbose, VerboseAvecDescription, Information, Warning and Error all go through
 * WriteTraceData. WriteTraceData checks the switch, builds the record in memory, sets an activity
 * id on the thread's correlation context and passes the parsed document to the source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Claims;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Utility
{
    /// <summary>
    /// This class contains helper function to write a trace for our applications. This class wraps the System.Diagnostic.Trace
    /// functionality in a manner that allows us to define a consistent format that can be handled by the E2E Trace Viewer.
    /// </summary>
    internal sealed class Tracing
    {
        // For E2E Trace Viewer to read a TraceData to a log file, the top node of the TraceData must be set
        // to a node called "TraceRecord" with the following namespace.
        private const string TraceSourceName = "IXRARIX";

        private const string TraceRecordNs = "http://schemas.microsoft.com/2004/10/E2ETraceEvent/TraceRecord";
        private const string TraceRecordName = "TraceRecord";

        /// <summary>
        /// Created once in the static constructor; its switch and listeners come from the "IXRARIX"
        /// source in configuration.
        /// </summary>
        private static TraceSource _traceSource;

        /// <summary>
        /// Runs once before first use, so all threads share this single TraceSource.
        /// </summary>
        static Tracing()
        {
            _traceSource = new TraceSource(TraceSourceName);
        }

        private Tracing()
        {
        }

        /// <summary>
        /// Lets callers skip building costly message text, such as formatClaims output, when
        /// Verbose records would be dropped anyway.
        /// </summary>
        public static bool IsVerboseActive()
        {
            return _traceSource.Switch.ShouldTrace(TraceEventType.Verbose);
        }

        /// <summary>
        /// message is a composite format string that is applied to args before the switch is
        /// checked. Literal braces must be doubled, or string.Format throws even when Verbose is
        /// off. The empty description means no TraceIdentifier element is written.
        /// </summary>
        public static void Verbose(string MethodName, string message, params object[] args)
        {
            WriteTraceData(TraceEventType.Verbose, "", MethodName, string.Format(message, args), null);
        }

        /// <summary>
        /// message is passed through unformatted, so braces are harmless here; a non-empty
        /// descriptionCourte adds a TraceIdentifier element to the record.
        /// </summary>
        public static void VerboseAvecDescription(string MethodName, string descriptionCourte, string message = "")
        {
            WriteTraceData(TraceEventType.Verbose, descriptionCourte, MethodName, message, null);
        }

        public static void Information(string MethodName, string message, params object[] args)
        {
            WriteTraceData(TraceEventType.Information, "", MethodName, string.Format(message, args), null);
        }

        public static void Warning(string MethodName, string message, params object[] args)
        {
            WriteTraceData(TraceEventType.Warning, "", MethodName, string.Format(message, args), null);
        }

        /// <summary>
        /// The fixed description "Exception" gives every error record a TraceIdentifier; ex is
        /// serialized under the record by WriteException and is skipped when null.
        /// </summary>
        public static void Error(string MethodName, Exception ex, string message, params object[] args)
        {
            WriteTraceData(TraceEventType.Error, "Exception", MethodName, string.Format(message, args), ex);
        }

        /// <summary>
        /// Produces a leading blank line and then one line per item through ToString; an empty
        /// sequence gives only that newline.
        /// </summary>
        public static string formatListToString(IEnumerable<object> listToFormat)
        {
            IEnumerator<object> myObjectIEnumerator = null;
            myObjectIEnumerator = listToFormat.GetEnumerator();
            StringBuilder result = new StringBuilder();
            result.AppendLine();
            while (myObjectIEnumerator.MoveNext())
            {
                result.AppendLine(myObjectIEnumerator.Current.ToString());
            }
            return result.ToString();
        }

        public static string formatCommandToSQLString(DbCommand cmd)
        {
            StringBuilder debugOutput = new StringBuilder();

            foreach (DbParameter item in cmd.Parameters)
            {
                switch (item.DbType)
                {
                    case DbType.AnsiString:
                    case DbType.String:
                        debugOutput.AppendFormat("DECLARE {0} AS VARCHAR(255)", item.ParameterName);
                        debugOutput.AppendLine();
                        debugOutput.AppendFormat("SET {0} = '{1}'", item.ParameterName, item.Value);
                        debugOutput.AppendLine();
                        break;
                    case DbType.DateTime:
                        debugOutput.AppendFormat("DECLARE {0} AS DATETIME", item.ParameterName);
                        debugOutput.AppendLine();
                        debugOutput.AppendFormat("SET {0} = '{1}'", item.ParameterName, item.Value);
                        debugOutput.AppendLine();
                        break;
                    case DbType.Guid:
                        debugOutput.AppendFormat("DECLARE {0} AS UNIQUEIDENTIFIER", item.ParameterName);
                        debugOutput.AppendLine();
                        debugOutput.AppendFormat("SET {0} = '{1}'", item.ParameterName, item.Value);
                        debugOutput.AppendLine();
                        break;
                    case DbType.Int32:
                        debugOutput.AppendFormat("DECLARE {0} AS int", item.ParameterName);
                        debugOutput.AppendLine();
                        debugOutput.AppendFormat("SET {0} = {1}", item.ParameterName, item.Value);
                        debugOutput.AppendLine();
                        break;
                }
            }

            debugOutput.AppendLine("");
            debugOutput.AppendLine(cmd.CommandText);

            return debugOutput.ToString();
        }

        /// <summary>
        /// Appends one "Type: Value" line per claim while counting, then inserts the count header
        /// at position 0, ahead of the leading newline, so the header lands on the first line.
        /// </summary>
        public static string formatClaims(IEnumerable<Claim> claims)
        {
            StringBuilder result = new StringBuilder();
            int nCountClaims = 0;
            result.AppendLine();
            foreach (Claim item in claims)
            {
                // checked makes an Int32 overflow raise OverflowException instead of wrapping to a
                // negative count.
                nCountClaims = checked(nCountClaims + 1);
                result.AppendLine(string.Format("{0}: {1}", item.Type, item.Value));
            }
            result.Insert(0, string.Format("L'usager possède {0} claim(s)", nCountClaims));
            return result.ToString();
        }

        private static void WriteTraceData(TraceEventType eventType, string description, string methodName, string msg, Exception exception)
        {
            if (_traceSource.Switch.ShouldTrace(eventType))
            {
                MemoryStream traceDataMemoryStream = new MemoryStream();
                XmlDictionaryWriter xdw = XmlDictionaryWriter.CreateTextWriter(traceDataMemoryStream);

                xdw.WriteStartElement(TraceRecordName);
                xdw.WriteAttributeString("xmlns", TraceRecordNs);

                if (!string.IsNullOrEmpty(description))
                {
                    xdw.WriteElementString("TraceIdentifier", "http://trace.example/VALVIVIO.Fwk.IXRARIX");
                }

                xdw.WriteElementString("Description", description);
                xdw.WriteElementString("AppDomain", AppDomain.CurrentDomain.FriendlyName);
                xdw.WriteElementString("MethodName", methodName);
                xdw.WriteElementString("Source", Assembly.GetCallingAssembly().FullName);
                xdw.WriteElementString("Message", msg);

                if (exception != null)
                {
                    WriteException(xdw, exception);
                }

                xdw.WriteEndElement();
                // Flush pushes the buffered XML into the stream. The rewind that follows is needed
                // because XPathDocument reads from the current position, which is the end after
                // writing.
                xdw.Flush();

                traceDataMemoryStream.Position = 0;
                XPathDocument doc = new XPathDocument(traceDataMemoryStream);

                // The activity id is set before TraceData so the record is correlated; the id
                // stays on the correlation context, so later records from the same flow share it.
                DefinirActivityID();
                _traceSource.TraceData(eventType, 0, doc.CreateNavigator());

                xdw.Close();
                traceDataMemoryStream.Close();
            }
        }

        /// <summary>
        /// Recursion nests each inner exception as an Exception element inside an InnerException
        /// element, so A wrapping B wrapping C gives three levels; a null exception writes nothing.
        /// </summary>
        internal static void WriteException(XmlWriter writer, Exception exception)
        {
            if (exception != null)
            {
                writer.WriteStartElement("Exception");
                writer.WriteElementString("ExceptionType", exception.GetType().ToString());
                writer.WriteElementString("Message", exception.Message);
                writer.WriteElementString("StackTrace", exception.StackTrace);
                writer.WriteElementString("ExceptionString", exception.ToString());
                if (exception.InnerException != null)
                {
                    writer.WriteStartElement("InnerException");
                    WriteException(writer, exception.InnerException);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Only an empty id is replaced, so an activity id that is already set is kept and records
        /// join that activity.
        /// </summary>
        private static void DefinirActivityID()
        {
            if (Trace.CorrelationManager.ActivityId == Guid.Empty)
            {
                Trace.CorrelationManager.ActivityId = Guid.NewGuid();
            }
        }
    }
}
