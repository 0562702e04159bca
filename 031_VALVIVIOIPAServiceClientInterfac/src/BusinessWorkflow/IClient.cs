using System;
using System.Collections.Generic;
using IIPAClient = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoClient;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow
{
    /// <summary>
    /// Workflow-level client operations; unlike the business component, AjouterClient takes only
    /// the policy id.
    /// </summary>
    public interface IClient
    {
        /// <summary>
        /// Takes only the policy id, unlike BusinessComponent.IClient.AjouterClient, which also
        /// takes the client to add.
        /// </summary>
        IIPAClient AjouterClient(int idPolice);

        /// <summary>
        /// Same parameters as BusinessComponent.IClient.ObtenirClients; a null age bound leaves
        /// that side unfiltered.
        /// </summary>
        IEnumerable<IIPAClient> ObtenirClients(int policeId, int? ageMinimum = null, int? ageMaximum = null);

        /// <summary>
        /// Returns a ReponseService, so a client that is not found comes back through the response.
        /// </summary>
        ReponseService<IIPAClient> ObtenirClient(int clientId, int? policeId);

        /// <summary>
        /// As in the business component, noClientPolice 50 is reserved for default insured persons.
        /// </summary>
        IIPAClient ObtenirInfoClientValeurParDefaut(string codePlateforme, int? policeId, int noClientPolice, IIPAClient clientRefere);

        /// <summary>
        /// Overload keyed by the policy's effective date instead of a policy id.
        /// </summary>
        IIPAClient ObtenirInfoClientValeurParDefaut(string codePlateforme, DateTime dateEffective, int noClientPolice, IIPAClient clientRefere);

        /// <summary>
        /// Workflow entry point for copying insured persons to the policy in the request.
        /// </summary>
        ReponseService CopierClients(CopierClientsRequete requete);

        /// <summary>
        /// Demande le service IPA de supprimer un client.
        /// </summary>
        /// <param name="idInsured">Id du client dans la police à supprimer.</param>
        /// <param name="policeId">Id de la police.</param>
        Task<ReponseService> SupprimerClient(int idInsured, int policeId);
    }
}
