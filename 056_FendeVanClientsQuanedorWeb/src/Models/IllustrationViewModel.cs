using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Represents the key information for working on life insurance sales cases.
    /// </summary>
    public class IllustrationViewModel
    {
        /// <summary>
        /// Clients, summary and messages start created, so the screens can be drawn before anything
        /// is loaded.
        /// </summary>
        public IllustrationViewModel()
        {
            InfoClients = new ClientsViewModel();
            InfoSommaire = new SommaireViewModel();
            Messages = new List<MessageViewModel>();
        }

        /// <summary>
        /// L'identifiant du dossier associé à l'illustration
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public int PortfolioId { get; set; }

        /// <summary>
        /// L'identifiant de l'agent associé
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public int AgentId { get; set; }

        /// <summary>
        /// L'identifiant de la proposition associée au portfeuille
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public int PolicyId { get; set; }

        /// <summary>
        /// Code de produit
        /// </summary>
        public string PolicyProductCode { get; set; }

        /// <summary>
        /// Indique si l'illustration a déjà été sauvegardée
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public bool AlreadySaved { get; set; }

        /// <summary>
        /// Si l'illustration est dirty
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public bool IsDirty { get; set; }

        /// <summary>
        /// Date et heure de création
        /// </summary>
        public DateTime DateCreation { get; set; }

        /// <summary>
        /// Nom de l'illustration
        /// </summary>
        public string NomIllustration { get; set; }

        /// <summary>
        /// Boucle de calcul (Portefeuille > Résultat > Projection > Rapport)
        /// </summary>
        public ProduitViewModel Produit { get; set; }

        /// <summary>
        /// Identifiant du résultat courant (car un montant cohérent ne garantit pas une projection ou rapport à jour)
        /// </summary>
        public int ResultatId { get; set; }

        /// <summary>
        /// L'id du rapport
        /// </summary>
        public int RapportId { get; set; }

        /// <summary>
        /// Id du produit deprecated
        /// </summary>
        public object ProduitId { get; internal set; }

        public ClientsViewModel InfoClients { get; set; }

        public SommaireViewModel InfoSommaire { get; set; }

        public List<MessageViewModel> Messages { get; set; }

        /// <summary>
        /// Set by the caller. It tells whether the premium shown is current.
        /// </summary>
        public bool PrimeAJour { get; set; }

        public bool NouvellePropo { get; set; }
    }
}
