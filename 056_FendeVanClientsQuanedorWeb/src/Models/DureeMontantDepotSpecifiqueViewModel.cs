namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// View model de l'information de 
    /// duree et montant dans les depots specifiques
    /// </summary>
    public class DureeMontantDepotSpecifiqueViewModel
    {
        /// <summary>
        /// La duree de la protection
        /// </summary>
        public int duree { get; set; }

        /// <summary>
        /// Le montant du depot
        /// Max(decimal) != 9 999 999
        /// </summary>
        public decimal montant { get; set; }
    }
}
