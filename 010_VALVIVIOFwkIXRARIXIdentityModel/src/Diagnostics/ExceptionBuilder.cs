/*
 * Builds text reports describing an exception and its chain of inner exceptions.
 * ObtenirExceptionFormateePourAffichageWeb produces a standalone report: a header with machine,
 * Windows account, time and any caller-supplied key/value pairs, then one numbered block per
 * exception from outermost to innermost. ObtenirExceptionFormatee, used by the event-log
 * publisher, puts a caller message and runtime context ahead of ObtenirDescriptionExceptionDetail.
 * That method recurses, so the innermost exception is written first. Every method is static and
 * they share no state.
 */
using System;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Diagnostics
{
    internal sealed class ExceptionBuilder
    {
        private const string TextSeparator = "*********************************************";

        internal static string ObtenirExceptionFormateePourAffichageWeb(Exception exception, NameValueCollection additionalInfo)
        {
            var stringBuilder = new StringBuilder();
            string infoKey;
            Exception currentException;
            int exceptionLevel = 1;
            stringBuilder.AppendFormat("{0}General Information {0}{1}{0}Additional Info:", Environment.NewLine, TextSeparator);
            stringBuilder.AppendFormat("{0}{1}: {2}", Environment.NewLine, "Machine Name", My.MyProject.Computer.Name);
            stringBuilder.AppendFormat("{0}{1}: {2}", Environment.NewLine, "Windows Identity", WindowsIdentity.GetCurrent().Name);
            stringBuilder.AppendFormat("{0}{1}: {2}", Environment.NewLine, "Timestamp", DateTime.Now);
            System.Collections.IEnumerator enumerator = default(System.Collections.IEnumerator);
            if (additionalInfo != null)
            {
                try
                {
                    // Enumerating a NameValueCollection yields its keys; Get then returns all
                    // values stored under a key, joined by commas when there are several.
                    enumerator = additionalInfo.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        infoKey = Conversions.ToString(enumerator.Current);
                        stringBuilder.AppendFormat("{0}{1}: {2}", Environment.NewLine, infoKey, additionalInfo.Get(infoKey));
                    }
                }
                finally
                {
                    if ((enumerator is IDisposable))
                    {
                        (enumerator as IDisposable).Dispose();
                    }
                }
            }
            // A null exception still produces the header, followed by a notice instead of
            // exception blocks.
            if (exception == null)
            {
                stringBuilder.AppendFormat("{0}{0}No Exception object has been provided.{0}", Environment.NewLine);
            }
            else
            {
                currentException = exception;
                // Walks the InnerException chain with a do-while, numbering each block from 1; an
                // exception wrapping one inner exception produces blocks "1)" and "2)".
                do
                {
                    stringBuilder.AppendFormat("{0}{0}{1}) Exception Information{0}{2}", Environment.NewLine, exceptionLevel.ToString(), TextSeparator);
                    stringBuilder.AppendFormat("{0}Exception Type: {1}", Environment.NewLine, currentException.GetType().FullName);
                    // Reflection lists every public property, so derived exception types show
                    // their extra properties without changes here.
                    PropertyInfo[] exceptionPropertyInfos = currentException.GetType().GetProperties();
                    for (int propIndex = 0; (propIndex <= (exceptionPropertyInfos.Length - 1)); propIndex++)
                    {
                        var exceptionPropertyInfo = exceptionPropertyInfos[propIndex];
                        // InnerException and StackTrace are skipped because the loop itself walks
                        // the inner chain and the stack trace gets its own section below; the name
                        // match is case-sensitive.
                        if (((Operators.CompareString(exceptionPropertyInfo.Name, "InnerException", false) != 0)
                                    && (Operators.CompareString(exceptionPropertyInfo.Name, "StackTrace", false) != 0)))
                        {
                            // Null values print as the literal NULL.
                            if ((exceptionPropertyInfo.GetValue(currentException, null) == null))
                            {
                                stringBuilder.AppendFormat("{0}{1}: NULL", Environment.NewLine, exceptionPropertyInfo.Name);
                            }
                            else
                            {
                                stringBuilder.AppendFormat("{0}{1}: {2}", Environment.NewLine, exceptionPropertyInfo.Name, RuntimeHelpers.GetObjectValue(exceptionPropertyInfo.GetValue(currentException, null)));
                            }
                        }
                    }
                    // An exception that was created but never thrown has no stack trace, so this
                    // section is omitted.
                    if ((currentException.StackTrace != null))
                    {
                        stringBuilder.AppendFormat("{0}{0}StackTrace Information{0}{1}", Environment.NewLine, TextSeparator);
                        stringBuilder.AppendFormat("{0}{1}", Environment.NewLine, currentException.StackTrace);
                    }
                    currentException = currentException.InnerException;
                    exceptionLevel += 1;
                }
                while ((currentException != null));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Concatenates the context header and the detail chain; exception must be non-null because
        /// both helpers dereference it without a check.
        /// </summary>
        internal static string ObtenirExceptionFormatee(string message, Exception exception)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(OntenirDescriptionExceptionBase(message, exception));
            stringBuilder.Append(ObtenirDescriptionExceptionDetail(exception));
            return stringBuilder.ToString();
        }

        private static string OntenirDescriptionExceptionBase(string message, Exception exception)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(message);
            stringBuilder.AppendFormat("Erreur technique retournée par {0} {1}", exception.Source, Environment.NewLine);
            // Reports both the thread principal and the process Windows account, which can differ
            // under impersonation or custom principals.
            stringBuilder.AppendFormat("ThreadIdentity:  {0} {1}", Thread.CurrentPrincipal.Identity.Name, Environment.NewLine);
            stringBuilder.AppendFormat("WindowsIdentity:  {0} {1}", WindowsIdentity.GetCurrent().Name, Environment.NewLine);
            stringBuilder.AppendFormat("Source: {0} {1}", Assembly.GetCallingAssembly().FullName, Environment.NewLine);
            stringBuilder.AppendFormat("AppDomain: {0} {1}", AppDomain.CurrentDomain.FriendlyName, Environment.NewLine);
            return stringBuilder.ToString();
        }

        private static string ObtenirDescriptionExceptionDetail(Exception exception)
        {
            var stringBuilder = new StringBuilder();
            // Recursing before appending makes the innermost exception print first: for A wrapping
            // B wrapping C, the output order is C, B, A.
            if ((exception.InnerException != null))
            {
                stringBuilder.Append(ObtenirDescriptionExceptionDetail(exception.InnerException));
            }
            stringBuilder.Append("[");
            stringBuilder.Append(exception.GetType().Name);
            stringBuilder.Append(": ");
            stringBuilder.Append(exception.Message);
            stringBuilder.Append("]");
            stringBuilder.Append(Environment.NewLine);
            // StackTrace(exception) reads the frames captured when this exception was thrown, not
            // the current call stack.
            var st = new System.Diagnostics.StackTrace(exception);
            stringBuilder.Append(st.ToString());
            stringBuilder.Append(Environment.NewLine);
            return stringBuilder.ToString();
        }
    }
}
