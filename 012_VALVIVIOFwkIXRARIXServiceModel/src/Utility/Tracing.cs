/*
 * Static helpers that format log messages and command text and pass them to a System.Diagnostics
 * TraceSource as XPath navigators over small XML records. Information, Verbose, Warning and Erreur
 * differ only in event level; Erreur also writes the exception into the record.
 * formatCommandToSQLString renders a DbCommand as DECLARE/SET statements followed by its command
 * text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Utility
{
	/// <summary>
	/// Writes XML trace records to the "IXRARIX" trace source; each record is built only when the
	/// source's switch lets that event level through.
	/// </summary>
	sealed class Tracing
	{

		private const string TraceSource = "IXRARIX";
		private const string TraceRecordNs = "http://schemas.microsoft.com/2004/10/E2ETraceEvent/TraceRecord";
		private const string TraceRecordName = "IXRARIXTraceRecord";

		private Tracing()
		{

		}

		/// <summary>
		/// message always goes through string.Format, so literal braces in it must be doubled even
		/// when no args are given.
		/// </summary>
		public static void Information(string MethodName, string message, params object[] args)
		{
			WriteTraceData(TraceEventType.Information, "", MethodName, string.Format(message, args), null);
		}

		public static void Verbose(string MethodName, string message, params object[] args)
		{
			WriteTraceData(TraceEventType.Verbose, "", MethodName, string.Format(message, args), null);
		}

		public static void Warning(string MethodName, string message, params object[] args)
		{
			WriteTraceData(TraceEventType.Warning, "", MethodName, string.Format(message, args), null);
		}

		public static void Erreur(string MethodName, Exception ex, string message, params object[] args)
		{
			WriteTraceData(TraceEventType.Error, "Exception", MethodName, string.Format(message, args), ex);
		}

		/// <summary>
		/// Writes a leading line break, then each item's ToString on its own line; for ["a","b"]
		/// the result is a newline, "a", a newline, "b", a newline. A null item throws.
		/// </summary>
		public static string formatListToString(IEnumerable<object> listToFormat)
		{
			IEnumerator<object> iEnum1 = null;
			iEnum1 = listToFormat.GetEnumerator();
			System.Text.StringBuilder vStringTrace = new System.Text.StringBuilder();

			vStringTrace.AppendLine();
			while (iEnum1.MoveNext())
			{
				//for each objet in List
				vStringTrace.AppendLine(iEnum1.Current.ToString());
			}

			return vStringTrace.ToString();
		}

		public static string formatCommandToSQLString(System.Data.Common.DbCommand cmd)
		{
			var vStringTrace = new System.Text.StringBuilder();

			//Pour toutes les paramètres de la commande

			foreach (System.Data.Common.DbParameter vParam in cmd.Parameters)
			{
				switch (vParam.DbType)
				{
					case System.Data.DbType.AnsiString:
					case System.Data.DbType.String:
						vStringTrace.AppendFormat("DECLARE {0} AS VARCHAR(255)", vParam.ParameterName);
						vStringTrace.AppendLine();
						vStringTrace.AppendFormat("SET {0} = '{1}'", vParam.ParameterName, vParam.Value);
						vStringTrace.AppendLine();
						break;
					case System.Data.DbType.DateTime:
						vStringTrace.AppendFormat("DECLARE {0} AS DATETIME", vParam.ParameterName);
						vStringTrace.AppendLine();
						vStringTrace.AppendFormat("SET {0} = '{1}'", vParam.ParameterName, vParam.Value);
						vStringTrace.AppendLine();
						break;
					case System.Data.DbType.Guid:
						vStringTrace.AppendFormat("DECLARE {0} AS UNIQUEIDENTIFIER", vParam.ParameterName);
						vStringTrace.AppendLine();
						vStringTrace.AppendFormat("SET {0} = '{1}'", vParam.ParameterName, vParam.Value);
						vStringTrace.AppendLine();
						break;
					case System.Data.DbType.Int32:
						vStringTrace.AppendFormat("DECLARE {0} AS int", vParam.ParameterName);
						vStringTrace.AppendLine();
						vStringTrace.AppendFormat("SET {0} = {1}", vParam.ParameterName, vParam.Value);
						vStringTrace.AppendLine();
						break;
				}
			}

			vStringTrace.AppendLine("");
			vStringTrace.AppendLine(cmd.CommandText);
			return vStringTrace.ToString();
		}
		/// <summary>
		/// Creates a TraceSource on each call and checks its switch before building anything, so a
		/// disabled level costs only that check.
		/// </summary>
		private static void WriteTraceData(TraceEventType eventType, string description, string methodName, string msg, Exception exception)
		{
			TraceSource vTracingSource = new TraceSource(TraceSource);

			if (vTracingSource.Switch.ShouldTrace(eventType))
			{
				var vStream = new System.IO.MemoryStream();
				var vWriter = System.Xml.XmlDictionaryWriter.CreateTextWriter(vStream);
				// The record is written to a memory stream and read back as an XPathDocument
				// because TraceData is given a navigator rather than a string.
				vWriter.WriteStartElement(TraceRecordName);
				vWriter.WriteAttributeString("xmlns", TraceRecordNs);

				vWriter.WriteElementString("Description", description);
				vWriter.WriteElementString("AppDomain", AppDomain.CurrentDomain.FriendlyName);
				vWriter.WriteElementString("MethodName", methodName);
				vWriter.WriteElementString("Source", System.Reflection.Assembly.GetCallingAssembly().FullName);
				vWriter.WriteElementString("Message", msg);

				if (exception != null)
				{
					WriteException(vWriter, exception);
				}

				vWriter.WriteEndElement();
				vWriter.Flush();
				// The stream is rewound so that the XPathDocument reads the record from its start.
				vStream.Position = 0;

				var vDocument = new System.Xml.XPath.XPathDocument(vStream);
				vTracingSource.TraceData(eventType, 0, vDocument.CreateNavigator());

				vWriter.Close();
				vStream.Close();
			}
		}

		/// <summary>
		/// Writes an Exception element holding the type, message, stack trace and full ToString
		/// text. Each inner exception is nested by recursion inside an InnerException element, so a
		/// chain of three exceptions gives three nested Exception elements. A null exception writes
		/// nothing.
		/// </summary>
		internal static void WriteException(System.Xml.XmlWriter writer, Exception exception)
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
	}
}
