namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Notifications
{
    /// <summary>
    /// Configure l'ensemble des configurations de mappage pour les modèles de vues de l'application
    /// </summary>
    public static class NotificationConfiguration
    {
        /// <summary>
        /// Registers every notification map in the static global Mapper. It must run before any
        /// notification is mapped, or mapping those types fails.
        /// </summary>
        public static void Configure()
        {
            CoverageNotificationConfig.Configure();
            ParticipantNotificationConfig.Configure();
            ParticipationNotificationConfig.Configure();
            DepotNotificationConfig.Configure();
            OptionalBenefitNotificationConfig.Configure();
            PolicyNotificationConfig.Configure();
            EntityAddedOrRemovedNotificationConfig.Configure();
        }
    }
}
