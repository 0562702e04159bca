/*
 * Emails a generated PDF report for a policy. command.Email is validated first. Only when no
 * errors are found is missing report information fetched, the PDF generated through
 * IGenerateReportHelper and attached, and the mail sent through IEmailCommunicationHelper. The
 * response starts with IsValid and Success both true, and each failure path clears the flags it
 * concerns.
 */
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Reports.Helpers;
using FendeVan.Core.Workflows.Reports.Queries.TalbeRio;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Models.Messages;
using log4net;
using ShortBus;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Reports.Commands.TalbeRio
{
    public class EmailReportsCommandHandler : IAsyncRequestHandler<EmailReportsCommand, EmailReportsCommandResponse>
    {
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IEmailCommunicationHelper _emailCommunicationHelper;
        private readonly IGenerateReportHelper _generateReportHelper;
        private readonly IMediator _mediator;
        private readonly IValidationHelper _validationHelper;

        public EmailReportsCommandHandler(IEmailCommunicationHelper emailCommunicationHelper, IGenerateReportHelper generateReportHelper,
            IMediator mediator, IValidationHelper validationHelper)
        {
            _emailCommunicationHelper = emailCommunicationHelper;
            _generateReportHelper = generateReportHelper;
            _mediator = mediator;
            _validationHelper = validationHelper;
        }

        public async Task<EmailReportsCommandResponse> HandleAsync(EmailReportsCommand command)
        {
            List<ValidationMessage> results = await _validationHelper.ValidateEntityAsync(command.Email, EntityType.Email);
            // The validation messages stay on the response whichever path is taken.
            var commandResponse = new EmailReportsCommandResponse { ValidationMessages = results, IsValid = true, Success = true };
            // Errors stop the work before any report is generated and mark the response both
            // invalid and unsuccessful.
            if (results.HasErrors())
            {
                commandResponse.IsValid = false;
                commandResponse.Success = false;
                return commandResponse;
            }

            // Missing report information is loaded with a ReportQuery for the same policy and
            // written back onto the command, so the generate step below receives it too. Only
            // PolicyId is set on this query.
            if (command.ReportInformation == null)
            {
                Response<ReportQueryResponse> reportInformation = await _mediator.RequestAsync(new ReportQuery { PolicyId = command.PolicyId });
                command.ReportInformation = reportInformation.Data.Report;
            }

            // The PDF is wrapped in a stream that is disposed when this block ends, after
            // SendEmail returns, so the attachment is only readable during that call. ReportType
            // is read from the report information, which may be the one just fetched.
            using (Stream pdfStream = new MemoryStream(await _generateReportHelper.GeneratePdfReport(
                           new GenerateReportCommand { PolicyId = command.PolicyId, ConnectionId = command.ConnectionId, ReportInformation = command.ReportInformation, ReportType = command.ReportInformation.ReportType })))
            {
                var attachmentList = new List<Attachment> {new Attachment(pdfStream, new System.Net.Mime.ContentType("application/pdf"))};
                try
                {
                    // A send failure is logged and reported as an error message with Success
                    // false, while IsValid stays true because the input passed validation.
                    _emailCommunicationHelper.SendEmail(command.Email.Sender, command.Email.Recipients.ToList(),
                        command.Email.Subject, command.Email.Body, attachmentList, command.Email.IsBodyHtml);
                }
                catch (Exception exception)
                {
                    _log.Error("Send email failed.", exception);
                    commandResponse.Success = false;
                    commandResponse.Messages.Add(new Message("EmailReportsCommandSendException", MessageSeverity.Error, "ExceptionEncounteredWhileSendingEmail"));
                    return commandResponse;
                }
            }

            return commandResponse;
        }
    }
}
