/*
 * Adds two shorthand queries over policy sets: take the first policy, or find one by its id. Each
 * returns null when nothing matches.
 */
using System.Linq;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Policies.Queries
{
    public static class PolicyQueryExtension
    {
        public static Policy First(this IQueryable<Policy> list)
        {
            return list.FirstOrDefault();
        }
        public static Policy FindBy(this IQueryable<Policy> list, int policyId)
        {
            return list.FirstOrDefault(p => p.PolicyId == policyId);
        }

    }
}
