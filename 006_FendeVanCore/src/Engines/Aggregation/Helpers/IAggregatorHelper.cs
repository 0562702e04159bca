/*
 * Contract for running aggregation for a coverage option product and an issue-amount limit, for an
 * insured given by id or by entity, giving a nullable amount.
 */
using FendeVan.Core.Engines.Aggregation.Constants;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Aggregation.Helpers
{
    public interface IAggregatorHelper
    {
        Task<decimal?> Run(CovOptionProduct covOptionProduct, AggregationApplyFor aggregationApplyFor, int insuredId);
        Task<decimal?> Run(CovOptionProduct covOptionProduct, AggregationApplyFor aggregationApplyFor, Insured insuredEntity);
    }
}
