/*
 * Turns an illustration response, given either as XML text or as a parsed XDocument, into a
 * CalcResponse. The string overload parses the text and forwards it to the XDocument overload.
 * That overload collects every AsMathVariable element at any depth and lets the injected parser
 * fill a fresh CalcResponse.
 */
using System;
using System.Linq;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Engines.Illustration.Responses.Tools;
using FendeVan.Core.Engines.Illustration.Responses.Tools;
using FendeVan.Core.Models;
using log4net;
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.Responses
{
    [Bind()]
    public class BaseResponse : IResponse
    {
        private readonly IResponseParser _parseMathValues;
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public BaseResponse(IResponseParser parseMathValues)
        {
            _parseMathValues = parseMathValues;
        }

        public virtual CalcResponse BuildResponse(string illustrationResponse)
        {
            // XDocument.Parse throws XmlException on malformed text, so in that case nothing
            // reaches the parser.
            XDocument stringReader = XDocument.Parse(illustrationResponse);
            return BuildResponse(stringReader);
        }

        public virtual CalcResponse BuildResponse(XDocument illustrationResponse)
        {
            CalcResponse response = new CalcResponse();

            _log.Debug("Parsing Math Values");
            // Descendants searches the whole tree, and a document with no such elements passes an
            // empty list to the parser.
            _parseMathValues.Parse(illustrationResponse.Descendants("AsMathVariable").ToList(), response);
            _log.Debug("Finished Parsing Math Values");

            return response;
        }
    }
}
