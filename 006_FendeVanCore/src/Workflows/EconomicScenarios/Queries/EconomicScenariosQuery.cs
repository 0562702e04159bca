using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.EconomicScenarios.Queries
{
    /// <summary>
    /// Has no parameters. Its handler is synchronous, unlike the other requests here.
    /// </summary>
    public class EconomicScenariosQuery : IRequest<EconomicScenariosQueryResponse>
    {
    }
}
