namespace FendeVan.Engine.Library.Engines.Illustration.IllustrationServer
{
    /// <summary>
    /// The illustration server that runs the calculation engine in process, used when the local
    /// calculation service is not running.
    /// </summary>
    public interface IOfflineIllustrationServer : IIllustrationServer
    {
    }
}
