using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.V2.Insureds.Common;

namespace FendeVan.Core.Workflows.V2.Insureds.Queries.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with insured queries
    /// </summary>
    public interface IInsuredQueryHelper
    {
        /// <summary>
        /// Gets insured information by id
        /// </summary>
        Task<InsuredInformation> Get(int insuredId, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Gets insured information by expression
        /// </summary>
        Task<T> Get<T>(int insuredId, Expression<Func<Insured, T>> selectExp, IFendeVanDbContext dbContext = null);
    }
}
