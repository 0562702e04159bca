/*
 * Runs an illustration for a policy through a kernel-resolved helper, and that helper's response
 * replaces the initial empty one. If a post-calc adjustment and notification helper is bound, it
 * is then called with the policy id, an App-schema context and the connection id. A
 * HelperException from either step is logged and added to the response as a message.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Commands.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Exceptions;
using FendeVan.Core.Workflows.Common.Responses;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Commands
{
    [Bind]
    public class RunIllustrationCommandHandler : IAsyncRequestHandler<RunIllustrationCommand, CommandResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public RunIllustrationCommandHandler(
            IFendeVanKernel fendeVanKernel,
            IFendeVanDbContextFactory dbContextFactory)
        {
            _fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
        }

        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        [Logging]
        public async Task<CommandResponse> HandleAsync(RunIllustrationCommand command)
        {
            var commandResponse = new CommandResponse();

            try
            {
                var helper = _fendeVanKernel.Get<IRunIllustrationHelper>();

                // If RunAsync throws, the message goes onto the initial empty response. If the
                // later adjustment throws, it goes onto the helper's response.
                commandResponse = await helper.RunAsync(command);

                var context = _dbContextFactory.Get(SchemaName.App);
                // TryGet yields null when nothing is bound, which makes the adjustment step
                // optional.
                var policyPostCalcAdjustmentAndNotificationHelper = _fendeVanKernel.TryGet<IPolicyPostCalcAdjustmentAndNotificationHelper>();
                if (policyPostCalcAdjustmentAndNotificationHelper != null)
                {
                    await policyPostCalcAdjustmentAndNotificationHelper.AdjustAndNotifyAsync(command.PolicyId, context, command.ConnectionId);
                }
            }
            catch (HelperException e)
            {
                _log.Error("Run illustation failed", e);
                commandResponse.Messages.Add(e.ExceptionMessage);
            }

            return commandResponse;
        }
    }
}
