/*
 * Insured SignalR refresh contract. One method refreshes applicable coverage options for a policy;
 * the other pushes one ClientInformation part of an Insured to a connection.
 */
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers
{
    public interface IRefreshInsuredNotificationHandlerHelper
    {
        Task RefreshApplicableCovOptions(Policy policy, IHub hub, int policyId);
        Task RefreshInsuredInformation(Insured client, UIEnums.ClientInformation info, string connectionId, IHub hub);
    }
}
