/*
 * Composable IQueryable filters for annuities, so they run in the database query.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System.Linq;

namespace FendeVan.Core.Workflows.Annuities.Queries
{
  public static class AnnuitiesQueryExtension
  {
    public static IQueryable<Annuity> OrderedByAnnuityIdAsc(this IQueryable<Annuity> list)
    {
      return list.OrderBy(a => a.AnnuityId);
    }

    public static IQueryable<Annuity> FindBy(this IQueryable<Annuity> list, int policyId)
    {
      return FindBy(list, policyId, null);
    }

    public static IQueryable<Annuity> FindBy(this IQueryable<Annuity> list, int policyId, int? annuityId)
    {
      // A given annuityId takes precedence and the policyId is then ignored; the two-argument
      // overload passes null, so it filters by policy.
      return
        list
          .Where(a => 
          annuityId != null ? a.AnnuityId == annuityId : a.PolicyId == policyId);
    }
  }
}
