namespace FendeVan.Clients.Quanedor.Web.Hubs
{
    using Microsoft.AspNet.SignalR.Hubs;

    [HubName("PlanDesignHub")]
    public class PlanDesignHub: Microsoft.AspNet.SignalR.Hub, IHub
    {
        private readonly Infrastructure.Ninject.DummySignalR.HubCallerConnectionContext<dynamic> _Clients = new Infrastructure.Ninject.DummySignalR.HubCallerConnectionContext<dynamic>();

        /// <summary>
        /// The explicit interface implementation always returns the same fixed context, and
        /// assignments to it are ignored.
        /// </summary>
        Microsoft.AspNet.SignalR.Hubs.IHubCallerConnectionContext<dynamic> IHub.Clients
        {
            get
            {
                return _Clients;
            }
            set
            {
            }
        }
    }
}
