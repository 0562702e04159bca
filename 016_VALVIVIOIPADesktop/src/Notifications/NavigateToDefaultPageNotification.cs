namespace VALVIVIO.IPA.Desktop.Notifications
{
    /// <summary>
    /// Notification for navigating to default page
    /// </summary>
    public class NavigateToDefaultPageNotification
    {
        /// <summary>
        /// Closes all pages except portfolio page
        /// </summary>
        public bool CloseAllTabsExceptFirst { get; set; }
    }
}
