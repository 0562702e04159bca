/*
 * Contract that turns one request XML document into a transformed XML document.
 */
using System.Xml.Linq;

namespace FendeVan.Engine.Library.Helpers.Interface
{
    public interface ITransformHelper
    {
        XDocument TransformTXRequest(XDocument docToTransform);
    }
}
