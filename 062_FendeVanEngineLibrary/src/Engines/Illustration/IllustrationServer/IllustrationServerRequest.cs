using System.Xml.Linq;

namespace FendeVan.Engine.Library.Engines.Illustration.IllustrationServer
{
    /// <summary>
    /// The TXLife request and the id of the server file (engine) that must process it.
    /// </summary>
    public class IllustrationServerRequest
    {
        public XDocument Request { get; set; }
        public string RequestFileId { get; set; }
    }
}
