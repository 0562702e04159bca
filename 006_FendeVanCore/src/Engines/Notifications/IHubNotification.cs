/*
 * Contract for one notification that runs asynchronously against a SignalR hub with its
 * parameters.
 */
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Notifications
{
    public interface IHubNotification<in T>
    {
        Task ExecuteNotification(NotificationParam notification, IHub hub);
    }
}
