using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class RenommerIllustrationViewModel
    {
        /// <summary>
        /// Preneurs starts as an empty list, so views can enumerate it without a null check.
        /// </summary>
        public RenommerIllustrationViewModel()
        {
            // instanciation des objets requis
            Preneurs = new List<Models.PreneurViewModel>();
        }

        /// <summary>
        /// L'identifiant de la proposition associée au portfeuille
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public int PortFolioId { get; set; }

        /// <summary>
        /// Liste des préneurs associés a l'illustration
        /// </summary>

        public IEnumerable<PreneurViewModel> Preneurs { get; set; } 

        // Nom de l'illustration
        [Display(Name = "sauvegarde_nom_illustration", ResourceType = typeof(Labels))]
        [MaxLength(100)]
        [AdditionalMetadata("MaxLength", 100)]
        public string NomIllustration { get; set; }

        /// <summary>
        /// Date de la dernière modification apportée à l'illustration
        /// </summary>
       [UIHint("DateLiteral")]
        [DataType(System.ComponentModel.DataAnnotations.DataType.Date)]
        public DateTime ModifiedDate { get; set; }

        /// <summary>
        /// Codes des produits de protection disponibles pour la copie
        /// </summary>
        public IList<String> PolicyProductCodes { get; set; }

        /// <summary>
        /// The address the rename form posts to, set by the caller.
        /// </summary>
        public string ActionUrl { get; set; }
    }
}
