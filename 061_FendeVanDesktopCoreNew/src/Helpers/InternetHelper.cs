/*
 * Treats the machine as connected when a fixed host name resolves through DNS; any resolution
 * exception means not connected.
 */
using System.Net;

namespace FendeVan.Desktop.CoreNew.Helpers
{
    public class InternetHelper
    {
        public static bool Connected()
        {
            try
            {
                Dns.GetHostEntry("www.financial-group.example");
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
