/*
 * Adds one concept-specific operation to the shared callback queue. It removes one fixed summary
 * message for the concept entity.
 */
using Common.Logging;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;
using Microsoft.AspNet.SignalR.Hubs;
using Newtonsoft.Json;
using System.Web;


namespace FendeVan.Clients.Quanedor.Web.Notifications.Concept
{
    public class NotificationConcept : Notification, INotificationConcept
    {
        public NotificationConcept() : base() { }

        public void RetirerMessageErreurGenerationConceptEtTrack()
        {
            // With no entity id, the queued id is "Concept__message.IPA0152", and it is sent
            // through the starts-with removal callback.
            this.RetirerMessageSommaire(IPAEntityType.Concept, null, "IPA0152");
        }
    }
}
