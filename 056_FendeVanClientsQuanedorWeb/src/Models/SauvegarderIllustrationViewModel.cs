using FendeVan.Clients.Quanedor.Web.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente l'écran de sauvegarde d'une illustration
    /// </summary>
    public class SauvegarderIllustrationViewModel
    {
        /// <summary>
        /// L'identifiant de la proposition associée au portfeuille
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public int PortFolioId { get; set; }

        /// <summary>
        /// Liste des préneurs associés a l'illustration
        /// </summary>
        public List<PreneurViewModel> Preneurs { get; set; }

        /// <summary>
        /// Nom de l'illustration
        /// </summary>
        [Display(Name = "sauvegarde_nom_illustration", ResourceType = typeof(Labels))]
        [MaxLength(100)]
        public string NomIllustration { get; set; }

        /// <summary>
        /// Codes des produits de l'illustration
        /// </summary>
        public IList<String> PolicyProductCodes { get; set; }

        /// <summary>
        /// L'adresse à laquelle le formulaire de sauvegarde est envoyé
        /// </summary>
        public string ActionUrl { get; set; }
    }
}
