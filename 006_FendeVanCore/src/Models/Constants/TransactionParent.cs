/*
 * What a transaction belongs to; Policy is 0 and therefore the default.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum TransactionParent
    {
        Policy = 0,
        Annuity = 1,
        Coverage = 2
    }
}
