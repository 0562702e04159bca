/*
 * Tax strategy timing: before or after tax, coded 1 and 2.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum TaxStrategy
    {
        Before = 1,
        After = 2
    }
}
