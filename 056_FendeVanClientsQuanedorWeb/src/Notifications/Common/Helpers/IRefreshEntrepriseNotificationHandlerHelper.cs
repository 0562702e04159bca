/*
 * Pushes a refresh of one EntrepriseInformation part of an IPAEntreprise for the given
 * connectionId through the SignalR hub.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers
{
    public interface IRefreshEntrepriseNotificationHandlerHelper
    {
        Task RefreshEntrepriseInformation(IPAEntreprise entreprise, UIEnums.EntrepriseInformation info, string connectionId, IHub hub);
    }
}
