namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// ViewModel pour l'affichage complet d'un dépot et de son placement
    /// </summary>
    public class DepotEtPlacementViewModel
    {
        /// <summary>
        /// Identifiant de la police
        /// </summary>
        public int PolicyId { get; set; }

        /// <summary>
        /// Identifiant de l'épargne conceptuelle
        /// </summary>
        public int EpargneId { get; set; }

        /// <summary>
        /// Modèle pour l'affichage du dépot
        /// </summary>
        public DepotViewModel Depot { get; set; }

        /// <summary>
        /// Modèle pour l'affichage d'un placement
        /// </summary>
        public PlacementViewModel Placement { get; set; }
    }
}
