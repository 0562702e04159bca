/*
 * Applies one field change from a client to a stored report, saves it and notifies clients. The
 * report is loaded by EntityId, and a named IReportFieldUpdater resolved from the kernel writes
 * the value. The policy's CalcResultsAreUpToDate flag is then cleared for commission fields before
 * the save. A report-changed notification always follows the save, and a policy-changed
 * notification follows only when the flag actually flipped.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Reports.Commands.Updaters;
using FendeVan.Core.Workflows.Reports.Notifications;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    [Bind]
    public class UpdateReportCommandHandler : IAsyncRequestHandler<UpdateReportCommand, UpdateReportCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;

        public UpdateReportCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<UpdateReportCommandResponse> HandleAsync(UpdateReportCommand command)
        {
            IFendeVanDbContext dbContext = _dbContextFactory.Get();
            Report reportToUpdate = await dbContext.Reports.FirstOrDefaultAsync(r => r.ReportId == command.EntityId);
            var commandResponse = new UpdateReportCommandResponse { EntityId = command.EntityId };
            // An unknown report id returns an error message with the echoed EntityId, and nothing
            // is saved or notified.
            if (reportToUpdate == null)
            {
                commandResponse.Messages.Add(new Message("ErrorUpdatingReport", MessageSeverity.Error, "ReportToUpdateNotFound"));
                return commandResponse;
            }

            // All report options go to the updater bound as ReportOption, which then uses
            // FieldName as the option key. Any other field selects the updater bound under its own
            // field name.
            string bindSection = command.IsReportOption ? "ReportOption" : command.FieldName;

            // TryGet gives null when no updater has that name. The field is then left unchanged,
            // but the flag step, the save and the report notification still run.
            IReportFieldUpdater fieldUpdater = _fendeVanKernel.TryGet<IReportFieldUpdater>(bindSection);
            if (fieldUpdater != null)
            {
                await fieldUpdater.Update(command, reportToUpdate, dbContext );
            }

            // Only CommissionOverride or CommissionSummary can clear the flag, and nothing here
            // sets it to true. With the flag true, a CommissionSummary change gives false plus a
            // policy notification; a DesignedFor change keeps true with no notification. With the
            // flag already false, nothing flips.
            bool newCalcResultsAreUpToDateValue = !(command.FieldName == "CommissionOverride" ||
                                                    command.FieldName == "CommissionSummary") && reportToUpdate.Policy.CalcResultsAreUpToDate;
            bool notifyCalcResultsAreUpToDateChange = newCalcResultsAreUpToDateValue != reportToUpdate.Policy.CalcResultsAreUpToDate;
            // The flag is written through the helper before SaveChangesAsync below. The policy the
            // helper returns replaces the report's reference, and the policy notification later
            // reads it.
            reportToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(reportToUpdate.Policy, newCalcResultsAreUpToDateValue, dbContext);

            // The save comes before the notifications. The report notification carries the raw
            // FieldValue plus the report's current commission and underwriting values, and
            // PolicyId becomes 0 when the report has none.
            await dbContext.SaveChangesAsync();

            //Notify Clients of changes to the report
            await _mediator.NotifyAsync(new ReportFieldChangedNotification
            {
                EntityId = command.EntityId,
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                ConnectionId = command.ConnectionId,
                PolicyId = reportToUpdate.PolicyId.GetValueOrDefault(),
                ReportHubInformation = new ReportHubInformation
                {
                    CommissionSummary = reportToUpdate.CommissionSummary,
                    UnderwritingRequirements = reportToUpdate.UnderwritingRequirements,
                    CommissionOverride = reportToUpdate.CommissionOverride
                }
            });

            // FieldValue here is the flag as returned by the helper.
            if (notifyCalcResultsAreUpToDateChange)
            {
                //Notify Clients of changes to the policy
                await _mediator.NotifyAsync(new PolicyFieldChangedNotification
                {
                    EntityId = reportToUpdate.PolicyId.GetValueOrDefault(),
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = reportToUpdate.Policy.CalcResultsAreUpToDate,
                    ConnectionId = command.ConnectionId,
                    Policy = reportToUpdate.Policy, 
                    ActionType = Core.Infrastructure.Types.Enums.CommandActionType.Static
                });
            }

            return commandResponse;
        }

        /// <summary>
        /// Resolves the helper from the kernel on every call and returns the policy instance it
        /// hands back.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            ICalcResultsAreUpToDateHelper helper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();
            policy = await helper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
            return policy;
        }
    }
}
