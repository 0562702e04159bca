/*
 * Start, Stop and IsStarted control a server's run state, next to a server address string and an
 * HttpClient getter.
 */
using System.Net.Http;

namespace FendeVan.Core.Engines.Illustration.IllustrationServer.Offline
{
    public interface IOfflineIllustrationServerHelper
    {
        void Start();

        void Stop();

        bool IsStarted();

        string GetOfflineIllustrationServerAddress { get; }

        HttpClient GetHttpClient();
    }
}
