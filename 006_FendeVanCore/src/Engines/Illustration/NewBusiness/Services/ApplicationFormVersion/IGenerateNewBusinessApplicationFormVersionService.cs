/*
 * Void Generate step that takes only the new business request XDocument.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.ApplicationFormVersion
{
    public interface IGenerateNewBusinessApplicationFormVersionService
    {
        void Generate(XDocument newBusinessRequest);
    }
}
