/*
 * Two BuildResponse overloads produce a CalcResponse, one from a string and one from an XDocument.
 */
using FendeVan.Core.Models;
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.Responses
{
    public interface IResponse
    {
        CalcResponse BuildResponse(string calcResponse);
        CalcResponse BuildResponse(XDocument calcResponse);
    }
}
