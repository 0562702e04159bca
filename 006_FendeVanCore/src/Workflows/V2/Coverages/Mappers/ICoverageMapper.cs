using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;

namespace FendeVan.Core.Workflows.V2.Coverages.Mappers
{
    public interface ICoverageMapper
    {
        void Configure();
        Coverage MapToCoverage(CoverageConfiguration coverageConfiguration);
    }
}
