/*
 * Exception carrying a list of service Messages and, optionally, the ReponseService it came from.
 * Messages is created on first read, so its getter returns null only after being explicitly set to
 * null.
 */
using System;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Types.Exceptions
{
    using FendeVan.Clients.Quanedor.Core.Types.Services;

    public class ServiceException : Exception
    {
        private List<Message> _messages;
        private ReponseService _reponseSource;

        public List<Message> Messages
        {
            get
            {
                if (this._messages == null)
                {
                    this._messages = new List<Message>();
                }
                return this._messages;
            }
            set
            {
                this._messages = value;
            }
        }

        public ReponseService ReponseSource
        {
            get
            {
                return this._reponseSource;
            }
        }

        #region Constructeurs

        /// <summary>
        /// Besides setting the base message, records the same text as an Erreur-severity Message.
        /// </summary>
        public ServiceException(string message) : base(message)
        {
            this.Messages.Add(new Message() { Description = message, Severite = global::FendeVan.Clients.Quanedor.Core.Types.Services.Message.SeveriteEnum.Erreur });
        }

        /// <summary>
        /// This constructor and the other non-string ones leave Exception.Message at its default
        /// text.
        /// </summary>
        public ServiceException(List<Message> messages)
        {
            this.Messages.AddRange(messages);
        }

        public ServiceException(Message messages)
        {
            this.Messages.Add(messages);
        }

        /// <summary>
        /// Leaves Messages empty; details are expected on ReponseSource.
        /// </summary>
        public ServiceException(ReponseService reponseSource)
        {
            this._reponseSource = reponseSource;
        }

        /// <summary>
        /// Chains to the single-Message constructor, then attaches the response.
        /// </summary>
        public ServiceException(ReponseService reponseSource, Message message) : this(message)
        {
            this._reponseSource = reponseSource;
        }

        #endregion Constructeurs
    }
}
