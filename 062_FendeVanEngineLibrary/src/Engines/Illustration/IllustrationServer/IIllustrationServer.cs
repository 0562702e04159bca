using System.Threading.Tasks;

namespace FendeVan.Engine.Library.Engines.Illustration.IllustrationServer
{
    /// <summary>
    /// Runs an illustration request; errors come back inside the response.
    /// </summary>
    public interface IIllustrationServer
    {
        Task<IllustrationResponse> Process(IllustrationServerRequest illustrationServerRequest);
    }
}
