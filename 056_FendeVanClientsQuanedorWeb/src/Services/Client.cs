/*
 * Wraps the client workflow resolved from the application's Ninject kernel, forwarding a policy
 * number to it to add or list clients.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using Ninject;
using System.Collections.Generic;
using IClientWF = VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClient;

using FendeVan.Clients.Quanedor.Web.App_Start;

namespace FendeVan.Clients.Quanedor.Web.Services
{
    public class Client : IClient
    {
        private readonly IClientWF clientWF;

        public Client()
        {
            var kernel = NinjectWebCommon.GetKernel();
            var workFlow = kernel.Get<IClientWF>();

            this.clientWF = workFlow;
        }

        public string AjouterClient(int police)
        {
            IInfoClient infoClient = clientWF.AjouterClient(police);
            // The added client's information is discarded, and the method returns an empty string.
            return "";
        }

        public IEnumerable<IInfoClient> ObtenirClients(int police)
        {
            // Both extra arguments are passed as null.
            IEnumerable<IInfoClient> infoClients = clientWF.ObtenirClients(police, null, null);
            return infoClients;
        }
    }
}
