/*
 * Contract that copies parts of an old policy onto a new one during a product change: insureds,
 * base coverages, other coverages, policy transactions and rates. Each method takes an optional
 * list of actions over a pair of items, plus an optional filter on a policy and an item. Both
 * default to null.
 */
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.ProductChange.Helpers
{
    public interface IProductChangeMappingHelper : IScopedDependency
    {
        Task MapInsureds(Policy oldPolicy, Policy newPolicy, List<System.Action<Insured, Insured>> mappings = null,
            System.Func<Policy, Insured, bool> filter = null);

        /// <summary>
        /// The only mapper here that also takes the PolicyProduct.
        /// </summary>
        Task MapBaseCoverages(Policy oldPolicy, Policy newPolicy, PolicyProduct policyProduct,
            List<System.Action<Coverage, Coverage>> mappings = null, System.Func<Policy, Coverage, bool> filter = null);

        Task MapCoverages(Policy oldPolicy, Policy newPolicy, List<System.Action<Coverage, Coverage>> mappings = null,
            System.Func<Policy, Coverage, bool> filter = null);

        Task MapPolicyTransactions(Policy oldPolicy, Policy newPolicy,
            List<System.Action<Transaction, Transaction>> mappings = null, System.Func<Policy, Transaction, bool> filter = null);

        Task MapRates(Policy oldPolicy, Policy newPolicy, List<System.Action<Rate, Rate>> mappings = null,
            System.Func<Policy, Rate, bool> filter = null);
    }
}
