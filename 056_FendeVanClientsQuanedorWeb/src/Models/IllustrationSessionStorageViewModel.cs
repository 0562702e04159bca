namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Lower-case property names, kept as they are in the client-side session storage entries;
    /// renaming them would break binding with the stored JSON.
    /// </summary>
    public class IllustrationSessionStorageViewModel
    {
        /// <summary>
        /// Identifiant de la police
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// Nom de la Police
        /// </summary>
        public string nom { get; set; }
    }
}
