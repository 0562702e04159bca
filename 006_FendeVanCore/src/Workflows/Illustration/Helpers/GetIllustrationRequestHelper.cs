/*
 * Fetches the stored XML request for a policy from the Illustrations schema in two queries: the
 * definition matching policy id and document key yields a document id, which then selects the XML
 * text. A missing definition or data row gives an empty string rather than null.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Illustration.Helpers
{
    [Bind]
    public class GetIllustrationRequestHelper : IGetIllustrationRequestHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GetIllustrationRequestHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// documentKey defaults to the illustration request key; passing another key reads a
        /// different XML document for the same policy.
        /// </summary>
        public async Task<string> GetIllustrationRequest(int policyId, string documentKey = DocumentKey.IllustrationRequest)
        {
            var requestDbContext = _dbContextFactory.Get(SchemaName.Illustrations);

            // Projecting to an anonymous type fetches only the listed columns; if several rows
            // match, FirstOrDefault takes one with no ordering applied.
            var documentDef = await requestDbContext.XmlDocumentDefs
                .Select(xdd => new { xdd.PolicyId, xdd.DocumentKey, xdd.DocumentId })
                .FirstOrDefaultAsync(xdd => xdd.PolicyId == policyId && xdd.DocumentKey == documentKey);

            if (documentDef == null)
            {
                return string.Empty;
            }

            var requestXml = await requestDbContext.XmlDocumentDatas
                .Select(xdd => new { xdd.DocumentId, xdd.DocumentXml })
                .FirstOrDefaultAsync(xdd => xdd.DocumentId == documentDef.DocumentId);

            return requestXml?.DocumentXml ?? string.Empty;
        }
    }
}
