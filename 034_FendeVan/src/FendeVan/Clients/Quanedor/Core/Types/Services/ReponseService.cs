using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Types.Services
{
    /// <summary>
    /// Base de toutes les réponses de la nouvelle architecture des services.
    /// </summary>
    public class ReponseService
    {
        /// <summary>
        /// Created on the first read of Messages, so that getter never returns null.
        /// </summary>
        private ICollection<Message> messages;

        /// <summary>
        /// Indique si l'appel du service a été un succès, complètement et sans problèmes.
        /// </summary>
        public bool EstSucces { get; set; }

        /// <summary>
        /// Collection contenant les messages pour l'utilisateur (voir Message).
        /// </summary>
        public ICollection<Message> Messages
        {
            // Lazily creates the list; setting null recreates a new empty list on the next read.
            get { return messages ?? (messages = new List<Message>()); }
            set
            {
                messages = value;
            }
        }
    }

    /// <summary>
    /// Variante des réponses de la nouvelle architecture des services pouvant retourner des données.
    /// </summary>
    /// <typeparam name="T">Type de données retournées.</typeparam>
    public class ReponseService<T> : ReponseService
    {
        /// <summary>
        /// Données retournées par le service.
        /// </summary>
        public T Donnees { get; set; }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ReponseService()
        {
        }

        /// <summary>
        /// Constructeur à partir d'une réponse service existante.
        /// </summary>
        /// <param name="source">réponse service existante</param>
        public ReponseService(ReponseService source)
        {
            // Copies the success flag and shares the same Messages collection; adding to one adds
            // to the other.
            this.EstSucces = source.EstSucces;
            // If source holds no list yet, reading Messages first creates one on source that both
            // then share.
            this.Messages = source.Messages;
        }
    }
}
