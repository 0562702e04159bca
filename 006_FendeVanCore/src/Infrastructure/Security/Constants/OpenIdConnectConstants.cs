/*
 * Holds one static string, ExternalCookie, that any code can reassign.
 */
namespace FendeVan.Core.Infrastructure.Security.Constants
{
    public class OpenIdConnectConstants
    {
        public static string OpenIdConnectExternalCookie = "ExternalCookie";
    }
}
