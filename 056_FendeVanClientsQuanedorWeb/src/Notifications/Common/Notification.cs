/*
 * Queues client-side callbacks that update the validation summary, storing them for the current
 * HTTP request only. The list lives in HttpContext.Current.Items under "Callback" and is created
 * on first read. AjouterCallback adds a callback name with its arguments unless an equal entry is
 * already queued. For each validation message, a removal callback keyed on the message's entity
 * prefix is queued before the display callback, so the removal always comes first in the list.
 * Displaying a message needs an int stored in HttpContext.Current.Items["PolicyId"].
 */
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers.Business;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using AutoMapper;
using Microsoft.AspNet.SignalR.Hubs;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using ValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;


namespace FendeVan.Clients.Quanedor.Web.Notifications.Common
{
    public class Notification : INotification
    {
        /// <summary>
        /// Static, so one lock is shared by every instance and every request; it makes the
        /// duplicate check and the add in AjouterCallback a single step.
        /// </summary>
        private static readonly object _lockAjoutCallback = new object();

        private const string CallbackMessageSommaireDebutePar = "RetirerMessageSommaireDebutePar";
        private const string CallbackAfficherMessageSommaire = "AfficherMessageSommaire";

        public ICollection<CallbackInfo> ListeCallback
        {
            get
            {
                // Double-checked creation: a fast read, then a lock on Items and a second read, so
                // only one list is ever stored per request.
                var list = HttpContext.Current.Items["Callback"] as List<CallbackInfo>;
                if (list == null)
                {
                    lock (HttpContext.Current.Items)
                    {
                        list = HttpContext.Current.Items["Callback"] as List<CallbackInfo>;
                        if (list == null)
                        {
                            list = new List<CallbackInfo>();
                            HttpContext.Current.Items["Callback"] = list;
                        }
                    }
                }
                return list;
            }
        }

        protected Notification() { }

        public void AjouterMessagesValidation(List<ValidationMessage> listeMessage)
        {
            foreach (var mess in listeMessage)
            {
                this.RetirerMessageSommaireDebutePar(mess);
                this.AfficherMessageSommaire(mess);
            }
        }

        protected void AjouterCallback(string nom, params object[] args)
        {
            lock (_lockAjoutCallback)
            {
                // An entry is a duplicate only if its name matches and its arguments are equal
                // element by element, in the same order; such a call queues nothing.
                var callback = this.ListeCallback.FirstOrDefault(x => x.Nom == nom && x.Arguments.SequenceEqual(args));
                if (callback == null)
                {
                    this.ListeCallback.Add(new CallbackInfo() { Nom = nom, Arguments = args });
                }
            }
        }

        protected void RetirerMessageSommaireDebutePar(ValidationMessage message)
        {
            // Builds a prefix ending in an underscore: entity type X with id 12 gives "X_12_",
            // which covers every message of that entity.
            string msgId = string.Format("{0}_{1}_", message.EntityType, message.EntityId);
            this.AjouterCallback(CallbackMessageSommaireDebutePar, msgId);
        }

        protected void RetirerMessageSommaire(IPAEntityType typeEntite, int? idEntite, string noMessage)
        {
            // A null idEntite formats as empty, so (Concept, null, "IPA0152") gives
            // "Concept__message.IPA0152"; this id goes through the same starts-with callback.
            string msgId = string.Format("{0}_{1}_message.{2}", typeEntite, idEntite, noMessage);
            this.AjouterCallback(CallbackMessageSommaireDebutePar, msgId);
        }


        protected void AfficherMessageSommaire(ValidationMessage message)
        {
            CaseSummaryMessageViewModel msgSommaire = Mapper.Map<ValidationMessage, CaseSummaryMessageViewModel>(message);
            string msgId = msgSommaire.IdMessage;
            // The unboxing cast throws if "PolicyId" is missing or is not an int.
            int policyId = (int)HttpContext.Current.Items["PolicyId"];
            string html = ValidationBusinessHelper.GetValidationMessageViewFromValidationMessage(msgSommaire, policyId);

            // Only the part before the first '#' is sent as the id, so "A#B" becomes "A"; the HTML
            // is still rendered from the full mapped message.
            if (msgId.Contains("#"))
            {
                msgId = msgId.Split('#')[0];
            }
            this.AjouterCallback(CallbackAfficherMessageSommaire, msgId, html, msgSommaire.Severity.ToString());
        }
    }
}
