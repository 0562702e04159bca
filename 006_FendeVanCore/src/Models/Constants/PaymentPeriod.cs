/*
 * Payment period choices coded 1 to 4, whether by years or to an age.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum PaymentPeriod
    {
        For10Years = 1,
        For15Years = 2,
        ToAge75 = 3,
        ToAge100 = 4
    }
}
