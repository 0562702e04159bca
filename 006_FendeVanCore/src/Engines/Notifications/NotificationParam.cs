namespace FendeVan.Core.Engines.Notifications
{
    /// <summary>
    /// Carries the payload and options for a hub notification.
    /// </summary>
    public class NotificationParam : BaseNotification
    {
        /// <summary>
        /// Get or set the full notification object
        /// </summary>
        public object NotificationObject { get; set; }

        /// <summary>
        /// Skip validation in DefaultWriteOnlyHubNotification <para/>
        /// If skipped, the policy data will not be validated before inserting into the DB. Default(false).
        /// </summary>
        public bool SkipValidation { get; set; }
    }
}
