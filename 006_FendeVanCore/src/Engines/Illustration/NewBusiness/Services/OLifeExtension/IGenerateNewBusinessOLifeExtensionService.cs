/*
 * Void Generate step that takes only the new business request document.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.OLifeExtension
{
    public interface IGenerateNewBusinessOLifeExtensionService
    {
        void Generate(XDocument newBusinessRequest);
    }
}
