/*
 * Carries the caller's culture and time zone across WCF calls in a WS-I18N International SOAP
 * header. On the client, BeforeSendRequest fills the header from the current thread's culture, UI
 * culture and UTC offset and marks it mustUnderstand. On the service, AfterReceiveRequest reads
 * that header and sets the request thread's cultures from it, treating $neutral and $default as
 * special values. The reply hooks do nothing.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using System.Linq;
using System.Globalization;
using System.ServiceModel;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Behavior
{
    public class InternationalizationMessageInspector : IClientMessageInspector, IDispatchMessageInspector
    {
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            VALVIVIO.Fwk.IXRARIX.ServiceModel.SoapHeader.Internationalization.InternationalizationHeader header = new VALVIVIO.Fwk.IXRARIX.ServiceModel.SoapHeader.Internationalization.InternationalizationHeader();

            //Initialise les propriétés de I18N et les place dans le header du SOAP
            if (Thread.CurrentThread.CurrentCulture != null)
            {
                if (!string.IsNullOrEmpty(Thread.CurrentThread.CurrentCulture.LCID.ToString()))
                {
                    // A two-letter neutral culture name gets -ca appended, so fr becomes fr-ca and
                    // en becomes en-ca; a specific name such as fr-FR is sent unchanged.
                    if (Thread.CurrentThread.CurrentCulture.Name.ToString().Count() == 2)
                    {
                        header.locale = Thread.CurrentThread.CurrentCulture.Name + "-ca";
                    }
                    else
                    {
                        header.locale = Thread.CurrentThread.CurrentCulture.Name;
                    }
                }

                if (!string.IsNullOrEmpty(Thread.CurrentThread.CurrentUICulture.LCID.ToString()))
                {
                    header.localeUI = Thread.CurrentThread.CurrentUICulture.Name;
                }
            }

            if (TimeZone.CurrentTimeZone != null)
            {
                // Tz holds the offset string from getRFC822TimeZone, for example -0500.
                header.Tz = getRFC822TimeZone();
            }
            // The fourth argument marks the header mustUnderstand, which AfterReceiveRequest
            // requires before it applies the header.
            MessageHeader SoapHeader = MessageHeader.CreateHeader("International", "http://www.w3.org/2005/09/ws-i18n", header, true);
            request.Headers.Add(SoapHeader);
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            try
            {
                int index;
                VALVIVIO.Fwk.IXRARIX.ServiceModel.SoapHeader.Internationalization.InternationalizationHeader header = null;


                //Check if SOAP header contains internationalization header with MustUnserstand = True
                index = request.Headers.FindHeader("International", "http://www.w3.org/2005/09/ws-i18n");
                if (index != -1)
                {
                    // A header that is present but not flagged mustUnderstand is ignored, and the
                    // thread cultures stay as they were.
                    if (request.Headers[index].MustUnderstand)
                    {
                        //Set headers
                        header = request.Headers.GetHeader<VALVIVIO.Fwk.IXRARIX.ServiceModel.SoapHeader.Internationalization.InternationalizationHeader>(index);

                        // Recording the header as understood keeps WCF from rejecting the request
                        // over an unprocessed mustUnderstand header.
                        request.Headers.UnderstoodHeaders.Add(request.Headers[index]);

                        // The non-short-circuit operators evaluate all comparisons; a null or empty
                        // locale fails this test and falls to the fr-ca default below.
                        if (string.Compare(header.locale, "$default", true) != 0 & string.Compare(header.locale, "$neutral", true) != 0 & !string.IsNullOrEmpty(header.locale))
                        {
                            // An explicit locale sets both cultures; when localeUI is empty, the
                            // UI culture follows the locale, so locale en-US alone yields en-US
                            // for both. An unknown name makes GetCultureInfo throw, and the catch
                            // below turns that into a fault.
                            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(header.locale);
                            if (!string.IsNullOrEmpty(header.localeUI))
                            {
                                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(header.localeUI);
                            }
                            else
                            {
                                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(header.locale);
                            }
                        }

                        // $neutral, compared case-insensitively, selects the invariant culture for
                        // both the culture and the UI culture.
                        if (string.Compare(header.locale, "$neutral", true) == 0)
                        {
                            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                        }

                        // $default or a missing locale falls back to fr-ca for both cultures.
                        if (string.Compare(header.locale, "$default", true) == 0 | string.IsNullOrEmpty(header.locale))
                        {
                            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("fr-ca");
                            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("fr-ca");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Exception exc = ex;
                // Any failure while reading or applying the header is traced, then replaced by a
                // generic FaultException with code 1000, so the client never receives the original
                // exception.
                Utility.Tracing.Erreur(System.Reflection.MethodBase.GetCurrentMethod().Name, exc, "Erreur dans l'exécution du service. Veuillez contacter votre administrateur.");
                throw new FaultException("Erreur dans l'exécution du service. Veuillez contacter votre administrateur", new FaultCode("1000"));
            }

            return null;
        }

        /// <summary>
        /// Formats the current UTC offset as a sign, two-digit hours and two-digit minutes: -5 h
        /// gives -0500, and +5 h 30 min gives +0530. The offset is taken for the current moment, so
        /// daylight saving time is reflected.
        /// </summary>
        private string getRFC822TimeZone()
        {
            DateTime NowDate = DateTime.Now;
            TimeSpan ts = TimeZone.CurrentTimeZone.GetUtcOffset(NowDate);
            string TZFormat = null;
            if (ts.Hours < 0)
            {
                // Negative hours are negated so the padded digits carry no minus sign of their
                // own.
                TZFormat = "-" + checked(ts.Hours * -1).ToString().PadLeft(2, '0');
            }
            else
            {
                TZFormat = "+" + ts.Hours.ToString().PadLeft(2, '0');
            }
            TZFormat += Math.Abs(ts.Minutes).ToString().PadLeft(2, '0');
            return TZFormat;
        }
    }
}
