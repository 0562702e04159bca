/*
 * LINQ helpers over annuity entities for finding an annuity's position in its policy, filtering on
 * insured ownership and reading the reference annuitant's age.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Models.Constants;
using System.Linq;

namespace FendeVan.Core.Workflows.Annuities.Extensions
{
  public static class AnnuityExtension
  {
    /// <summary>
    /// Zero-based position among the policy's annuities sorted by AnnuityId; for ids 5, 9, 12,
    /// annuity 9 gives 1. With no policy the result is null.
    /// </summary>
    public static int? IndexOfAnnuity(this Annuity annuity)
    {
      if (annuity.Policy is null) return default;

      return
        annuity.Policy.Annuities
          .OrderBy(a => a.AnnuityId)
            .ToList().IndexOf(annuity);
    }

    public static IQueryable<Annuity> FilterByIsOwner(this IQueryable<Annuity> list)
    {
      // Keeps an annuity when at least one of its insureds has IsOwner null or false.
      return list.Where(a => a.InsuredAnnuities.Any(ia => ia.Insured.IsOwner == null || ia.Insured.IsOwner.Value == false));
    }

    /// <summary>
    /// Passes the first insured marked as reference annuitant, or null if none is marked, to
    /// RetainedAge.
    /// </summary>
    public static int? InitialAge(this Annuity annuity, AgeCalculationMethod ageCalculationMethod)
    {
      return annuity.InsuredAnnuities
        .Select(ia => ia.Insured)
        .Where(i => i.IsReferenceAnnuitant())
        .FirstOrDefault()
        .RetainedAge(ageCalculationMethod);
    }
  }
}
