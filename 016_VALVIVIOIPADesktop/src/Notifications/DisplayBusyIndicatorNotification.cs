/*
 * Carries one flag, Show, telling a receiver to show or hide.
 */
using System.Windows;

namespace VALVIVIO.IPA.Desktop.Notifications
{
    public class DisplayBusyIndicatorNotification
    {
        public bool Show { get; set; }
    }
}
