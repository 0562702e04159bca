using FendeVan.Clients.Quanedor.Core.Models;
using System;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Client.Interface.BusinessEntity
{
    /// <summary>
    /// Interface de contrat pour entité client. 
    /// </summary>
    public interface IInfoClient
    {
        /// <summary>
        /// Identifiant unique du client.
        /// </summary>
        int ParticipantId { get; set; }

        /// <summary>
        /// Âge à la date de référence.
        /// </summary>
        int Age { get; set; }

        /// <summary>
        /// Âge à la date d'anniversaire qui est la plus proche.
        /// </summary>
        int AgePlusProche { get; set; }

        /// <summary>
        /// Date de naissance du client.
        /// </summary>
        DateTime? DateNaissance { get; set; }

        /// <summary>
        /// Vrai si est fumeur. Faux/null si est non fumeur.
        /// </summary>
        bool? EstFumeur { get; set; }

        /// <summary>
        /// Obtenir ou définir si le client est un préneur.
        /// </summary>
        bool EstPreneur { get; set; }

        /// <summary>
        /// Id unique du insured dans la base de données.
        /// </summary>
        int InsuredId { get; set; }

        /// <summary>
        /// Nom de famille d'un insured = client.
        /// </summary>
        string Nom { get; set; }

        /// <summary>
        /// Prénom du insured = client.
        /// </summary>
        string Prenom { get; set; }

        /// <summary>
        /// Initiale du deuxième prénom du client. (OPTIONELLE)
        /// </summary>
        string Initiale { get; set; }

        /// <summary>
        /// Numéro de la police.
        /// </summary>
        int PolicyId { get; set; }

        /// <summary>
        /// Obtenir le titre complet du client en fonction des champs: nom, prénom, initiale.
        /// </summary>
        string NomComplet { get; }

        /// <summary>
        /// Sexe d'un client = M ou F.
        /// </summary>
        string Sexe { get; set; }

        /// <summary>
        /// Type de préférentiel associé au fumeur.
        /// </summary>
        IPAUnderwritingClassType classePreferentiel { get; set; }
    }
}
