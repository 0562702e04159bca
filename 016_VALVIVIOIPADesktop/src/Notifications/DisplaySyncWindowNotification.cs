/*
 * Has no members; the type itself is the whole signal sent.
 */
namespace VALVIVIO.IPA.Desktop.Notifications
{
    public class DisplaySyncWindowNotification
    {
    }
}
