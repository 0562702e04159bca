/*
 * Posts an illustration request to a remote SOAP service and returns the text of the reply's
 * return element. Process reads the URL, timeout and credentials from app settings, wraps the
 * request XML in a CDATA block inside an envelope built by BuildSoapEnvelope, and takes the file
 * id from the current policy product configuration. Any exception, including an abort on timeout,
 * is logged and handed back inside the IllustrationResponse instead of being thrown.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Core.Repositories.Services;
using FendeVan.Engine.Library.Engines.Illustration.IllustrationServer;
using Common.Logging;

namespace FendeVan.Core.Engines.Illustration.IllustrationServer
{
    public class OnlineIllustrationServer : IIllustrationServer
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly ILog _log = LogManager.GetCurrentClassLogger();

        public OnlineIllustrationServer(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        /// <summary>
        /// Sends a soap request and processes illustration result
        /// </summary>
        public async Task<IllustrationResponse> Process(IllustrationServerRequest illustrationServerRequest)
        {
            var illustrationRequest = illustrationServerRequest.Request;
            // Starts as a failure; only finding a return element below marks it successful.
            IllustrationResponse returnValue = new IllustrationResponse { IsProcessSuccessful = false, ProcessException = null, Response = null };
            try
            {
                //SOAP BEGIN
                var request = (HttpWebRequest)WebRequest.Create(ConfigurationManager.AppSettings["illustrationServer:Url"]);
                request.ContentType = "text/xml;charset=\"utf-8\"";
                // The setting is in seconds, so 30 becomes 30000 ms; HttpWebRequest.Timeout does
                // not bound the asynchronous calls, which is why the token below aborts the
                // request once that time passes.
                request.Timeout = Convert.ToInt32(ConfigurationManager.AppSettings["illustrationServer:Timeout"]) * 1000;
                request.Accept = "text/xml";
                request.Method = "POST";

                // A missing setting (0) leaves the asynchronous calls unbounded, as before.
                using (var timeout = new CancellationTokenSource(request.Timeout > 0 ? request.Timeout : Timeout.Infinite))
                using (timeout.Token.Register(request.Abort))
                {
                    using (var stm = await request.GetRequestStreamAsync())
                    {
                        using (var sw = new StreamWriter(stm))
                        {
                            // The file id comes from the product configuration at send time.
                            sw.Write(BuildSoapEnvelope(_currentInformationService.GetPolicyProductConfiguration().IllustrationServerFileId, illustrationRequest));
                            sw.Flush();
                            // Closing the stream finishes the request body before the response is
                            // asked for.
                            stm.Close();
                        }
                    }

                    // A non-success HTTP status makes GetResponseAsync throw a WebException, which
                    // lands in the catch block.
                    using (var response = await request.GetResponseAsync())
                    {
                        using (var stm = response.GetResponseStream())
                        {
                            using (var r = new StreamReader(stm))
                            {
                                var soapResponse = r.ReadToEnd();
                                var xDoc = XDocument.Load(new StringReader(soapResponse));
                                // Descendants matches only a return element without a namespace,
                                // anywhere in the reply; the first one wins.
                                var returnElement = xDoc.Descendants("return").FirstOrDefault();
                                // With no return element the result stays unsuccessful but carries
                                // no exception.
                                if (returnElement != null)
                                {
                                    returnValue.Response = returnElement.Value;
                                    returnValue.IsProcessSuccessful = true;
                                }
                            }
                        }
                    }
                }
                return returnValue;
                //SOAP END
            }
            catch (Exception e)
            {
                _log.Error(String.Format("OnlineIllustrationServer error"), e);
                _log.ErrorFormat("OnlineIllustrationServer error request : [{0}]", illustrationRequest.ToString());
                // An aborted request, a parse failure or a network error all end here and are
                // reported through the result rather than rethrown.
                returnValue.IsProcessSuccessful = false;
                returnValue.ProcessException = e;
                return returnValue;
            }
        }

        /// <summary>
        /// Builds the envelope as text: a WS-Security UsernameToken header with a plain-text
        /// password, then a body that carries the file id and the request.
        /// </summary>
        private string BuildSoapEnvelope(string fileId, XDocument xmlRequestDocument)
        {
            var xmlEnvelope = new System.Text.StringBuilder();
            xmlEnvelope.AppendLine("<soapenv:Envelope xmlns:fil=\"http://FileReceived\" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\">");
            xmlEnvelope.AppendLine("<soapenv:Header>");
            xmlEnvelope.AppendLine("<wsse:Security soapenv:mustUnderstand=\"1\" xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">");
            xmlEnvelope.AppendLine("<wsse:UsernameToken wsu:Id=\"UsernameToken-1\" xmlns:wsu=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">");
            xmlEnvelope.AppendLine(String.Format("<wsse:Username>{0}</wsse:Username>", ConfigurationManager.AppSettings["illustrationServer:Username"]));
            xmlEnvelope.AppendLine(String.Format("<wsse:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">{0}</wsse:Password>", ConfigurationManager.AppSettings["illustrationServer:Password"]));
            xmlEnvelope.AppendLine("</wsse:UsernameToken>");
            xmlEnvelope.AppendLine("</wsse:Security>");
            xmlEnvelope.AppendLine("</soapenv:Header>");
            xmlEnvelope.AppendLine("<soapenv:Body>");
            xmlEnvelope.AppendLine("<fil:processFileReceived>");
            xmlEnvelope.AppendLine(String.Format("<fileId>{0}</fileId>", fileId));
            // CDATA keeps the request's markup from being parsed as part of the envelope.
            xmlEnvelope.AppendLine("<xml><![CDATA[");
            xmlEnvelope.AppendLine(xmlRequestDocument.ToString());
            xmlEnvelope.AppendLine("]]></xml>");
            xmlEnvelope.AppendLine("</fil:processFileReceived>");
            xmlEnvelope.AppendLine("</soapenv:Body>");
            xmlEnvelope.AppendLine("</soapenv:Envelope>");

            return xmlEnvelope.ToString();

        }
    }
}
