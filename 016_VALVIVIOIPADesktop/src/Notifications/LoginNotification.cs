namespace VALVIVIO.IPA.Desktop.Notifications
{
    public class LoginNotification
    {
        /// <summary>
        /// Indicates if we are resetting cookies of cef on login
        /// </summary>
        public bool ClearCookies { get; set; }

        /// <summary>
        /// Whether a tab is opened as part of the login.
        /// </summary>
        public bool CreateTab { get; set; }


    }
}
