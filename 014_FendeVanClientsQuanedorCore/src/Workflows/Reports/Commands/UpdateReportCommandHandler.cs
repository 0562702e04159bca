/*
 * Applies one field edit to a stored Report, saves it, and broadcasts a
 * ReportFieldChangedNotification. ModelFieldName picks the path: five Report properties are copied
 * by name from the command's ReportInformation, CommissionSummary has its own rule, and any other
 * name is treated as a report option keyed by the first option in ReportInformation. Edits to
 * either commission field also clear the policy's up-to-date calculation flag. An unknown EntityId
 * returns an empty response with no save and no notification.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Reports.Commands;
using FendeVan.Core.Workflows.Reports.Notifications;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands
{
    public class UpdateReportCommandHandler : IAsyncRequestHandler<UpdateReportCommand, UpdateReportCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        private readonly ILog _log = LogManager.GetLogger(typeof(UpdateReportCommandHandler));

        public UpdateReportCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<UpdateReportCommandResponse> HandleAsync(UpdateReportCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.IEQuanedor);

            var reportToUpdate = await dbContext.Reports
                .FirstOrDefaultAsync(r => r.ReportId == command.EntityId);

            if (reportToUpdate != null)
            {
                // Property names double as the dispatch keys, so renaming one of these Report
                // properties changes which edits take this path.
                if (command.ModelFieldName == nameof(reportToUpdate.DesignedFor)
                    || command.ModelFieldName == nameof(reportToUpdate.Language)
                    || command.ModelFieldName == nameof(reportToUpdate.UnderwritingRequirements)
                    || command.ModelFieldName == nameof(reportToUpdate.CommissionOverride)
                    || command.ModelFieldName == nameof(reportToUpdate.ReportNotes))
                {
                    // Verify rule to save or not the commission override
                    if (command.ModelFieldName != nameof(reportToUpdate.CommissionOverride) || command.FieldValue != null)
                    {
                        // We want to update a field on the Report entity
                        var value = command.ReportInformation
                            .GetType()
                            .GetProperty(command.ModelFieldName)
                            .GetValue(command.ReportInformation, null
                        );

                        // Written through the change tracker by name. The value comes from
                        // ReportInformation, while FieldValue only gates CommissionOverride, so a
                        // null FieldValue leaves the stored override unchanged.
                        dbContext.Entry(reportToUpdate).Property(command.ModelFieldName).CurrentValue = value;
                    }
                }
                else if (command.ModelFieldName == nameof(reportToUpdate.CommissionSummary))
                {
                    reportToUpdate.CommissionSummary = command.ReportInformation.CommissionSummary;
                    // Any change to CommissionSummary, whether turning it on or off, resets
                    // CommissionOverride to 100.
                    reportToUpdate.CommissionOverride = 100;
                }
                else
                {
                    // We want to update a field on the related Report Option
                    if (command.ReportInformation.ReportOptions.Any())
                    {
                        // Only the first option in ReportInformation.ReportOptions is matched, by
                        // ReportOptionKey; any further entries are ignored, and if nothing
                        // matches, no option changes.
                        var reportOptionToUpdate = reportToUpdate.ReportOptions
                            .FirstOrDefault(x => x.ReportOption.ReportOptionKey == command.ReportInformation.ReportOptions.First().ReportOptionKey);

                        if (reportOptionToUpdate != null)
                        {
                            switch (reportOptionToUpdate.ReportOption.ReportOptionType)
                            {
                                case FieldType.String:
                                case FieldType.LongString:
                                case FieldType.ListSource:
                                case FieldType.DropDownMultiple:
                                case FieldType.Number:
                                case FieldType.Boolean:
                                    // Stored as text: null becomes an empty string, true becomes
                                    // "True" and the integer 5 becomes "5". Option types not
                                    // listed here fall through and keep their current value.
                                    reportOptionToUpdate.Value = command.FieldValue == null ? string.Empty : command.FieldValue.ToString();
                                    break;
                            }
                        }
                    }
                }

                // Disable calculation results if commission override is updated
                bool calcResultsAreUpToDate = command.ModelFieldName != nameof(reportToUpdate.CommissionOverride)
                    && command.ModelFieldName != nameof(reportToUpdate.CommissionSummary)
                    && reportToUpdate.Policy.CalcResultsAreUpToDate;
                // The flag can only be cleared here, never set: editing CommissionOverride or
                // CommissionSummary makes it false, and any other field keeps its current value.
                // This happens even when the override write above was skipped.
                reportToUpdate.Policy.CalcResultsAreUpToDate = calcResultsAreUpToDate;

                // Saved before the notification below, which carries the tracked report and uses
                // PolicyId 0 when the report has no policy.
                await dbContext.SaveChangesAsync();

                // Notify that a report field changed
                await _mediator.NotifyAsync(new ReportFieldChangedNotification
                {
                    EntityId = command.EntityId,
                    FieldName = command.FieldName,
                    FieldValue = command.FieldValue,
                    ModelFieldName = command.ModelFieldName,
                    ConnectionId = command.ConnectionId,
                    PolicyId = reportToUpdate.PolicyId.GetValueOrDefault(),
                    Report = reportToUpdate
                });

                return new UpdateReportCommandResponse
                {
                    EntityId = command.EntityId
                };
            }
            else
            {
                // EntityId is left at its default of 0 here.
                return new UpdateReportCommandResponse();
            }
        }
    }
}
