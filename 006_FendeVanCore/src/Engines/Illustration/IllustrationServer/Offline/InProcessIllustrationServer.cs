using System.Threading.Tasks;
using FendeVan.Engine.Library.Engines.Illustration.IllustrationServer;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Illustration.IllustrationServer.Offline
{
    /// <summary>
    /// The offline illustration server's fail safe: runs the generated calculation engine
    /// (FendeVan.CalcEngine.Generated) in process when the local calculation service is not running.
    /// </summary>
    [Bind(typeof(IOfflineIllustrationServer))]
    public class InProcessIllustrationServer : IOfflineIllustrationServer
    {
        private readonly CalcEngine.Generated.Engine _engine = new CalcEngine.Generated.Engine();

        public async Task<IllustrationResponse> Process(IllustrationServerRequest illustrationServerRequest)
        {
            var response = await _engine.ProcessIllustrationRequest(illustrationServerRequest.Request);
            return new IllustrationResponse { IsProcessSuccessful = response.IsProcessSuccessful, ProcessException = response.ProcessException, Response = response.Response };
        }
    }
}
