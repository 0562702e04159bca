/*
 * Void Generate step that takes the new business request and the illustration request.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Party
{
    public interface IGenerateNewBusinessPartyService
    {
        void Generate(XDocument newBusinessRequest, XDocument illustrationRequest);
    }
}
