/*
 * Processes an illustration request XDocument asynchronously into an IllustrationResponse; fileId
 * is optional and defaults to an empty string.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.NewBusiness.NewBusinessServer
{
    public interface INewBusinessServer
    {
        System.Threading.Tasks.Task<Engine.Library.Engines.Illustration.IllustrationServer.IllustrationResponse> ProcessIllustrationRequest(XDocument illustrationRequest, string fileId = "");
    }
}
