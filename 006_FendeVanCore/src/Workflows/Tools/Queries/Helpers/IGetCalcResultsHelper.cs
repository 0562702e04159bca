/*
 * Loads calculation results as a list of data items for a policy entity, guided by the
 * illustration persistence information passed with it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Workflows.Tools.Common;

namespace FendeVan.Core.Workflows.Tools.Queries.Helpers
{
    public interface IGetCalcResultsHelper
    {
        Task<List<DataItem>> Get(Policy policyEntity, IllustrationPersistenceInformation illustrationPersistenceInformation);
    }
}
