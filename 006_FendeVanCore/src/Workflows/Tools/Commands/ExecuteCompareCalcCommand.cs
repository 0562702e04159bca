/*
 * Request to run several calculations and compare their outputs within a tolerance.
 */
using FendeVan.Core.Workflows.Tools.Commands.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Tools.Commands
{
using System.Collections.Generic;

    public class ExecuteCompareCalcCommand : IAsyncRequest<ExecuteCompareCalcCommandResponse>
    {
        /// <summary>
        /// Default tolerance, passed to validation and echoed back in the response.
        /// </summary>
        public decimal ComparePrecision { get; set; }
        public List<CalcRequestInformation> CalcRequests { get; set; }
    }
}
