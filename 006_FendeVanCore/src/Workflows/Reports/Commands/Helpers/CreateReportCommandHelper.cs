/*
 * Builds a new report for one policy and returns it in a CreateReportCommandResponse. Report
 * fields come from the command's optional ReportInformation. The policy is looked up by id or
 * taken from the command. Every option row stored for the policy's product code is then copied
 * onto the report with its default value. If no policy is found, an error message is returned
 * instead, and the report itself is not added to the context here.
 */
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using log4net;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Reports.Commands.Helpers
{
    [Bind]
    public class CreateReportCommandHelper:ICreateReportCommandHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public CreateReportCommandHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public async Task<CreateReportCommandResponse> CreateReport(CreateReportCommand command)
        {
            var commandResponse = new CreateReportCommandResponse();
            var dbContext = _dbContextFactory.Get();
            /*  Create the report object that will be returned to the client
                This is being done right now rigid because no custom information is known about report options
                and other report property fields.  If for example, a new language option is known or something
                like adding the fields AdvisorRequirements etc needed to be created, that would be done in the fieldUpdaters
            */
            var policyEntity = default(Models.Policy);
            _log.Debug("Creating report");
            // Each field tolerates a null ReportInformation: the nullable values become null, the
            // two flags become false, and Language falls back to
            // ReportLanguageHelper.GetLanguageFromCulture(). ReportInformation that is present but
            // has no Language also takes the fallback. Both lists start empty so the option loop
            // below can add to them.
            commandResponse.Report = new Models.Report
            {
                CommissionOverride = command.ReportInformation?.CommissionOverride,
                CommissionSummary = command.ReportInformation != null && command.ReportInformation.CommissionSummary,
                DesignedFor = command.ReportInformation?.DesignedFor,
                Language = (command.ReportInformation != null && command.ReportInformation.Language.HasValue) ?
                    command.ReportInformation.Language.Value : ReportLanguageHelper.GetLanguageFromCulture(),
                UnderwritingRequirements = command.ReportInformation != null && command.ReportInformation.UnderwritingRequirements,
                ReportOptions = new List<Models.ReportReportOption>(),
                AttachedFiles = new List<Models.ReportFile>(),
                ReportNotes = command.ReportInformation?.ReportNotes
            };

            // A positive PolicyId wins over an attached Policy. With PolicyId 7 and no row 7,
            // policyEntity stays null even when command.Policy is set, so the error below is
            // returned. Zero or a negative id falls through to command.Policy.
            if (command.PolicyId > 0)
            {
                Models.Policy policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == command.PolicyId);
                policyEntity = policy;
            }
            else if(command.Policy != null)
            {
                policyEntity = command.Policy;
            }
            _log.Debug("Generating report options");
            // The error return still leaves the partly filled report, without a policy, on the
            // response.
            if(policyEntity == null)
            {
                commandResponse.Messages.Add(new Message("CreateReportCommandNoPolicyError", Core.Models.Messages.MessageSeverity.Error));
                return commandResponse;
            }
            commandResponse.Report.Policy = policyEntity;
            commandResponse.Report.PolicyId = policyEntity.PolicyId;

            // When more than nine option rows share the product code, every row after the first
            // nine by ReportOptionId is removed and saved, so the loop below sees at most nine.
            // For example, rows with ids 1 to 12 lose ids 10, 11 and 12, for every report of that
            // product code.
            if(await dbContext.ReportOptions.CountAsync(r=>r.PolicyProductCode == policyEntity.PolicyProductCode) > 9)
            {
                //CLEAR THE EXTRA ONES
                _log.Info("BUG Clearing extra reportoptions");
                foreach (var v in await dbContext.ReportOptions.Where(r=>r.PolicyProductCode == policyEntity.PolicyProductCode)
                    .OrderBy(r => r.ReportOptionId).Skip(9).ToListAsync()) 
                {
                    dbContext.ReportOptions.Remove(v);
                }
                await dbContext.SaveChangesAsync();
            }

            // Copies each remaining option's id and DefaultValue, in whatever order the query
            // returns, since no OrderBy is applied here.
            foreach(var v in await dbContext.ReportOptions.Where(r=>r.PolicyProductCode == policyEntity.PolicyProductCode).ToListAsync())
            {
                commandResponse.Report.ReportOptions.Add(new Models.ReportReportOption
                {
                    ReportOptionId = v.ReportOptionId,
                    Value = v.DefaultValue
                });
            }
            return commandResponse;
        }
    }
}
