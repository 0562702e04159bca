using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Validation.Commands;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    /// <summary>
    /// Adjusts a calculated policy by the calculation's flags (AdjustEntityPostCalcCommand) and
    /// gives the messages of each adjustment; the client of the connection is told of each.
    /// </summary>
    [Bind]
    public class PolicyPostCalcAdjustmentAndNotificationHelper : IPolicyPostCalcAdjustmentAndNotificationHelper
    {
        private readonly IMediator _mediator;

        public PolicyPostCalcAdjustmentAndNotificationHelper(IMediator mediator)
        {
            _mediator = mediator;
        }

        public async Task<List<ValidationMessage>> AdjustAndNotifyAsync(int policyId, IFendeVanDbContext dbContext, string connectionId = null)
        {
            var response = await _mediator.RequestThrowAsync(new AdjustEntityPostCalcCommand { PolicyId = policyId, ConnectionId = connectionId });
            return response.ValidationMessages;
        }

        /// <summary>
        /// Without a connection, no client is told.
        /// </summary>
        public async Task<List<ValidationMessage>> AdjustAsync(int policyId)
        {
            return await AdjustAndNotifyAsync(policyId, null);
        }
    }
}
