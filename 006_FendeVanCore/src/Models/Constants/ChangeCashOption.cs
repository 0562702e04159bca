/*
 * Cash change timing, either earliest or at a specified point.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum ChangeCashOption
    {
        Earliest = 1,

        Specified = 2
    }
}
