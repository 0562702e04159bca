/*
 * ShortBus request carrying a portfolio id and product code, answered with a
 * CalcToolPolicyQueryResponse.
 */
using FendeVan.Core.Workflows.Tools.Common;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Tools.Queries
{
    public class CalcToolPolicyQuery : CalcToolPolicyInformation, IAsyncRequest<CalcToolPolicyQueryResponse>
    {
    }
}
