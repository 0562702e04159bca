/*
 * Writes trace events to a TraceSource as structured XML records. The public helpers format the
 * message and choose an event type and description. WriteTraceData then checks the source's switch
 * and makes sure a correlation activity ID exists. It builds an XML record in memory (description,
 * app domain, method, source assembly, message and any nested exception chain) and hands it to the
 * listeners as an XPathNavigator. Two helpers also turn a list or a SQL command into readable text
 * for such messages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility
{
    public sealed class Tracing
    {
        #region " Champs privés "

        /// <summary>
        /// Configuration must declare a source under this name; otherwise the default switch is Off
        /// and nothing is written.
        /// </summary>
        const string TraceSourceName = "VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization";
        /// <summary>
        /// The record element carries this namespace as an xmlns attribute.
        /// </summary>
        const string TraceRecordNs = "http://schemas.microsoft.com/2004/10/E2ETraceEvent/TraceRecord";
        const string TraceRecordName = "IXRARIXTraceRecord";
        #endregion

        #region " Constructeurs "

        private Tracing()
        {
        }

        #endregion

        #region " Mehtodes "

        /// <summary>
        /// The text starts with a newline so the list begins on its own line under the message.
        /// Each item is written with ToString on a separate line, so a null item throws.
        /// </summary>
        public static string FormatListToString(IEnumerable<object> listToFormat)
        {
            IEnumerator<object> e = null;
            e = listToFormat.GetEnumerator();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();

            while (e.MoveNext())
                sb.AppendLine(e.Current.ToString());

            return sb.ToString();
        }

        public static string FormatCommandToSQLString(DbCommand cmd)
        {
            StringBuilder sb = new StringBuilder();

            foreach (SqlParameter sqlParam in cmd.Parameters)
            {
                // Types other than these five are left out of the script, so the command text can
                // refer to variables the script never declares.
                switch (sqlParam.SqlDbType)
                {
                    case SqlDbType.VarChar:
                        sb.AppendFormat("DECLARE {0} AS VARCHAR({1})", sqlParam.ParameterName, sqlParam.Size);
                        sb.AppendLine();
                        sb.AppendFormat("SET {0} = '{1}'", sqlParam.ParameterName, sqlParam.Value);
                        sb.AppendLine();
                        break;
                    case SqlDbType.DateTime:
                        sb.AppendFormat("DECLARE {0} AS DATETIME", sqlParam.ParameterName);
                        sb.AppendLine();
                        sb.AppendFormat("SET {0} = '{1}'", sqlParam.ParameterName, sqlParam.Value);
                        sb.AppendLine();
                        break;
                    case SqlDbType.UniqueIdentifier:
                        sb.AppendFormat("DECLARE {0} AS UNIQUEIDENTIFIER", sqlParam.ParameterName);
                        sb.AppendLine();
                        sb.AppendFormat("SET {0} = '{1}'", sqlParam.ParameterName, sqlParam.Value);
                        sb.AppendLine();
                        break;
                    case SqlDbType.Int:
                        sb.AppendFormat("DECLARE {0} AS INT", sqlParam.ParameterName);
                        sb.AppendLine();
                        // Int and Bit values are written unquoted, unlike the string, date and
                        // identifier cases.
                        sb.AppendFormat("SET {0} = {1}", sqlParam.ParameterName, sqlParam.Value);
                        sb.AppendLine();
                        break;
                    case SqlDbType.Bit:
                        sb.AppendFormat("DECLARE {0} AS BIT", sqlParam.ParameterName);
                        sb.AppendLine();
                        sb.AppendFormat("SET {0} = {1}", sqlParam.ParameterName, sqlParam.Value);
                        sb.AppendLine();
                        break;
                }
            }

            sb.AppendLine("");
            sb.AppendLine(cmd.CommandText);

            return sb.ToString();
        }

        /// <summary>
        /// The message is a composite format string, so literal braces must be doubled even when no
        /// arguments are passed, or string.Format throws.
        /// </summary>
        public static void Information(string methodName, string message, params object[] args)
        {
            WriteTraceData(TraceEventType.Information, "", methodName, string.Format(message, args), null);
        }

        public static void Exception(string methodName, Exception ex)
        { 
            // An exception record has an empty message; the details come from the exception
            // element.
            WriteTraceData(TraceEventType.Error, "Exception", methodName, "", ex);
        }

        public static void ErreurFonctionnelle(string methodName, string message, params object[] args)
        {
            WriteTraceData(TraceEventType.Error, "Erreur Fonctionnelle", methodName, string.Format(message, args), null);
        }


        public static void Erreur(string methodName, Exception ex, string message, params object[] args)
        { 
            WriteTraceData(TraceEventType.Error, "Erreur", methodName, string.Format(message,args), ex);
        }

        private static void WriteTraceData(TraceEventType eventType, string description, string methodName, string msg, Exception exception)
        {
            // A new TraceSource is built on each call, and nothing is formatted into XML unless
            // its switch accepts the event type.
            var ts = new TraceSource(TraceSourceName);

            if (ts.Switch.ShouldTrace(eventType))
            {
                // S'assure que le TraceRecord contient un Activity ID
                if (Trace.CorrelationManager.ActivityId == Guid.Empty)
                    Trace.CorrelationManager.ActivityId = Guid.NewGuid();

                // Génère un TraceRecord
                MemoryStream ms = new MemoryStream();
                // The record is written to memory and read back as an XPathDocument so that
                // listeners receive structured XML rather than a plain string.
                XmlDictionaryWriter writer = XmlDictionaryWriter.CreateTextWriter(ms);
                writer.WriteStartElement(TraceRecordName);
                writer.WriteAttributeString("xmlns", TraceRecordNs);
                writer.WriteElementString("Description", description);
                writer.WriteElementString("AppDomain", AppDomain.CurrentDomain.FriendlyName);
                writer.WriteElementString("MethodName", methodName);
                writer.WriteElementString("Source", Assembly.GetCallingAssembly().FullName);
                writer.WriteElementString("Message", msg);

                if (exception != null)
                    WriteException(writer, exception);

                writer.WriteEndElement();
                writer.Flush();
                // The stream is rewound so that XPathDocument reads the record from its start.
                ms.Position = 0;

                // InitializE un objet XPathNavigator sur le trace recorD
                XPathDocument xp = new XPathDocument(ms);
                ts.TraceData(eventType, 0, xp.CreateNavigator());

                // Ferme le stream et writer
                writer.Close();
                ms.Close();
            }
        }
        /// <summary>
        /// Writes the exception and then, recursively, each inner exception nested inside an
        /// InnerException element, so a chain of three exceptions yields three nested Exception
        /// elements.
        /// </summary>
        internal static void WriteException(XmlWriter writer, Exception exception)
        {
            if (exception != null)
            { 
                // S'assure que le TraceRecord contient un Activity ID
                if (Trace.CorrelationManager.ActivityId == Guid.Empty)
                    Trace.CorrelationManager.ActivityId = Guid.NewGuid();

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

        #endregion
    }
}
