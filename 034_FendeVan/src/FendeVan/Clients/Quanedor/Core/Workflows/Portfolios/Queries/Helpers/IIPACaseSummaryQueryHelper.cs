/*
 * Declares helpers that build short summaries of coverages and their insureds for a policy. The
 * coverage list is built asynchronously from a sequence of coverages, and the insured list
 * synchronously for one coverage. Both take a flag telling whether calculation results exist, plus
 * a data provider.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries.Helpers
{
    public interface IIPACaseSummaryQueryHelper
    {
        Task<List<IPACoverageMiniInformation>> GetCoverageMiniInformationList(IEnumerable<Coverage> coverages, bool calcResultsAreAvailable,
                                                                              IDataProvider dataProvider, Policy policy);

        List<IPAInsuredMiniInformation> GetInsuredMiniInformationList(bool calcResultsAreAvailable,
                                                                      IDataProvider dataProvider, Policy policyEntity, Coverage coverage);
    }
}
