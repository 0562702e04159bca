/*
 * Validates an email, renders the policy's report as a PDF and sends it as an attachment through
 * the email helper, reporting the outcome in an EmailReportsCommandResponse. Validation runs first
 * and stops the flow before any report work. When the command carries no ReportInformation, it is
 * fetched with a ReportQuery, and its ReportType drives PDF generation. Only a failure while
 * sending is caught and turned into a message; errors from validation, the query or PDF generation
 * propagate to the caller.
 */
namespace FendeVan.Core.Workflows.Reports.Commands
{
    using FendeVan.Core.Engines.Validation.Extensions;
    using FendeVan.Core.Infrastructure.Helpers;
    using FendeVan.Core.Infrastructure.Types.Enums;
    using FendeVan.Core.Workflows.Reports.Helpers;
    using FendeVan.Core.Workflows.Reports.Queries;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Models.Messages;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Mail;
    using System.Net.Mime;
    using System.Reflection;
    using System.Threading.Tasks;
    using ShortBus;

    /// <summary>EmailReportsCommandHandler</summary>
    [Bind]
    public class EmailReportsCommandHandler : IAsyncRequestHandler<EmailReportsCommand, EmailReportsCommandResponse>
    {
        private readonly IEmailCommunicationHelper _emailCommunicationHelper;
        private readonly IGenerateReportHelper _generateReportHelper;
        private readonly IMediator _mediator;
        private readonly Engines.Validation.Helpers.IValidationHelper _validationHelper;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>Initializes a new instance of the <see cref="EmailReportsCommandHandler"/> class.</summary>
        /// <param name="emailCommunicationHelper">The email communication helper.</param>
        /// <param name="generateReportHelper">The generate report helper.</param>
        /// <param name="mediator">The mediator.</param>
        /// <param name="validationHelper">The validation helper.</param>
        public EmailReportsCommandHandler(IEmailCommunicationHelper emailCommunicationHelper, IGenerateReportHelper generateReportHelper, IMediator mediator, Engines.Validation.Helpers.IValidationHelper validationHelper)
        {
            this._emailCommunicationHelper = emailCommunicationHelper;
            this._generateReportHelper = generateReportHelper;
            this._mediator = mediator;
            this._validationHelper = validationHelper;
        }

        /// <summary>Handles the specified command.</summary>
        /// <param name="command">The command.</param>
        /// <returns>The task result contains the email reports command response.</returns>
        public async Task<EmailReportsCommandResponse> HandleAsync(EmailReportsCommand command)
        {
            var validationMessages = await this._validationHelper.ValidateEntityAsync(command.Email, EntityType.Email);
            // Both flags start true and are lowered only on the failure paths below. The
            // validation messages are kept even when they hold no errors.
            EmailReportsCommandResponse commandResponse = new EmailReportsCommandResponse { ValidationMessages = validationMessages, IsValid = true, Success = true };
            // Any error-level message fails both IsValid and Success and skips report generation
            // and sending.
            if (validationMessages.HasErrors())
            {
                commandResponse.IsValid = false;
                commandResponse.Success = false;
                return commandResponse;
            }

            if (command.ReportInformation == null)
            {
                // Retrieve report information to determine ReportType
                var query = await this._mediator.RequestAsync(new ReportQuery { PolicyId = command.PolicyId });
                // The fetched report information is written back onto the command, so the PDF
                // request below reads its ReportType from there.
                command.ReportInformation = query.Data.Report;
            }

            // The stream wraps the generated PDF bytes and is disposed when this block ends, so
            // SendEmail must finish with the attachment before it returns.
            using (Stream stream = new MemoryStream(await this._generateReportHelper.GeneratePdfReport(new GenerateReportCommand { PolicyId = command.PolicyId, ConnectionId = command.ConnectionId, ReportInformation = command.ReportInformation, ReportType = command.ReportInformation.ReportType })))
            {
                var attachment = new List<Attachment> { new Attachment(stream, new ContentType("application/pdf")) };
                try
                {
                    this._emailCommunicationHelper.SendEmail(
                        command.Email.Sender,
                        command.Email.Recipients.ToList(),
                        command.Email.Subject,
                        command.Email.Body,
                        attachment,
                        command.Email.IsBodyHtml);
                }
                catch (Exception ex)
                {
                    this._log.Error("Send email failed.", ex);
                    commandResponse.Success = false;
                    // Success is cleared but IsValid stays true, so callers can tell a send
                    // failure from a validation failure.
                    commandResponse.Messages.Add(new Message("EmailReportsCommandSendException", MessageSeverity.Error, "ExceptionEncounteredWhileSendingEmail"));
                    return commandResponse;
                }
            }

            // This is reached once the email has been handed to SendEmail without an exception;
            // both flags remain true.
            return commandResponse;
        }
    }
}
