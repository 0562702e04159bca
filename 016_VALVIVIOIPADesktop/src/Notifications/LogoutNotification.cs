/*
 * Has no members; receiving an instance is the only signal it gives.
 */
namespace VALVIVIO.IPA.Desktop.Notifications
{
    public class LogoutNotification
    {
    }
}
