namespace FendeVan.Engine.Library.Engines.Illustration.IllustrationServer
{
    /// <summary>
    /// The outcome of an illustration run as the illustration servers return it; the same
    /// response as the one of the Interface namespace.
    /// </summary>
    public class IllustrationResponse : Interface.IllustrationResponse
    {
    }
}
