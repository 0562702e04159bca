/*
 * Refreshes the visibility of options for one Coverage through the SignalR hub, returning a Task
 * to await.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications.Helpers
{
    public interface IOptionsHelper
    {
        Task RafraichirVisibiliteOptions(IHub hub, Coverage protection);
    }
}
