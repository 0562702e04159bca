/*
 * Void Update step that takes the new business submission and the illustration request.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Relation
{
    public interface IUpdateNewBusinessRelationService
    {
        void Update(XDocument newBusinessSubmission, XDocument illustrationRequest);
    }
}
