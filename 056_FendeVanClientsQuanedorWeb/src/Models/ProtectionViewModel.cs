using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using ShortBus;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente les informations d'un enfant
    /// </summary>
    public class InfoEnfantModel
    {
        /// <summary>
        /// Id du client (enfant)
        /// </summary>
        public int IdClient { get; set; }

        /// <summary>
        /// Représente l'âge du client
        /// </summary>
        [Display(Name = nameof(Labels.protection_age), ResourceType = typeof(Labels))]
        public int Age { get; set; }

        /// <summary>
        /// Représente le sexe du client
        /// </summary>
        [Display(Name = nameof(Labels.protection_sexe), ResourceType = typeof(Labels))]
        public string Sexe { get; set; }

        /// <summary>
        /// Smoker status as the abbreviated UI enum, labelled from resources.
        /// </summary>
        [Display(Name = nameof(Labels.protection_statut), ResourceType = typeof(Labels))]
        public Types.UIEnums.StatutFumeurAbrg Statut { get; set; }

        /// <summary>
        /// Représente le nom du client.
        /// </summary>
        public string Nom { get; set; }
    }

    /// <summary>
    /// Représente la classe d'un montant de prime
    /// </summary>
    public class MontantPrime
    {
        /// <summary>
        /// Représente la prime annuelle de l'illustration
        /// </summary>
        public decimal PrimeAnnuelle { get; set; }

        /// <summary>
        /// Représente la prime modale de l'illustration
        /// </summary>
        public decimal PrimeModale { get; set; }
    }
}
