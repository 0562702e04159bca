/*
 * Pushes an insured's birth date and two derived ages to a single SignalR connection after the
 * birth-date field changes. It reads the Insured from the notification and computes the age at
 * last birthday and the age nearest in days through the injected date tool. It then clears summary
 * messages whose key starts with the insured's birth-date adjustment prefix, and branches on
 * whether the notification carries adjustment messages. Both branches send the two ages. Only the
 * adjusted branch rewrites the date field, and only the other branch asks the client to refresh
 * the policyholder section.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Insureds.Extensions;
using Microsoft.AspNet.SignalR.Hubs;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Insureds.HubNotifications
{
    public class DateNaissanceInsuredFieldChangedNotificationHandler : IHubNotification<Insured>
    {
        private readonly IPostInsuredFieldChangedNotification _postInsuredFieldChangedNotificationHandler;
        private readonly IDateTool _dateTool;

        public DateNaissanceInsuredFieldChangedNotificationHandler(
            IPostInsuredFieldChangedNotification postInsuredFieldChangedNotificationHandler,
            IDateTool dateTool
            )
        {
            _postInsuredFieldChangedNotificationHandler = postInsuredFieldChangedNotificationHandler;
            _dateTool = dateTool;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // The cast assumes the notification object is an Insured; any other type throws
            // InvalidCastException before anything is sent.
            var insuredEntity = (Insured)notification.NotificationObject;

            var ageClientLastBirthday = insuredEntity.CalculatedAge(_dateTool, AgeCalculationMethod.AgeLastBirthday);
            var agePlusProche = insuredEntity.CalculatedAge(_dateTool, AgeCalculationMethod.AgeNearestInDays);

            // The key is the entity type, entity id and "AdjustBirthDate" joined by underscores,
            // e.g. Insured_42_AdjustBirthDate for id 42; prefix removal clears any earlier
            // birth-date adjustment message for this insured before new values go out.
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar($"{UIEnums.PlanDesignEntity.Insured}_{notification.EntityId}_{"AdjustBirthDate"}");

            // With adjustment messages the date field is rewritten from the entity, so the client
            // shows the stored value rather than what it sent.
            if (notification.AdjustmentMessages.Any())
            {
                if (insuredEntity.Participant.HasDateOfBirth &&
                    insuredEntity.Participant.DateOfBirth.HasValue)
                {
                    // The date is sent only when both flags hold. It is formatted with the app's
                    // short date pattern under a specific culture built from the current
                    // two-letter language, e.g. "fr" yields fr-FR rules.
                    hub.Clients.Client(notification.ConnectionId)
                       .SetFieldValueForClient(notification.EntityId, "_DateNaissance", insuredEntity.Participant.DateOfBirth.Value.ToString(LocalizationHelper.GetShortDateFormat(), CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.TwoLetterISOLanguageName)));
                }
                else
                {
                    // Without a usable date the field is blanked to an empty string, not left with
                    // the client's input.
                    hub.Clients.Client(notification.ConnectionId)
                       .SetFieldValueForClient(notification.EntityId, "_DateNaissance", "");
                }
                hub.Clients.Client(notification.ConnectionId)
                   .SetFieldValueForClient(notification.EntityId, "_Age", ageClientLastBirthday);
                hub.Clients.Client(notification.ConnectionId)
                   .SetFieldValueForClient(notification.EntityId, "_AgePlusProche", agePlusProche);
            }
            else
            {
                hub.Clients.Client(notification.ConnectionId)
                   .SetFieldValueForClient(notification.EntityId, "_Age", ageClientLastBirthday);
                hub.Clients.Client(notification.ConnectionId)
                   .SetFieldValueForClient(notification.EntityId, "_AgePlusProche", agePlusProche);
                // The policyholder section is refreshed only on the unadjusted path.
                hub.Clients.Client(notification.ConnectionId)
                   .RafraichirSectionPreneur();
            }

            // The null check lets the handler run when no post-change handler was injected.
            if (null != _postInsuredFieldChangedNotificationHandler)
            {
                // Awaited, so the shared post-change step for the DetailPrime section finishes
                // before this handler's task completes.
                await _postInsuredFieldChangedNotificationHandler.ExecuteNotification(hub, notification, UIEnums.CaseSummarySection.DetailPrime);
            }
        }
    }
}
