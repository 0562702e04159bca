using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Threading.Tasks;
using IIPAClient = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoClient;
using DbContext = FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using IPolicyEX = FendeVan.Clients.Quanedor.Core.Models.IPAPolicyEx;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;


namespace VALVIVIO.IPA.Service.Client.Interface.BusinessComponent
{
    /// <summary>
    /// Interface du component d'affaire Client
    /// </summary>
    public interface IClient
    {
        /// <summary>
        /// Ajouter un client pour la police spécifiée.
        /// </summary>
        /// <param name="idPolice">Numéro de la police ciblée</param>
        /// <param name="client">Client à ajouter aux données</param>
        /// <returns>Client nouvellement ajouté</returns>
        IIPAClient AjouterClient(int idPolice, IIPAClient client);

        /// <summary>
        /// Récupérer les clients association avec la police donnée et les groupes d'assurance.
        /// </summary>
        /// <param name="policeId">Numéro de la police familliale.</param>
        /// <param name="ageMinimum">Age minimum d'un client. Défaut = tous les clients</param>
        /// <param name="ageMaximum">Age maximum d'un clien. Défaut = tous les clients.</param>
        /// <returns>Collection de clients qui correspond à la police id donnée.</returns>
        IEnumerable<IIPAClient> ObtenirClients(int policeId, int? ageMinimum = null, int? ageMaximum = null);

        /// <summary>
        /// Récupérer un client par sa police et client Id.
        /// </summary>
        /// <param name="clientId">Id unique du client</param>
        /// <param name="policeId">Id de la police du client</param>
        /// <returns>Le client ciblé</returns>
        ReponseService<IIPAClient> ObtenirClient(int clientId, int? policeId);

        /// <summary>
        /// Suprimmer un client pour une police.
        /// </summary>
        /// <param name="idInsured">Id du client à supprimer.</param>
        Task SupprimerClient(int idInsured);

        /// <summary>
        /// Supprimer les protections, garanties et options d'un client.
        /// Remarque: Les données sont enregistrées en base de donées.
        /// </summary>
        /// <param name="idInsured">Id du client ciblé.</param>
        /// <param name="police">Police du client</param>
        Task<ReponseService> SupprimerProtectionsGarantiesEtOptionsClient(int idInsured, IPolicyEX police);

        /// <summary>
        /// Ajuster la protection si un client est supprimé.
        /// </summary>
        /// <param name="insuredCoverage">Protection du client ayant été supprimé.</param>
        /// <param name="policeId">Id de la police ciblée.</param>
        /// <returns>Souscription du client devenu proptecteur de remplacement.</returns>
        Task<ReponseService<int?>> AjusterProtectionSupprimerClient(InsuredCoverage insuredCoverage, int policeId);

        /// <summary>
        /// Retourner des informations à jour sur la valeur par défaut d'un client pour une police.
        /// </summary>
        /// <param name="codePlateforme">Code de la plateforme ciblé par la requête.</param>
        /// <param name="policeId">Id de la police associée à la requête.</param>
        /// <param name="noClientPolice">
        /// NoClientPolice - Numéro unique de client, dans le cas où son identifiant ClientId 
        /// dans NOMINA a été écrasé durant une consolidation avec une autre police.
        /// NOTE: NoClientPolice  = 50, est un numéro réservé aux assurés par défaut.
        /// </param>
        /// <param name="clientRefere">Assuré référé dans le cadre d'une proposition (V8)</param>
        IIPAClient ObtenirInfoClientValeurParDefaut(string codePlateforme, int? policeId, int noClientPolice, IIPAClient clientRefere);

        /// <summary>
        /// Retourner des informations à jour sur la valeur par défaut d'un client pour une police.
        /// </summary>
        /// <param name="codePlateforme">Code de la plateforme ciblé par la requête.</param>
        /// <param name="dateEffective">Date d'effectivité de la police.</param>
        /// <param name="noClientPolice">
        /// NoClientPolice - Numéro unique de client, dans le cas où son identifiant ClientId 
        /// dans NOMINA a été écrasé durant une consolidation avec une autre police.
        /// NOTE: NoClientPolice  = 50, est un numéro réservé aux assurés par défaut.
        /// </param>
        /// <param name="clientRefere">Assuré référé dans le cadre d'une proposition (V8)</param>
        IIPAClient ObtenirInfoClientValeurParDefaut(string codePlateforme, DateTime dateEffective, int noClientPolice, IIPAClient clientRefere);

        /// <summary>
        /// Copies the insured persons listed in the request onto its destination policy; the
        /// outcome is reported through the returned ReponseService.
        /// </summary>
        ReponseService CopierClients(CopierClientsRequete requete);

        /// <summary>
        /// Works inside the database context the caller passes in, so any changes share that
        /// caller's context and its save.
        /// </summary>
        Task GererPlateformeSoinsSante(int insuredId, IPolicyEX police, DbContext.IIPAFendeVanDbContext contexteBD);
    }
}
