/*
 * Void Generate step that takes both the new business request and the illustration request.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Relation
{
    public interface IGenerateNewBusinessRelationService
    {
        void Generate(XDocument newBusinessRequest, XDocument illustrationRequest);
    }
}
