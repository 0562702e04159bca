using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Documents.Common;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Models;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Illustration.Commands.Helpers
{
    /// <summary>
    /// SaveIllustrationResponseHelper interface
    /// </summary>
    public interface ISaveIllustrationResponseHelper
    {
        /// <summary>
        /// Map to Binary document information
        /// </summary>
        /// <param name="information"></param>
        /// <param name="calcResponse"></param>
        /// <returns></returns>
        BinaryDocumentInformation MapToBinaryDocumentInfo(SaveIllustrationResponseInformation information, CalcResponse calcResponse);

        /// <summary>
        /// Run Illustration helper
        /// </summary>
        /// <param name="saveIllustrationResponseInformation"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<bool> Save(SaveIllustrationResponseInformation saveIllustrationResponseInformation, IFendeVanDbContext dbContext);
    }
}
