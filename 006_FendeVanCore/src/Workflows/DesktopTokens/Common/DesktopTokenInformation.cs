/*
 * Pairs a stored desktop token with whether its expiration hash matched.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.DesktopTokens.Common
{
    public class DesktopTokenInformation
    {
        public DesktopToken DesktopToken { get; set; }
        public bool ExpirationDateHashValid { get; set; }
    }
}
