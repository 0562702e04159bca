/*
 * Fills an object from an XML element in place, optionally drawing on a source object, either for
 * the whole object or for one property.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Repositories.Mappers
{
    public interface IOLifEExtensionMapper
    {
        void Populate(XElement xElement, object objectToPopulate);

        void PopulateWithObject(XElement xElement, object objectToPopulate, object sourceObject);

        void PopulatePropertyWithObject(XElement xElement, object objectToPopulate, object sourceObject);
    }
}
