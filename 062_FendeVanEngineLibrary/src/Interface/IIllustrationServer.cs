/*
 * Contract that processes a request XML document asynchronously, returning a task of the concrete
 * IllustrationResponse.
 */
using System.Threading.Tasks;
using System.Xml.Linq;

namespace FendeVan.Engine.Library.Interface
{
    public interface IIllustrationServer
    {
        Task<IllustrationResponse> ProcessIllustrationRequest(XDocument illustrationRequest);
    }
}
