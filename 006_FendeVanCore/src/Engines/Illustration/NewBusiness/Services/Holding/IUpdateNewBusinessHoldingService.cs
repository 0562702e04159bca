/*
 * Void Update step that takes a new business submission and an illustration request.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Holding
{
    public interface IUpdateNewBusinessHoldingService
    {
        void Update(XDocument newBusinessSubmission, XDocument illustrationRequest);
    }
}
