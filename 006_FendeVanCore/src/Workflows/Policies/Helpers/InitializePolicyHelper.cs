/*
 * Prepares a newly loaded policy by asking the mediator to create a report and a graph for it and
 * attaching both. It then looks up the policy's product configuration and passes everything to a
 * group initializer command. Each step depends on the one before. A failed report or graph, a
 * missing product or a missing configuration adds an error message and returns the response early,
 * with whatever has been attached so far. The id overload loads the policy through the context
 * factory and defers to the policy overload.
 */
using System.Data.Entity;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.ShortBus;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Graphs.Commands;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Workflows.Portfolios.Common;
using FendeVan.Core.Workflows.Reports.Commands;
using FendeVan.Core.Workflows.Reports.Common;
using log4net;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    [Bind]
    public class InitializePolicyHelper : IInitializePolicyHelper
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IFendeVanMediator _mediator;

        public InitializePolicyHelper(ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel, IFendeVanMediator mediator)
        {
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        public async Task<InitializePolicyCommandResponse> Initialize(int policyId, ClientInformation clientInformation)
        {
            // FirstOrDefaultAsync yields null when no policy has this id, and that result is
            // passed on unchanged.
            Policy policy = await _dbContextFactory.Get().Policies.FirstOrDefaultAsync(p => p.PolicyId == policyId);
            return await Initialize(policy, clientInformation);
        }

        public async Task<InitializePolicyCommandResponse> Initialize(Policy policy, ClientInformation clientInformation)
        {
            var commandResponse = new InitializePolicyCommandResponse { Policy = policy };

            _log.Debug("Initializing policy");

            // The report is requested with a fixed CommissionOverride of 100 rather than a value
            // from the caller.
            var createReportCommand = new CreateReportCommand()
            {
                Policy = commandResponse.Policy,
                ReportInformation = new ReportInformation()
                {
                    CommissionOverride = 100
                }
            };
            var reportResponse = await _mediator.RequestAsync(createReportCommand);

            var graphCommand = new CreateGraphForPolicyCommand { Policy = commandResponse.Policy };
            // The graph is requested even when the report request failed, because both responses
            // are checked together afterwards.
            var graphResponse = await _mediator.RequestAsync(graphCommand);

            // If either creation failed, the policy comes back without the new report or graph and
            // with an error message added.
            if (reportResponse.HasException() || graphResponse.HasException())
            {
                commandResponse.Messages.Add(new Message("PolicyInitialization", MessageSeverity.Error, "PolicyReportOrGraphCreationFailed"));
                return commandResponse;
            }

            // Reached only when both succeeded; the new report and graph join the policy's
            // collections, so they stay attached even if a later product check returns early.
            commandResponse.Policy.Reports.Add(reportResponse.Data.Report);
            commandResponse.Policy.Graphs.Add(graphResponse.Data.Graph);

            // The product helper is resolved from the kernel on each call instead of through the
            // constructor.
            var helper = _fendeVanKernel.Get<IPolicyProductHelper>();
            var productItem = helper.GetPolicyProduct(policy.PolicyProductCode, policy.IssueStateCode);

            if (productItem == null)
            {
                commandResponse.Messages.Add(new Message("PolicyInitialization", MessageSeverity.Error, "PolicyProductNotFound"));
                return commandResponse;
            }

            // The cast assumes the product's extension is a PolicyProductOLifEExtension; any other
            // type throws InvalidCastException instead of producing an error message.
            PolicyProductConfiguration policyConfiguration = ((PolicyProductOLifEExtension)productItem.OLifEExtension).PolicyProductConfiguration;

            if (policyConfiguration == null)
            {
                commandResponse.Messages.Add(new Message("PolicyInitialization", MessageSeverity.Error, "PolicyProductConfigurationNotFound"));
                return commandResponse;
            }
            var groupCommand = new GroupInitializerCommand()
            {
                Policy = commandResponse.Policy,
                PolicyProductConfiguration = policyConfiguration,
                PolicyProduct = productItem,
                ClientInformation = clientInformation
            };

            var groupResponse = await _mediator.RequestAsync(groupCommand);
            // The policy returned by the group initializer replaces the one in the response, so
            // callers get that instance.
            commandResponse.Policy = groupResponse.Data.Policy;

            return commandResponse;
        }
    }
}
