/*
 * Creates a coverage entity from a coverage configuration by handing the work entirely to the
 * injected coverage mapper. The result therefore follows the mapper's member rules, which leave
 * child coverages unset.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.V2.Coverages.Mappers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.Coverages.Helpers
{
    [Bind(typeof(ICreateCoverageFromConfigurationHelper))]
    public class CreateCoverageFromConfigurationHelper
        : ICreateCoverageFromConfigurationHelper
    {
        private readonly ICoverageMapper _coverageMapper;

        public CreateCoverageFromConfigurationHelper(ICoverageMapper coverageMapper)
        {
            _coverageMapper = coverageMapper;
        }
        public Coverage Create(CoverageConfiguration coverageConfiguration)
        {
            return _coverageMapper.MapToCoverage(coverageConfiguration);
        }
    }
}
