/*
 * Exposes the WS-SecureConversation namespace URI as a constant; the private constructor blocks
 * instantiation.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Constants
{
    public sealed class WSSecureConversationFeb2005Constants
    {
        public const string Namespace = "http://schemas.xmlsoap.org/ws/2005/02/sc";

        private WSSecureConversationFeb2005Constants()
        {
        }
    }
}
