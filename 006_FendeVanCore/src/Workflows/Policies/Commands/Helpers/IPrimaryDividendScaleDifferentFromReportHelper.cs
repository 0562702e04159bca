/*
 * Declares one asynchronous AdjustAsync that takes a DividendScale and a Report and returns no
 * result.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Helpers
{
    public interface IPrimaryDividendScaleDifferentFromReportHelper
    {
        Task AdjustAsync(DividendScale primaryDividendScale, Report report);
    }
}
