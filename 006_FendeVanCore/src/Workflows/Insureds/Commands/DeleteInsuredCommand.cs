/*
 * Deletes an insured through a helper. When the helper reports the policy the insured belonged to,
 * the handler marks that policy's calculation results as out of date, saves, and then sends delete
 * notifications. The helper runs first because its policy id and hub information feed every later
 * step. The save comes before the notifications are sent. Without a policy id the handler returns
 * an empty response straight after the delete.
 */
using ShortBus;
using FendeVan.Core.Infrastructure.Ninject.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using System.Linq;
using System.Web;
using AutoMapper;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models.Constants;
using Quartz;
using System.Data.Entity;
using System.Threading.Tasks;


namespace FendeVan.Core.Workflows.Insureds.Commands
{
    public class DeleteInsuredCommand : IAsyncRequest<CommandResponse>
    {
        public int InsuredId { get; set; }
        public string ConnectionId { get; set; }
    }

    [Bind]
    public class DeleteInsuredCommandHandler : IAsyncRequestHandler<DeleteInsuredCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IPolicyStatusHelper _policyStatusHelper;
        private readonly IDeleteInsuredCommandHelper _deleteInsuredCommandHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IPolicyCountersHelper _policyCountersHelper;

        public DeleteInsuredCommandHandler(
            IFendeVanDbContextFactory dbContextFactory,
            IPolicyStatusHelper policyStatusHelper,
            IDeleteInsuredCommandHelper deleteInsuredCommandHelper,
            IFendeVanKernel fendeVanKernel,
            IPolicyCountersHelper policyCountersHelper
        )
        {
            _policyStatusHelper = policyStatusHelper;
            _deleteInsuredCommandHelper = deleteInsuredCommandHelper;
            _fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
            _policyCountersHelper = policyCountersHelper;
        }

        [Logging]
        public async Task<CommandResponse> HandleAsync(
            DeleteInsuredCommand command
        )
        {
            // The returned information carries the owning policy id plus hub information for the
            // optional benefits and coverages that were removed, all of which are used further
            // down.
            var deleteInsuredInformation = await _deleteInsuredCommandHelper.DeleteInsured(command.InsuredId);

            if (!deleteInsuredInformation.PolicyId.HasValue)
            {
                return new CommandResponse();
            }

            var dbContext = _dbContextFactory.Get(SchemaName.DEFAULT);
            // FirstAsync throws if no policy has that id, so the command then fails after the
            // helper's delete has already run.
            var policyEntity = await dbContext.Policies.FirstAsync(x => x.PolicyId == deleteInsuredInformation.PolicyId.Value);

            // The helper hands back the policy entity, and that returned instance replaces the
            // local reference used for saving and notifying.
            policyEntity = await _policyStatusHelper.SetCalcResultsAreUpToDateAsync(policyEntity, false, dbContext);

            await dbContext.SaveChangesAsync();


            // The notifications helper is resolved from the kernel at call time instead of being
            // injected through the constructor.
            var deleteInsuredCommandNotificationsHelper = _fendeVanKernel.Get<IDeleteInsuredCommandNotificationsHelper>();

            await deleteInsuredCommandNotificationsHelper.SendNotifications(
                policyEntity,
                command,
                deleteInsuredInformation.OptionalBenefitHubInformation,
                deleteInsuredInformation.CoverageToRemoveHubInformation
            );

            // The response carries no messages, whether or not a policy was involved.
            return new CommandResponse();
        }


    }
}
