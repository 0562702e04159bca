/*
 * Plain data record pairing a call name with its argument array.
 */
using System.Dynamic;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR
{
    public class CallbackInfo
    {
        public string Nom { get; set; }
        public object[] Arguments { get; set; }
    }
}
