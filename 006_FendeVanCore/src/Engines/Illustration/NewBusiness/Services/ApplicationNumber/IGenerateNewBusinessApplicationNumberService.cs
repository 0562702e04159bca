/*
 * Void Generate step that takes the new business request and an int application number.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.ApplicationNumber
{
    public interface IGenerateNewBusinessApplicationNumberService
    {
        void Generate(XDocument newBusinessRequest, int applicationNumber);
    }
}
