namespace FendeVan.Clients.Quanedor.Core.Types.Services
{
    /// <summary>
    /// Message simple de feedback, qui est renvoyé dans les réponses des services.
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Texte du message.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gravité du message.
        /// </summary>
        public SeveriteEnum Severite { get; set; }

        /// <summary>
        /// Information supplémentaire du message. Varie en fonction du message. Base de tout type de message complexe possible.
        /// </summary>
        public object ExtraInfo { get; set; }

        // Doit rester public pour l'intéroperabilité JSON
        /// <summary>
        /// Liste des gravités possible.
        /// </summary>
        public enum SeveriteEnum
        {
            /// <summary>
            /// Avertissement is 0, so an unset severity reads as a warning rather than info.
            /// </summary>
            Avertissement = 0,
            Information = 1,
            Erreur = 2,
            Critique = 3,
            ErreurValidation = 4,
        }
    }
}
