/*
 * Narrows feature product lists, either by mapping code with one product per feature code in
 * sequence order, or by an annuity's qualified plan type and a jurisdiction.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.FeatureProducts
{
    [Bind]
    public class FeatureProductFilterHelper : IFeatureProductFilterHelper
    {        
        public List<FeatureProduct> FilterByFeatureMappingCode(List<FeatureProduct> list, FeatureMappingCode featureMappingCode)
        {        
            // De-duplication happens before sorting, so the kept copy is the first in list order,
            // not the one with the lowest Sequence. For example, A(seq 2), B(seq 1), A(seq 0)
            // becomes A(seq 2) and B(seq 1), ordered B then A.
            return list.Where(x => x.FeatureMappingCode == featureMappingCode).GroupBy(x => x.FeatureCode).Select(x => x.First()).OrderBy(product => product.Sequence).ToList();
        }      
                

        public List<FeatureProduct> FilterByAnnuityInformation(List<FeatureProduct> list, Annuity annuity, string jurisdiction)
        {
            return list
                .AsQueryable()
                .FilterByQualifierdPlan(annuity.PlanType)
                .FilterByJurisdiction(jurisdiction)
                .ToList();
        }

    }
}
