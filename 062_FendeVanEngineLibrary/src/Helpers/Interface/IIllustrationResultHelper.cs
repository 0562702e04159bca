/*
 * Contract that builds an output XML document from a request, a list of result mappings and an
 * object whose fields are written out one at a time through OutputField.
 */
using System.Reflection;
using System.Xml.Linq;

namespace FendeVan.Engine.Library.Helpers.Interface
{
    public interface IIllustrationResultHelper
    {
        XDocument GenerateOutput(System.Collections.Generic.List<IllustrationResultMapping> mapping, object varObject, XDocument request);
        void OutputField(XElement variableMapElement, object varObject, FieldInfo fieldInfo, string outputVariableName);
    }
}
