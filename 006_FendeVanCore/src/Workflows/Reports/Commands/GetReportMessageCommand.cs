/*
 * Answers a request for a report-screen message. The handler asks IReportFileHelper for the PDF
 * clean-up message, built from ModifiedDate, when ShowTooltip is set, and for the no-files message
 * otherwise. It then wraps the string in the response.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Reports.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class GetReportMessageCommand : IAsyncRequest<GetReportMessageCommandResponse>
    {
        public bool ShowTooltip { get; set; }
        public DateTime ModifiedDate { get; set; }
    }

    [Bind]
    public class GetReportMessageCommandHandler : IAsyncRequestHandler<GetReportMessageCommand, GetReportMessageCommandResponse>
    {
        private readonly IReportFileHelper _reportFileHelper;

        public GetReportMessageCommandHandler(IReportFileHelper reportFileHelper)
        {
            _reportFileHelper = reportFileHelper;
        }
        public async Task<GetReportMessageCommandResponse> HandleAsync(GetReportMessageCommand request)
        {
            // Nothing is awaited, so the result is built synchronously, and ModifiedDate is read
            // only on the ShowTooltip branch.
            return new GetReportMessageCommandResponse
            {
                Message = request.ShowTooltip ? _reportFileHelper.GetPdfCleanUpMessage(request.ModifiedDate) : _reportFileHelper.GetNoFilesMessage()
            }; 
        }
    }

    public class GetReportMessageCommandResponse
    {
        public string Message { get; set; }
    }
}
