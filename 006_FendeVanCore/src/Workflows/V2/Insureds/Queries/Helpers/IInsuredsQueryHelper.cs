using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.V2.Insureds.Common;

namespace FendeVan.Core.Workflows.V2.Insureds.Queries.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with insureds queries
    /// </summary>
    public interface IInsuredsQueryHelper
    {
        /// <summary>
        /// Gets a list of insured information
        /// </summary>
        Task<List<InsuredInformation>> Get(int policyId, List<RoleCodeType> roleCodeTypeList = null,
            IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Gets a list of insured information by expression
        /// </summary>
        Task<List<T>> Get<T>(int policyId, Expression<Func<Insured, T>> selectExp,
            List<RoleCodeType> roleCodeTypeList = null, IFendeVanDbContext dbContext = null);
    }
}
