/*
 * Looks up an insured by type in a coverage query. It returns the first matching row's InsuredId,
 * or 0 when no row has that type, so callers must read 0 as not found.
 */
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Common.Queries
{
    public static class InsuredCoverageQueryExtension
    {
        public static int FindInsuredIdByInsuredType(this IQueryable<InsuredCoverage> list, InsuredType insuredType)
        {
            var insured = list.FirstOrDefault(ic => ic.InsuredType == insuredType);

            if (insured == null)
            {
                return 0;
            }

            return insured.InsuredId;
        }
    }
}
