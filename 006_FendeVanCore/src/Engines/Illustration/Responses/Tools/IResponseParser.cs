/*
 * Parses a list of response XML elements and writes the results into the calculation response
 * passed in.
 */
using FendeVan.Core.Models;
using System.Collections.Generic;
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.Responses.Tools
{
    public interface IResponseParser
    {
        void Parse(List<XElement> responseElements, CalcResponse calcResponse);
    }
}
