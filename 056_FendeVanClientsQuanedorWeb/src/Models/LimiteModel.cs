namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Classe contenant les limites minimums et maximums de certain élément
    /// </summary>
    public class LimiteModel
    {
        /// <summary>
        /// Valeur maximum de la limite
        /// </summary>
        public int Maximum { get; set; }

        /// <summary>
        /// Valeur inimum de la limite
        /// </summary>
        public int Minimum { get; set; }
    }
}
