/*
 * Exposes a WS-Addressing namespace URI, distinct from the 1.0 one, as a constant; the class
 * cannot be instantiated.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Constants
{
    public sealed class WSAddressing200408Constants
    {
        public const string NamespaceUri = "http://schemas.xmlsoap.org/ws/2004/08/addressing";

        private WSAddressing200408Constants()
        {
        }
    }
}
