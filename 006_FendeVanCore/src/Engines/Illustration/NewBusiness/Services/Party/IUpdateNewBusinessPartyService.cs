/*
 * Void Update step that takes the new business submission and the illustration request.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Party
{
    public interface IUpdateNewBusinessPartyService
    {
        void Update(XDocument newBusinessSubmission, XDocument illustrationRequest);
    }
}
