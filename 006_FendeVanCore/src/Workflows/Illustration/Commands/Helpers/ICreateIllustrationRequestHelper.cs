using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Common;

#nullable enable

using System.Xml.Linq;

namespace FendeVan.Core.Workflows.Illustration.Commands.Helpers
{
    /// <summary>
    /// CreateIllustrationRequestHelper interface
    /// </summary>
    public interface ICreateIllustrationRequestHelper
    {
        /// <summary>
        /// Create Xml doc
        /// </summary>
        /// <param name="createIllustrationRequestInformation"></param>
        /// <param name="dbContext"></param>
        /// <returns>The Xml document</returns>
        Task<XDocument> Create(CreateIllustrationRequestInformation createIllustrationRequestInformation, IFendeVanDbContext dbContext);
    }
}
