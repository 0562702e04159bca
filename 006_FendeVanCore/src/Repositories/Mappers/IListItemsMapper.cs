/*
 * Populates the passed object from an XML element in place, returning nothing.
 */
using FendeVan.Core.Models.ACORD2;
using System.Xml.Linq;

namespace FendeVan.Core.Repositories.Mappers
{
    public interface IListItemsMapper
    {
        void Populate(XElement xElement, object objectToPopulate);
    }
}
