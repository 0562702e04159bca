using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    #region Modele FondPlacementViewModel
    /// <summary>
    /// One fund choice for an investment. The drop-down in FondViewModel selects an entry by
    /// IdPlacementSelectionne, and null means no fund is chosen yet. Repartition is the share
    /// placed in that fund.
    /// </summary>
    public class FondPlacementViewModel
    {
        /// <summary>
        /// Nom du plan
        /// </summary>
        public string NomPlan { get; set; }

        /// <summary>
        /// Code de la categorie
        /// </summary>
        public int CodeCategorie { get; set; }

        /// <summary>
        /// Id du fond
        /// </summary>
        public int IdFond { get; set; }
    }
    #endregion

    #region Modele FondViewModel
    /// <summary>
    /// Cette classe represente les informations d'un fonds.
    /// </summary>
    public class FondViewModel
    {
        /// <summary>
        /// Id du placement
        /// </summary>
        public int IdPlacement { get; set; }

        /// <summary>
        /// Liste de placement au fonds
        /// </summary>
        public List<FondPlacementViewModel> ListeFondPlacement { get; set; }

        /// <summary>
        /// Placement selectionne
        /// </summary>
        [UIHint(TemplateType.ListeDeroulanteKeyValue)]
        public int? IdPlacementSelectionne { get; set; }

        /// <summary>
        /// Répartition de placement au fonds
        /// </summary>
        public decimal Repartition { get; set; }
    }
    #endregion
}
