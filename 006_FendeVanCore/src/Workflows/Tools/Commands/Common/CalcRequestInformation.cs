using FendeVan.Core.Workflows.Tools.Common;
using FendeVan.Engine.Library.Engines.Illustration.IllustrationServer;

namespace FendeVan.Core.Workflows.Tools.Commands.Common
{
    /// <summary>
    /// One calc tool request: the illustration server request to run for a product of a
    /// portfolio, the server to send it to and where its response is stored. CompareCode marks
    /// the request as the source or the target of a comparison.
    /// </summary>
    public class CalcRequestInformation
    {
        public int PortfolioId { get; set; }
        public CompareCode? CompareCode { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public bool UseOfflineIllustrationServer { get; set; }
        /// <summary>
        /// The request comes from the benchmark tool's input and is converted before it runs.
        /// </summary>
        public bool UseBenchmarkToolInput { get; set; }
        /// <summary>
        /// The description the run gave back.
        /// </summary>
        public string Description { get; set; }
        public IllustrationServerRequest IllustrationServerRequest { get; set; }
        public IllustrationPersistenceInformation PersistenceInformation { get; set; }
    }
}
