using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// Both methods read from sourceDbContext and write to destinationDbContext. The two may be the
    /// same context or different schemas. Product-specific data is not copied here, so callers copy
    /// that separately.
    /// </summary>
    public interface IGenericMetadataHelper
    {
        /// <summary>
        /// Copies generic metadata (data that can be used for any type of product), for specified portfolio
        /// </summary>
        /// <param name="portfolioId">Destination portfolio identifier</param>
        /// <param name="sourceDbContext">Source db context</param>
        /// <param name="destinationDbContext">Destination db context</param>
        Task CopyGenericMetadataFromPortfolio(IFendeVanDbContext sourceDbContext, IFendeVanDbContext destinationDbContext, int portfolioId);

        /// <summary>
        /// Copies generic metadata (data that can be used for any type of product), for specified portfolio
        /// </summary>
        /// <param name="sourcePolicyId">Source policy identifier</param>
        /// <param name="destinationPolicyId">Destination policy identifier</param>
        /// <param name="sourceDbContext">Source db context</param>
        /// <param name="destinationDbContext">Destination db context</param>
        Task CopyGenericMetadataBetweenPolicy(IFendeVanDbContext sourceDbContext, IFendeVanDbContext destinationDbContext, int sourcePolicyId, int destinationPolicyId);
    }
}
