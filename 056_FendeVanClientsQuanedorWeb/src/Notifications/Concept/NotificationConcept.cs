using Common.Logging;
using VALVIVIO.IPA.Service.Exigence.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Engines.FinancialNeedsAnalysis;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Cache;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.ViewsModelHelper;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core;
using FendeVan.Core.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Events;
using FendeVan.Core.Types;
using FendeVan.Core.Types.LegacyContracts;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Validation.HubValidations;
using FendeVan.Core.Workflows.Validation.Validators.ApplicationClientValidation;
using FendeVan.Core.Workflows.Validation.Validators.ValidationGroups.Concepts;
using FendeVan.ExceptionHandling.Exceptions;
using FendeVan.Framework.Infrastructure.Codes;
using FendeVan.Framework.Infrastructure.ExceptionManagement.Messages;
using FendeVan.Framework.Infrastructure.Logging;
using FendeVan.Framework.Infrastructure.Queue;
using FendeVan.Framework.Infrastructure.RuleEngine;
using FendeVan.Framework.Infrastructure.RuleEngine.Tasks;
using FendeVan.Framework.Infrastructure.Utilities;
using FendeVan.Framework.Security;
using FendeVan.Product.Engine.Contracts.Messages.Concepts;
using FendeVan.Product.Engine.Contracts.Messages.ForecastingScenario;
using FendeVan.Product.Web.Notifications.Concepts.Notification;
using Microsoft.AspNet.SignalR.Hubs;
using Newtonsoft.Json;
using System.Web;
using EventCore = FendeVan.Core.Models.Events.Core;


namespace FendeVan.Clients.Quanedor.Web.Notifications.Concept
{
    /// <summary>
    /// Concept-level notification. It only queues client callbacks through the base class's
    /// per-request list.
    /// </summary>
    public class NotificationConcept : Notification, INotificationConcept
    {
        public NotificationConcept() : base() { }

        /// <summary>
        /// Clears the concept summary message numbered IPA0152.
        /// </summary>
        public void RetirerMessageErreurGenerationConceptEtTrack()
        {
            // With a null entity id, string.Format leaves that slot empty, so the id is
            // "Concept__message.IPA0152" with a double underscore.
            this.RetirerMessageSommaire(IPAEntityType.Concept, null, "IPA0152");
        }
    }
}
