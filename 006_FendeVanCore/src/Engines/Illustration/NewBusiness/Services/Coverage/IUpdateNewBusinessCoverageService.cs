/*
 * Void Update step that takes the new business submission and an illustration request document.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Coverage
{
    public interface IUpdateNewBusinessCoverageService
    {
        void Update(XDocument newBusinessSubmission, XDocument illustrationRequest);
    }
}
