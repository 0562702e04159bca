using System.Reflection;
using System.Xml.Linq;

namespace FendeVan.Core.Tools.Transformation
{
    /// <summary>
    /// Runs XSLT transforms over an XML input string. One overload takes the assembly that holds
    /// the stylesheet resource, so a resource living in another assembly can be found.
    /// </summary>
    public interface ITransformationTool
    {
        /// <summary>
        /// Apply xlt (xml) x-formation to input XDocument
        /// </summary>
        /// <param name="xslResource">xslt/xml transformation</param>
        /// <param name="input">Input XDocument to transfrom</param>
        /// <returns>Resultant XDocument</returns>
        XDocument ApplyTransform(string xslResource, string input);

        /// <summary>
        /// Apply xlt (xml) transformation to input XDocument
        /// </summary>
        /// <param name="assembly">Assembly the xslResource is contained within</param>
        /// <param name="xslResource">xslt/xml transformation</param>
        /// <param name="input">Input XDocument to transfrom</param>
        /// <returns>Resultant XDocument</returns>
        XDocument ApplyTransform(Assembly assembly, string xslResource, string input);
    }
}
