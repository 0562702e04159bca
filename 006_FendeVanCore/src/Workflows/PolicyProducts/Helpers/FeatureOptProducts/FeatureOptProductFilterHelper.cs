/*
 * Filters an annuity's feature option products by its qualified plan type and then by the given
 * jurisdiction, using queryable extension methods, and returns the survivors as a new list.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.FeatureOptProducts
{
    [Bind]
    public class FeatureOptProductFilterHelper : IFeatureOptProductFilterHelper
    {
        public List<FeatureOptProduct> FilterByAnnuityInformation(List<FeatureOptProduct> list, Annuity annuity, string jurisdiction)
        {
            return list                
                .AsQueryable()
                .FilterByQualifierdPlan(annuity.PlanType)
                .FilterByJurisdiction(jurisdiction)
                .ToList();
        }
    }
}
