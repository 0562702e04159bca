using System;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente l'écran du produit de l'illustration
    /// </summary>
    public class ProduitViewModel
    {
        /// <summary>
        /// Date d'établissement de l'illustration
        /// </summary>
        public DateTime DateEtablissement { get; set; }

        /// <summary>
        /// Indique si l'illustration est une cotation spéciale
        /// </summary>
        public bool EstCotationSpeciale { get; set; }

        /// <summary>
        /// Plateforme du produit
        /// </summary>
        public PlateFormeProduit PlateFormeProduit { get; set; }

        /// <summary>
        /// Indique si le nombre maximal de protections est atteint
        /// </summary>
        public bool NombreMaximumProtectionAtteint { get; set; }

        /// <summary>
        /// Indique si le message de maximum atteint est caché
        /// </summary>
        public bool CacherMessageMaximumAtteint { get; set; }

        /// <summary>
        /// Indique si le nombre maximal d'assurés est atteint
        /// </summary>
        public bool NombreMaximumAssureAtteint { get; set; }

        /// <summary>
        /// Protections du produit
        /// </summary>
        public List<ProtectionViewModel> Protections { get; set; }

        /// <summary>
        /// Avenants du produit
        /// </summary>
        public List<AvenantViewModel> Avenants { get; set; }

        /// <summary>
        /// Garanties complémentaires du produit
        /// </summary>
        public OptionalBenefitsViewModel OptionalBenefits { get; set; }

        /// <summary>
        /// Vie participante du produit
        /// </summary>
        public VieParticipanteViewModel VieParticipante { get; set; }

        /// <summary>
        /// Prestations du produit
        /// </summary>
        public List<PrestationViewModel> Prestations { get; set; }

        /// <summary>
        /// Renseignements professionnels
        /// </summary>
        public RenseignementsProfessionnelsViewModel RenseignementsProfessionnels { get; set; }

        /// <summary>
        /// Situation familiale
        /// </summary>
        public int? SituationFamiliale { get; set; }
    }
}
