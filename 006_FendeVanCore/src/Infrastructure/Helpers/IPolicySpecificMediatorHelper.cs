using System.Threading.Tasks;
using ShortBus;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// Each product group has its own mediator that does its calculations. The async overloads load
    /// the policy from the given schema or context to find its group and product code. The sync
    /// overload takes them directly, and the group may be null.
    /// </summary>
    public interface IPolicySpecificMediatorHelper
    {
        /// <summary>
        /// Gets policy specific mediator which is responsible for policy calculations
        /// </summary>
        /// <param name="policyId">Destination policy identifier</param>
        /// <param name="sourceSchemaName">Schema name where policy data is located</param>
        Task<IMediator> GetInstance(int policyId, SchemaName sourceSchemaName);

        /// <summary>
        /// Gets policy specific mediator which is responsible for policy calculations
        /// </summary>
        /// <param name="policyId">Destination policy identifier</param>
        /// <param name="dbContext">Instance of db context which has all policy entities to be calculated</param>
        Task<IMediator> GetInstance(int policyId, IFendeVanDbContext dbContext);

        /// <summary>
        /// Gets policy specific mediator which is responsible for policy calculations
        /// </summary>
        /// <param name="policyProductGroupCode">Policy product group code</param>
        /// <param name="productCode">Policy product code</param>
        IMediator GetInstance(PolicyProductGroupCode? policyProductGroupCode, string productCode);
    }
}
