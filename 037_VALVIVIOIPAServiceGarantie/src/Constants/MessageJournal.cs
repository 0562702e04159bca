/*
 * String message codes for a missing coverage id or a missing effective date.
 */
namespace VALVIVIO.IPA.Service.Garantie.Constants
{
    public class MessageJournal
    {
        public const string CoverageIdManquant = "Journal.0005";
        public const string EffectiveDateManquant = "Journal.0006";
    }
}
