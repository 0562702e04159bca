using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Modèle du onglet client
    /// </summary>
    public class ClientsViewModel : ICloneable
    {
        /// <summary>
        /// At least one client is always kept. The delete button shows only when there are more
        /// than this.
        /// </summary>
        private int nbreClientMinimum = 1;

        /// <summary>
        /// Every list starts empty. Counting Clients in AfficherBtnSuppClient would throw if the
        /// list were null.
        /// </summary>
        public ClientsViewModel()
        {
            Clients = new List<ClientViewModel>();
            Preneurs = new List<PreneurViewModel>();
            Entreprises = new List<EntrepriseViewModel>();
            PreneursEntreprises = new List<PreneurEntrepriseViewModel>();
        }

        /// <summary>
        /// Clé unique de la proposition associée au client
        /// </summary>
        public int PortfolioId { get; set; }

        /// <summary>
        /// PolicyId de la proposition
        /// </summary>
        public int PolicyId { get; set; }

        /// <summary>
        /// Liste des clients associés
        /// </summary>
        public List<ClientViewModel> Clients { get; set; }

        /// <summary>
        /// Liste des préneurs associés a l'illustration
        /// </summary>
        public List<PreneurViewModel> Preneurs { get; set; }

        /// <summary>
        /// Liste des préneurs de type entreprise
        /// </summary>
        public List<PreneurEntrepriseViewModel> PreneursEntreprises { get; set; }

        /// <summary>
        /// Liste des entreprises associées
        /// </summary>
        public List<EntrepriseViewModel> Entreprises { get; set; }

        /// <summary>
        /// Code de la province en vigueur
        /// </summary>
        [UIHint(DisplayType.ListeDeroulanteEnumInline)]
        [Display(Name = "preneur_province", ResourceType = typeof(Labels))]
        public FendeVan.Clients.Quanedor.Web.Types.UIEnums.ProvinceAbrg CodeProvince { get; set; }

        public bool AfficherBtnSuppClient
        {
            get
            {
                // For example, with two clients the button shows, and with one client it does not.
                return Clients.Count > nbreClientMinimum;
            }
        }
        /// <summary>
        /// Permet l'affichage du message de nombre maximum
        /// </summary>
        public bool NombreClientMaximumAtteint { get; set; }
        /// <summary>
        /// Représente le blocage du nombre de client maximum
        /// </summary>
        public bool NombreEntrepriseMaximumAtteint { get; set; }
        /// <summary>
        /// Représente le blocage du nombre de client maximum
        /// </summary>
        public bool AjoutSupp { get; set; }

        /// <summary>
        /// Set by the caller. Nothing in this file reads it.
        /// </summary>
        public bool PremiereConnexion { get; set; }

        /// <summary>
        /// A shallow copy. The clone shares the same client, policyholder and company lists as the
        /// original, so changing one changes both.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

    }
}
