namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Message de validation affiché à côté du champ qu'il vise.
    /// </summary>
    public class InlineMessageViewModel
    {
        /// <summary>
        /// Clé du message de validation
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Texte du message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Champ de la page visé par le message
        /// </summary>
        public string Field { get; set; }
    }
}
