/*
 * Contract that reads a request XML document into named string parameters.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace FendeVan.Engine.Library.Helpers
{
    public interface IRequestTransformHelper
    {
        Dictionary<string, string> GetParameters(XDocument txRequestDocument);
    }
}
