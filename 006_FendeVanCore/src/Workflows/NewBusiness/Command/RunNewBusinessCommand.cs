/*
 * Sends a stored eApp's business submission through the new business server and, on success,
 * builds a link to the resulting policy from the first PolicyGuid element in the server's reply.
 * The submission XML is reloaded into an XmlDocument with resolving switched off, converted to an
 * XDocument by the extension methods below, and passed to a server resolved from the Ninject
 * kernel. A failed server call is logged and returned as an error message instead of throwing.
 */
using ShortBus;
using System;
using System.Xml;
using System.Xml.Linq;
using System.Threading.Tasks;
using Ninject;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Engines.UsageMetrics.Constants;
using FendeVan.Core.Engines.Illustration.NewBusiness.NewBusinessServer;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Engine.Library.Interface;
using FendeVan.Shared.EApp.Queries.BusinessSubmission;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class RunNewBusinessCommand : IAsyncRequest<RunNewBusinessCommendResponse >
    {
        /// <summary>
        /// Identifies the eApp whose business submission is read.
        /// </summary>
        public int eAppId { get; set; }
    }

    public class RunNewBusinessCommandHandler : IAsyncRequestHandler<RunNewBusinessCommand, RunNewBusinessCommendResponse>
    {
        private readonly IKernel _kernel;
        private readonly IMediator _mediator;
        private readonly ILog _log = LogManager.GetCurrentClassLogger();

        public RunNewBusinessCommandHandler(IMediator mediator, IKernel kernel)
        {
            _mediator = mediator;
            _kernel = kernel;
        }

        [Logging]
        [TimingAttribute(UsageMetricType.RunCalcTime)]
        public async Task<RunNewBusinessCommendResponse> HandleAsync(RunNewBusinessCommand command)
        {
            var commandResponse = new RunNewBusinessCommendResponse();

            //1
            var eAppBusinessSubmissionResponse = _mediator.Request<BusinessSubmissionQueryResponse>(new BusinessSubmissionQuery() { eAppId = command.eAppId });

            //2
            INewBusinessServer illustrationServer = _kernel.Get<INewBusinessServer>();

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver set, loading does not fetch the external DTDs or entities that the
            // XML refers to.
            xmlDoc.XmlResolver = null;
            // Reloads the submission from its OuterXml text, so the server receives a new document
            // loaded under these settings.
            xmlDoc.LoadXml(eAppBusinessSubmissionResponse.Data.XmlDocument.OuterXml);

            XDocument xmlDocument = xmlDoc.ToXDocument();

            var illustrationResponse = await illustrationServer.ProcessIllustrationRequest(xmlDocument);

            // On failure, the response carries one error message and no UrlOipa, and the server's
            // exception is only logged.
            if (!illustrationResponse.IsProcessSuccessful)
            {
                _log.Error(String.Format("Error running illustrationRequest on the illustrationServer for policyId : {0}", command.eAppId), illustrationResponse.ProcessException);
                commandResponse.Messages.Add(new Message("RunIllustrationCommand", MessageSeverity.Error, "ErrorRunningIllustration"));
                return commandResponse;
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(illustrationResponse.Response);

            // Only the first PolicyGuid element is used. If none is present, UrlOipa stays null
            // and the response still has no error messages.
            XmlNodeList policyGuidTags = doc.GetElementsByTagName("PolicyGuid");

            if (policyGuidTags.Count > 0)
            {
                var policyGuid = policyGuidTags.Item(0);
                // The link is a fixed server address with the GUID's inner text appended as the
                // keyValue query parameter.
                commandResponse.UrlOipa = "http://pas-server.example:6846/PASJava/Open.iface?object=Policy&keyName=policyGuid&keyValue=" + policyGuid.InnerText;
            }
            return commandResponse;
        }
    }

    public static class DocumentExtensions
    {
        /// <summary>
        /// Streams the XDocument through its reader into a new XmlDocument and disposes the reader
        /// once loading is done.
        /// </summary>
        public static XmlDocument ToXmlDocument(this XDocument xDocument)
        {
            var xmlDocument = new XmlDocument();
            using (var xmlReader = xDocument.CreateReader())
            {
                xmlDocument.Load(xmlReader);
            }
            return xmlDocument;
        }

        public static XDocument ToXDocument(this XmlDocument xmlDocument)
        {
            using (var nodeReader = new XmlNodeReader(xmlDocument))
            {
                // Positions the reader on the root element, skipping any leading declaration,
                // comments or whitespace, so XDocument.Load starts from the document content.
                nodeReader.MoveToContent();
                return XDocument.Load(nodeReader);
            }
        }
    }
}

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class RunNewBusinessCommendResponse : CommandResponse
    {
        /// <summary>
        /// Set only when the server reply contains a PolicyGuid element.
        /// </summary>
        public string UrlOipa { get; set; }
        public RunNewBusinessCommendResponse()
        {
        }
    }
}
