using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Modele pour l'affichage d'un versement forfaitaire
    /// </summary>
    public class VersementForfaitaireViewModel
    {
        /// <summary>
        /// One lump-sum deposit, shown by its type, duration and amount.
        /// </summary>
        public int IdEpargne { get; set; }

        public TypeInfoDepot TypeInfoDepot { get; set; }

        public int Duree { get; set; }

        public decimal Montant { get; set; }
    }
}
