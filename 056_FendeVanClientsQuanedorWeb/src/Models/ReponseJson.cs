namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Enveloppe JSON de la réponse d'une action (ex. : new ReponseJson&lt;bool&gt;(true) pour un succès)
    /// </summary>
    /// <typeparam name="T">Type de la donnée retournée</typeparam>
    public class ReponseJson<T>
    {
        /// <summary>
        /// Enveloppe la donnée retournée
        /// </summary>
        public ReponseJson(T donnee)
        {
            this.d = donnee;
        }

        /// <summary>
        /// La donnée retournée
        /// </summary>
        public T d { get; }
    }
}
