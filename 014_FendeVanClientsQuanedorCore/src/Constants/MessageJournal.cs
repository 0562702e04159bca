/*
 * Holds two journal message key strings as constants for callers to share.
 */
namespace FendeVan.Clients.Quanedor.Core.Constants
{
    public class MessageJournal
    {
        public const string CoverageIdManquant = "Journal.0005";
        public const string EffectiveDateManquant = "Journal.0006";
    }
}
