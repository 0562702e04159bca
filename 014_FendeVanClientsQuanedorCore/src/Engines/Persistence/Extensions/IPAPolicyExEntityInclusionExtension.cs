using FendeVan.Clients.Quanedor.Core.Models;
using System.Linq;
using System.Data.Entity;

namespace FendeVan.Clients.Quanedor.Core.Engines.Persistence.Extensions
{
    public static class IPAPolicyExEntityInclusionExtension
    {
        public static IQueryable<IPAPolicyEx> IPAPolicyExIncludes(this IQueryable<IPAPolicyEx> query)
        {
            // Eager-loads the policy graph in one query: reports with each option's ReportOption,
            // linked companies, projections and proposal documents. Projection columns and
            // occupation data are not loaded here. The case transactions of the policy and of its
            // coverages (the face amounts) are, as the policy persistence copies them.
            return query.Include(p => p.Reports.Select(x => x.ReportOptions.Select(y => y.ReportOption)))
                .Include(p => p.IPA_PersonnesMorales)
                .Include(p => p.ProjectionsPersonnalisees)
                .Include(p => p.IPA_DocumentProposition)
                .Include(p => p.CaseTransactions)
                .Include(p => p.Coverages.Select(c => c.CaseTransactions));
        }

        /// <summary>
        /// Variant that also loads each projection's columns, occupation with its industry, and the
        /// matching reference, for callers that need the full graph.
        /// </summary>
        public static IQueryable<IPAPolicyEx> IPAPolicyExIncludesAvecDbo(this IQueryable<IPAPolicyEx> query)
        {
            return query.Include(p => p.Reports.Select(x => x.ReportOptions.Select(y => y.ReportOption)))
                .Include(p => p.IPA_PersonnesMorales)
                .Include(p => p.ProjectionsPersonnalisees.Select(x => x.IPA_ColonneProjection))
                .Include(p => p.RenseignementProfessionnel.Profession)
                .Include(p => p.RenseignementProfessionnel.Profession.IEBT1018_Industrie)
                .Include(p => p.ReferenceAppariement)
                .Include(p => p.IPA_DocumentProposition);
        }
    }
}
