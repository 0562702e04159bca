/*
 * Holds a single Show flag; true asks for display, false for hiding.
 */
namespace VALVIVIO.IPA.Desktop.Notifications
{
    public class DisplayCancelButtonNotification
    {
        public bool Show { get; set; }
    }
}
