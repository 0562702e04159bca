/*
 * Turns an XML document into a TXLife model, or a document or single element into an untyped
 * object the caller must cast.
 */
using FendeVan.Core.Models.ACORD2;
using System.Xml.Linq;

namespace FendeVan.Core.Repositories.Mappers
{
    public interface IAcordDocumentMapper
    {
        TXLife Populate(XDocument xDocument);

        object PopulateObject(XDocument xDocument);

        object PopulateObject(XElement xElement);
    }
}
