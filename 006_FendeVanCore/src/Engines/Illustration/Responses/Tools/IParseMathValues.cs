/*
 * Reads a list of math variable XML elements and stores their values in the calculation response
 * passed in.
 */
using FendeVan.Core.Models;
using System.Collections.Generic;
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.Responses.Tools
{
    public interface IParseMathValues
    {
        void Parse(List<XElement> mathVariableElements, CalcResponse calcResponse);
    }
}
