/*
 * Produces an adjusted short name for a cov option product and an insured id.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    public interface IAdjustShortNameHelper
    {
        Task<string> Adjust(CovOptionProduct covOptionProduct, int insuredId);
    }
}
