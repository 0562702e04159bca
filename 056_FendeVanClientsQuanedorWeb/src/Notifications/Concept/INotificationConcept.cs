/*
 * Extends INotification with one extra step for concept notifications,
 * RetirerMessageErreurGenerationConceptEtTrack.
 */
using FendeVan.Clients.Quanedor.Web.Notifications.Common;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Concept
{
    public interface INotificationConcept : INotification
    {
        void RetirerMessageErreurGenerationConceptEtTrack();
    }
}
