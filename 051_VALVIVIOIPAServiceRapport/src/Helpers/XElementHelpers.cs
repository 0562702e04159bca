/*
 * Returns the text of the first element an XPath expression selects from a node, falling back to
 * the first selected attribute's value, or null when neither is found.
 */
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace VALVIVIO.IPA.Service.Rapport.Helpers
{
    public static class XElementHelpers
    {
        public static string ValeurDe(this XNode source, string xPath)
        {
            var result = (System.Collections.IEnumerable)source.XPathEvaluate(xPath);
            return result.OfType<XElement>().FirstOrDefault()?.Value
                   ?? result.OfType<XAttribute>().FirstOrDefault()?.Value;
        }
    }
}
