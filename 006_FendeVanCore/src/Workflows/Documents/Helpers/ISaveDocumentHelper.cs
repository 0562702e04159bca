using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Documents.Common;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Documents.Helpers
{
    /// <summary>
    /// SaveDocumentHelper interface
    /// </summary>
    public interface ISaveDocumentHelper
    {
        /// <summary>
        /// Save an Xml Document
        /// </summary>
        /// <param name="xmlDocumentInformation"></param>
        /// <param name="inputDbContext"></param>
        /// <returns></returns>
        Task SaveXmlDocument(XmlDocumentInformation xmlDocumentInformation, IFendeVanDbContext inputDbContext = null);

        /// <summary>
        /// Save a binary document
        /// </summary>
        /// <param name="binaryDocumentInformation"></param>
        /// <param name="inputDbContext"></param>
        /// <returns></returns>
        Task SaveBinaryDocument(BinaryDocumentInformation binaryDocumentInformation, IFendeVanDbContext inputDbContext = null);
    }
}
