using System;

namespace FendeVan.Desktop.CoreNew.Exceptions
{
    /// <summary>
    /// Exception lancée lorsqu'un problème est survenu dans un engin
    /// </summary>
    public class CommunicationException : Exception
    {
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public CommunicationException() 
        {}

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="message">Message de l'exception</param>
        public CommunicationException(string message) : base(message) 
        {}

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="format">Format du message</param>
        /// <param name="args">Liste des arguements du message.</param>
        public CommunicationException(string format, params object[] args) : base(string.Format(format, args))
        {}

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="message">Message de l'exception</param>
        /// <param name="innerException">Exception qui a provoqué l'erreur</param>
        public CommunicationException(string message, Exception innerException) : base(message, innerException) 
        {}

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="format">Format du message</param>
        /// <param name="innerException">Exception qui a provoqué l'erreur</param>
        /// <param name="args">Liste des arguements du message.</param>
        public CommunicationException(string format, Exception innerException, params object[] args) : base(string.Format(format, args), innerException)
        { }
    }
}
