/*
 * Builds Entity Framework eager-loading paths for Policy queries, so that related collections come
 * back with each policy in the same query. The public methods combine three private groups:
 * annuity entities, life-product coverage entities, and entities shared by every policy
 * (transactions, rates, metadata, insureds, graphs, reports). AllProductsIncludes chains all three
 * groups, while portfolio and documents are separate includes that a caller adds on its own. Each
 * call only extends the IQueryable, and nothing is fetched until the query is enumerated.
 */
using System.Data.Entity;
using System.Linq;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Persistence.Extensions
{
    public static class PolicyEntityInclusionExtension
    {
        public static IQueryable<Policy> AllProductsIncludes(this IQueryable<Policy> query)
        {
            return query.AnnuityProductRelatedEntitiesIncludes()
                .LifeProductRelatedEntitiesIncludes()
                .GlobalPolicyRelatedEntitiesIncludes();
        }

        public static IQueryable<Policy> LifeProductPolicyIncludes(this IQueryable<Policy> query)
        {
            return query.LifeProductRelatedEntitiesIncludes()
                .GlobalPolicyRelatedEntitiesIncludes();
        }

        public static IQueryable<Policy> AnnuityProductPolicyIncludes(this IQueryable<Policy> query)
        {
            return query.AnnuityProductRelatedEntitiesIncludes()
                .GlobalPolicyRelatedEntitiesIncludes();
        }

        public static IQueryable<Policy> PolicyIncludePortfolio(this IQueryable<Policy> query)
        {
            // Loads the single owning Portfolio navigation rather than a collection.
            return query.Include(p => p.Portfolio);
        }
        
        public static IQueryable<Policy> PolicyIncludeDocuments(this IQueryable<Policy> query)
        {
            // A Select inside Include is EF6 syntax for going through a collection, so each
            // document definition is loaded together with its data row.
            return query.Include(p=> p.BinaryDocumentDefs.Select(b=>b.BinaryDocumentData))
                .Include(p=> p.XmlDocumentDefs.Select(x=>x.XmlDocumentData));
        }
        private static IQueryable<Policy> AnnuityProductRelatedEntitiesIncludes(this IQueryable<Policy> query)
        {
            // Each path also loads every intermediate step, so listing Annuities once inside a
            // longer path is enough to load the Annuities collection itself.
            return query.Include(p => p.Annuities.Select(a => a.Transactions))
                .Include(p => p.Annuities.Select(a => a.InsuredAnnuities))
                .Include(p => p.Annuities.Select(a => a.FundClasses.Select(co => co.FundClassAssetAllocations)))
                .Include(p => p.Annuities.Select(a => a.Graphs.Select(x => x.GraphGraphOptions)))
                .Include(p => p.Annuities.Select(a => a.InsuredAnnuities));
        }
        
        
        private static IQueryable<Policy> LifeProductRelatedEntitiesIncludes(this IQueryable<Policy> query)
        {
            // The nested coverage paths below would load Coverages anyway, and ParentCoverage and
            // ChildCoverages load both directions of the coverage hierarchy.
            return query.Include(p => p.Coverages)
                .Include(p => p.Coverages.Select(co => co.ChildCoverages))
                .Include(p => p.Coverages.Select(co => co.DividendOptions))
                .Include(p => p.Coverages.Select(co => co.ParentCoverage))
                .Include(p => p.Coverages.Select(co => co.Transactions))
                .Include(p => p.Coverages.Select(co => co.Graphs.Select(g => g.GraphGraphOptions)))
                .Include(p => p.Coverages.Select(co => co.InsuredCoverages));
        }

        private static IQueryable<Policy> GlobalPolicyRelatedEntitiesIncludes(this IQueryable<Policy> query)
        {

            // The Insureds path loads each insured, its Participant and that participant's
            // Contacts in one chain.
            return query.Include(p => p.Transactions)
                .Include(p=>p.Rates)
                .Include(p => p.Metadata)
                .Include(p => p.Insureds.Select(i => i.Participant.Contacts))
                .Include(p => p.Insureds.Select(i => i.InsuredParentRelations))
                .Include(p => p.Graphs.Select(r => r.GraphGraphOptions))
                .Include(p => p.Reports.Select(r => r.ReportOptions))
                .Include(p => p.Reports.Select(r => r.AttachedFiles))
                .Include(p => p.Reports.Select(r => r.Metadata));
        }
    }
}
