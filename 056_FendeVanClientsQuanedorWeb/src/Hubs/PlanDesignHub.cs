namespace FendeVan.Clients.Quanedor.Web.Hubs
{
    using Microsoft.AspNet.SignalR.Hubs;

    [HubName("PlanDesignHub")]
    public class PlanDesignHub: Microsoft.AspNet.SignalR.Hub, IHub
    {
        private readonly Infrastructure.Ninject.DummySignalR.HubCallerConnectionContext<dynamic> _Clients = new Infrastructure.Ninject.DummySignalR.HubCallerConnectionContext<dynamic>();

        /// <summary>
        /// No SignalR call brings the hub here: its caller context has no connection, so the
        /// handlers that answer the caller's connection (hub.Context.ConnectionId) reach the one
        /// recording of the calls.
        /// </summary>
        public PlanDesignHub()
        {
            Context = new HubCallerContext(null, null);
        }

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
