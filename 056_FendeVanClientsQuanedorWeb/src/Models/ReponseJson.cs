namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Enveloppe JSON de la réponse d'une action (ex. : new r&lt;bool&gt;(true) pour un succès)
    /// </summary>
    /// <typeparam name="T">Type de la donnée retournée</typeparam>
    public class r<T>
    {
        /// <summary>
        /// Enveloppe la donnée retournée
        /// </summary>
        public r(T d)
        {
            this.d = d;
        }

        /// <summary>
        /// La donnée retournée
        /// </summary>
        public T d { get; }
    }
}
