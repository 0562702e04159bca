/*
 * WCF service contract that sends an illustration request XML with a file id and gets back a
 * string.
 */
using System.ServiceModel;

namespace FendeVan.Core.Engines.Illustration.IllustrationServer
{
    [ServiceContract]
    public interface IIllustrationServerClient
    {
        /// <summary>
        /// On the wire the operation is named processFileReceived, so renaming this C# method
        /// leaves the contract unchanged.
        /// </summary>
        [OperationContract(Name = "processFileReceived")]
        string illustrationRequest(string fileId, string xml);
    }
}
