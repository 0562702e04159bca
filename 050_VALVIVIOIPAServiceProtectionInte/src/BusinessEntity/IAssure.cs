using FendeVan.Core.Models.Constants;
using System;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity
{
    /// <summary>
    /// Interface de l'entité de l'assuré
    /// </summary>
    public interface IAssure
    {
        /// <summary>
        /// Identifiant unique de l'assuré
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Type d'assuré
        /// </summary>
        InsuredType TypeAssure { get; set; }

        /// <summary>
        /// Nom de l'assuré
        /// </summary>
        string Nom { get; set; }

        /// <summary>
        /// Prénom de l'assuré
        /// </summary>
        string Prenom { get; set; }

        /// <summary>
        /// Initiale de l'assuré
        /// </summary>
        string Initiale { get; set; }

        /// <summary>
        /// Sexe de l'Assuré
        /// </summary>
        string Sexe { get; set; }

        /// <summary>
        /// Fumeur
        /// </summary>
        bool EstFumeur { get; set; }

        /// <summary>
        /// L'age de l'Assuré
        /// </summary>
        int Age { get; set; }

        /// <summary>
        /// Classe
        /// </summary>
        int Classe { get; set; }

        /// <summary>
        /// Assuré préneur
        /// </summary>
        bool EstPreneur { get; set; }

        /// <summary>
        /// Taux temporaire du client
        /// </summary>
        bool IPA_InsuredHasRating { get; set; }

        /// <summary>
        /// Table permanente du client
        /// </summary>
        int? IPA_PermTableRating { get; set; }

        /// <summary>
        /// Montant surprime temporaire/prolongation
        /// </summary>
        decimal? IPA_TempFlatExtra { get; set; }

        /// <summary>
        /// Durée surprime temporaire/prolongation
        /// </summary>
        int? IPA_TempFlatExtraDuration { get; set; }

        /// <summary>
        /// Date de naissance de l'assuré
        /// </summary>
        DateTime? DateNaissance { get; set; }

        /// <summary>
        /// Double nom de l'Assuré
        /// </summary>
        string NomComplet { get; }
    }
}
