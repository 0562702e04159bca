/*
 * Fills the passed object from an XML element in place; nothing is returned.
 */
using FendeVan.Core.Models.ACORD2;
using System.Xml.Linq;

namespace FendeVan.Core.Repositories.Mappers
{
    public interface IAttributesMapper
    {
        void Populate(XElement xElement, object objectToPopulate);
    }
}
