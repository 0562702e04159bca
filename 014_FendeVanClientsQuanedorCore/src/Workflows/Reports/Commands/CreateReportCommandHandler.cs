/*
 * Builds a new Report for a policy from a CreateReportCommand and returns it in the response.
 * Settings are copied from the command's ReportInformation, falling back to null or false when it
 * is absent. The policy is looked up by PolicyId when that is positive, and otherwise taken from
 * the command. When a policy is found, every ReportOption row sharing its product code is attached
 * with its default value; when none is found, an error message is added instead. Nothing here adds
 * the report to the context or saves it.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Reports.Commands;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands
{
    public class CreateReportCommandHandler : IAsyncRequestHandler<CreateReportCommand, CreateReportCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly global::Common.Logging.ILog _log = global::Common.Logging.LogManager.GetLogger(typeof(CreateReportCommandHandler));

        public CreateReportCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public async Task<CreateReportCommandResponse> HandleAsync(CreateReportCommand command)
        {
            var response = new CreateReportCommandResponse();

            // Context for the IEQuanedor schema; this method only reads from it.
            var dbContext = _dbContextFactory.Get(SchemaName.IEQuanedor);

            Policy policyEntity = null;

            _log.Debug("Creating report");

            // Create a report from the command's report information
            response.Report = new Report()
            {
                CommissionOverride = command.ReportInformation?.CommissionOverride,
                CommissionSummary = command.ReportInformation != null && command.ReportInformation.CommissionSummary,
                DesignedFor = command.ReportInformation?.DesignedFor,
                Language = command.ReportInformation?.Language,
                UnderwritingRequirements = command.ReportInformation != null && command.ReportInformation.UnderwritingRequirements,
                ReportOptions = new List<ReportReportOption>(),
                AttachedFiles = new List<ReportFile>(),
                ReportNotes = command.ReportInformation?.ReportNotes
            };

            // Simplify references to policy, if we have a command's PolicyId, retreive the matching policy entity
            // otherwise create one manually
            if (command.PolicyId > 0)
            {
                // A positive PolicyId takes precedence over command.Policy; if no row matches,
                // policyEntity stays null and the error branch below runs, even when
                // command.Policy was also supplied.
                policyEntity = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == command.PolicyId);
            }
            else if (command.Policy != null)
            {
                policyEntity = command.Policy;
            }

            _log.Debug("Generating report options");

            // If we have a policy
            if (policyEntity != null)
            {
                response.Report.Policy = policyEntity;
                response.Report.PolicyId = policyEntity.PolicyId;

                // Options are selected by product code, not by policy, so two policies with the
                // same product code get the same option set, each seeded with its DefaultValue.
                var reportOptions = await dbContext.ReportOptions
                    .Where(r => r.PolicyProductCode == policyEntity.PolicyProductCode)
                    .ToListAsync();

                foreach (var reportOption in reportOptions)
                {
                    response.Report.ReportOptions.Add(new ReportReportOption()
                    {
                        ReportOptionId = reportOption.ReportOptionId,
                        Value = reportOption.DefaultValue
                    });
                }
            }
            else
            {
                // The response still carries the report, without a policy or options, alongside
                // this error message.
                response.Messages.Add(new FendeVan.Core.Models.Messages.Message("CreateReportCommandNoPolicyError", FendeVan.Core.Models.Messages.MessageSeverity.Error));
            }

            return response;
        }
    }
}
