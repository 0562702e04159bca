/*
 * Null-tolerant checks on desktop tokens: since extension methods are static calls, IsNull and the
 * expiry checks can run on a null reference, and each expiry check returns false for null. Both
 * the soft and hard limits are compared with the current UTC time.
 */
using System;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.DesktopTokens.Common;

namespace FendeVan.Desktop.CoreNew.Extensions
{
    public static class DesktopTokenExtension
    {
        public static bool IsNull(this DesktopToken desktopToken) 
        {
            return desktopToken == null;
        }

        public static bool HasExpired(this DesktopToken desktopToken)
        {
            return !desktopToken.IsNull() 
                   && DateTime.UtcNow > desktopToken.ExpirationDateHardLimit;
        }

        public static bool SoftLimitAtteinte(this DesktopToken desktopToken)
        {
            return !desktopToken.IsNull()
                   &&  DateTime.UtcNow > desktopToken.ExpirationDateSoftLimit;
        }

        public static bool IsNullOrHasExpired(this DesktopToken desktopToken)
        {
            return desktopToken.IsNull() || desktopToken.HasExpired();
        }

        public static bool IsValid(this DesktopTokenInformation desktopToken)
        {
            // Null counts as invalid; otherwise validity rests only on the token's own
            // ExpirationDateHashValid flag.
            return desktopToken != null && desktopToken.ExpirationDateHashValid;
        }
    }
}
