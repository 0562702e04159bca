/*
 * WCF service contract for the clients of a policy: one operation adds a client and returns a
 * string, the other lists IInfoClient items.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Attributes;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;

namespace FendeVan.Clients.Quanedor.Web.Services
{
    [ServiceContract]
    public interface IClient
    {
        [OperationContract]
        string AjouterClient(int police);

        /// <summary>
        /// The ServiceKnownType attributes let the serializer send IInfoPersonneMorale instances
        /// inside the IInfoClient list.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        [ServiceKnownType(typeof(IInfoClient))]
        [ServiceKnownType(typeof(IInfoPersonneMorale))]
        IEnumerable<IInfoClient> ObtenirClients(int police);
    }
}
