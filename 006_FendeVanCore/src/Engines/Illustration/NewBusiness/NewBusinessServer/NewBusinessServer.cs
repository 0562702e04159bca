/*
 * Posts an illustration request to a remote new-business endpoint as a SOAP call and unpacks the
 * reply. ProcessIllustrationRequest reads the URL, timeout and default file id from app settings
 * and writes the envelope built by BuildSoapEnvelope. It then reads the whole response and takes
 * the text of its first return element. Exceptions never escape: any exception is logged with the
 * request and handed back inside the IllustrationResponse, so callers must check
 * IsProcessSuccessful.
 */
namespace FendeVan.Core.Engines.Illustration.NewBusiness.NewBusinessServer
{
	using System;
	using System.Configuration;
	using System.Linq;
	using System.Reflection;
	using System.Threading.Tasks;
	using System.Xml.Linq;
	using System.IO;
	using System.Net;
	using System.Text;
	using System.Threading;
	using log4net;
	using Engine.Library.Engines.Illustration.IllustrationServer;
	using Shared.Infrastructure.Ninject.BindingDefinitions;

	[Bind]
	public class NewBusinessServer : INewBusinessServer
	{
		private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public async Task<IllustrationResponse> ProcessIllustrationRequest(XDocument illustrationRequest, string fileId = "")
		{
			// Starts as a failure, so every early return reports an unsuccessful call unless a
			// reply is parsed.
			var returnValue = new IllustrationResponse
			{
				IsProcessSuccessful = false,
				ProcessException = null,
				Response = null
			};

			var timeoutCts = new CancellationTokenSource();
			try
			{
				var request = (HttpWebRequest) WebRequest.Create(ConfigurationManager.AppSettings["newBusinessServer:Url"]);
				request.ContentType = "text/xml;charset=\"utf-8\"";
				// The setting is in seconds, so "30" becomes 30000 ms. A missing setting converts
				// to 0, which also skips the cancellation timer below.
				request.Timeout = Convert.ToInt32(ConfigurationManager.AppSettings["newBusinessServer:Timeout"]) * 1000;
				request.Accept = "text/xml";
				request.Method = "POST";
				// Registering Abort on the token ties the timer to the request: when it fires, the
				// pending async call fails and control reaches the catch block.
				timeoutCts.Token.Register(request.Abort);
				if (request.Timeout > 0) timeoutCts.CancelAfter(request.Timeout);
	
				// HttpWebRequest.Timeout does not apply to the async Get*Async calls, so the
				// request is aborted once the configured time elapses.
				var outstream = await request.GetRequestStreamAsync();
				var outputString = new StreamWriter(outstream);
				// An empty or null fileId falls back to the configured default.
				outputString.Write(BuildSoapEnvelope(string.IsNullOrEmpty(fileId) ? ConfigurationManager.AppSettings["newBusinessServer:FileId"] : fileId, illustrationRequest));
				outputString.Flush();
				outstream.Close();

				var response = (HttpWebResponse) await request.GetResponseAsync();
				var responseStream = response.GetResponseStream();
				var streamReader = new StreamReader(responseStream);
				var rawResponse = streamReader.ReadToEnd();

				// A reply that is not well-formed XML throws here and is reported through the
				// catch block.
				var xDocResult = XDocument.Load(new StringReader(rawResponse));

				// Descendants matches elements named return with no namespace at any depth, and
				// Value joins all text beneath the first one.
				var xElementEnvelopeBody = xDocResult.Descendants("return").FirstOrDefault();

				if (xElementEnvelopeBody == null)
				{
					// A reply with no return element counts as a failure, with no exception
					// attached.
					return returnValue;
				}

				returnValue.Response = xElementEnvelopeBody.Value;
				returnValue.IsProcessSuccessful = true;

				return returnValue;
			}
			catch (Exception ex)
			{
				_log.Error("OnlineIllustrationServer error", ex);
				_log.ErrorFormat("OnlineIllustrationServer error request : [{0}]", illustrationRequest.ToString());
				returnValue.IsProcessSuccessful = false;
				returnValue.ProcessException = ex;
				return returnValue;
			}
			finally
			{
				// Disposing the source stops its pending timer, so no abort fires after the method
				// has returned.
				timeoutCts.Dispose();
			}
		}

		/// <summary>
		/// Builds the envelope as text: a WS-Security header with the configured username and
		/// password, then a body holding the file id and the request XML in a CDATA section, so the
		/// service receives it as character data rather than as parsed markup.
		/// </summary>
		private string BuildSoapEnvelope(string fileId, XDocument xmlRequestDocument)
		{
			var sb = new StringBuilder();
			sb.AppendLine("<soapenv:Envelope xmlns:fil=\"http://FileReceived\" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\">");
			sb.AppendLine("<soapenv:Header>");
			sb.AppendLine("<wsse:Security soapenv:mustUnderstand=\"1\" xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">");
			sb.AppendLine("<wsse:UsernameToken wsu:Id=\"UsernameToken-1\" xmlns:wsu=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">");
			sb.AppendLine(string.Format("<wsse:Username>{0}</wsse:Username>", ConfigurationManager.AppSettings["newBusinessServer:Username"]));
			sb.AppendLine(string.Format("<wsse:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">{0}</wsse:Password>", ConfigurationManager.AppSettings["newBusinessServer:Password"]));
			sb.AppendLine("</wsse:UsernameToken>");
			sb.AppendLine("</wsse:Security>");
			sb.AppendLine("</soapenv:Header>");
			sb.AppendLine("<soapenv:Body>");
			sb.AppendLine("<fil:processFileReceived>");
			sb.AppendLine(string.Format("<fileId>{0}</fileId>", fileId));
			sb.AppendLine("<xml><![CDATA[");
			sb.AppendLine(xmlRequestDocument.ToString());
			sb.AppendLine("]]></xml>");
			sb.AppendLine("</fil:processFileReceived>");
			sb.AppendLine("</soapenv:Body>");
			sb.AppendLine("</soapenv:Envelope>");
			return sb.ToString();
		}
	}
}
