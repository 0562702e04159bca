/*
 * Void Generate step that takes both the new business request and the illustration request.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Holding
{
    public interface IGenerateNewBusinessHoldingService
    {
        void Generate(XDocument newBusinessRequest, XDocument illustrationRequest);
    }

}
