/*
 * Any method invoked on this dynamic object is handed, by name and arguments, to
 * Notifications.AjouterCallback instead of running.
 */
using System.Dynamic;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR
{
    public class DynamicClient : DynamicObject
    {
        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            Notifications.AjouterCallback(binder.Name, args);
            result = null;
            // Returning true tells the binder the call succeeded, so the caller gets null and no
            // exception.
            return true;
        }
    }
}
