/*
 * Declares an awaitable handler that turns a CreateReportCommand into a
 * CreateReportCommandResponse.
 */
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Reports.Commands.Helpers
{
    public interface ICreateReportCommandHelper
    {
        Task<CreateReportCommandResponse> CreateReport(CreateReportCommand command);
    }
}
