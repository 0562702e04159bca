/*
 * Exposes the WS-Addressing 1.0 namespace URI as a constant; the class cannot be instantiated.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Constants
{
    public sealed class WSAddressing10Constants
    {
        public const string NamespaceUri = "http://www.w3.org/2005/08/addressing";

        private WSAddressing10Constants()
        {
        }
    }
}
