/*
 * Extends ILimitator with eight read-only integer limits: per-insured amount bounds, counts of
 * entreprises and preneurs, a total count, and minimum annual and modal premiums.
 */
using FendeVan.Core.Engines.Limitation.Limitators;

namespace FendeVan.Clients.Quanedor.Core.Engines.Limitation.Limitators
{
    public interface IIPAPolicyProductLimitator:ILimitator
    {
        int IPAMaxMontantOSParAssure { get; }
        int IPAMinMontantOSParAssure { get; }
        int MaxNbEntreprise { get; }
        int MaxNbPreneur { get; }
        int MaxNbTotal { get; }
        int MinNbPreneur { get; }
        int MinPrimeAnnuelle { get; }
        int MinPrimeModale { get; }
    }
}
