/*
 * Reads an XML document into either an illustration request template or a new business request
 * template; the caller picks which by the method it calls.
 */
using FendeVan.Core.Models.ACORD2.Extensions.NewRequestTemplate;
using FendeVan.Core.Models.ACORD2.Extensions.RequestTemplate;
using System.Xml.Linq;

namespace FendeVan.Core.Repositories.Mappers
{
    public interface ITemplateDocumentMapper
    {
        IllustrationRequestTemplate Populate(XDocument xDocument);

        IllustrationNewBusinessRequestTemplate PopulateNewBusiness(XDocument xDocument);
    }
}
