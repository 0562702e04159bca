using System.Collections.Generic;
using System.Web;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR
{
    /// <summary>
    /// Records the client calls of the current request in HttpContext.Items["Callback"], the same
    /// list the notifications add to, so the controller can return them to the page.
    /// </summary>
    public static class Notifications
    {
        /// <summary>
        /// Adds one client call to the request's list.
        /// </summary>
        public static void AjouterCallback(string nom, object[] arguments)
        {
            ObtenirListe().Add(new CallbackInfo { Nom = nom, Arguments = arguments });
        }

        /// <summary>
        /// Returns the calls recorded during the request, in the order they were made.
        /// </summary>
        public static List<CallbackInfo> Obtenir()
        {
            return ObtenirListe();
        }

        private static List<CallbackInfo> ObtenirListe()
        {
            var items = HttpContext.Current.Items;
            lock (items)
            {
                var list = items["Callback"] as List<CallbackInfo>;
                if (list == null)
                {
                    list = new List<CallbackInfo>();
                    items["Callback"] = list;
                }
                return list;
            }
        }
    }
}
