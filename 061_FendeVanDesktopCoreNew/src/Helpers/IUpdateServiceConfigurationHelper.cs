/*
 * Supplies the update service's application tag, soft and hard limit delays in days, and the
 * updater path.
 */
namespace FendeVan.Desktop.CoreNew.Helpers
{
    public interface IUpdateServiceConfigurationHelper
    {
        string GetApplicationTag();
        int GetExpirationDateSoftLimitDelayInDays();
        int GetExpirationDateHardLimitDelayInDays();
        string GetUpdaterExecutablePath();
    }
}
