/*
 * Carries a title, a message text and WPF MessageBox button and icon choices for a receiver to
 * display, plus the IsMessageBox and CloseAppAfter flags.
 */
using System.Windows;

namespace VALVIVIO.IPA.Desktop.Notifications
{
    /// <summary>
    /// Notification pour afficher une fenêtre	d'information.
    /// </summary>
    public class DisplayMessageNotification
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public bool IsMessageBox { get; set; }
        public bool CloseAppAfter { get; set; }
        public MessageBoxButton Bouton { get; set; }
        public MessageBoxImage Image { get; set; }
    }
}
