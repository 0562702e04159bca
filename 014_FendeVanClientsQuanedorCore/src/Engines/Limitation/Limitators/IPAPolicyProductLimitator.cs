/*
 * Adds IPA-specific limits on top of the base policy-product limitator, reading them from the
 * product's limit configuration. The constructor resolves that configuration once, and each
 * property then reads its value from it, returning 0 when no configuration is set.
 */
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;

namespace FendeVan.Clients.Quanedor.Core.Engines.Limitation.Limitators
{
    public class IPAPolicyProductLimitator : FendeVan.Core.Engines.Limitation.Limitators.PolicyProductLimitator, IIPAPolicyProductLimitator
    {
        /// <summary>
        /// No configuration is resolved here, so all eight IPA limits read as 0.
        /// </summary>
        public IPAPolicyProductLimitator()
        {

        }

        public IPAPolicyProductLimitator(PolicyProduct policyProduct)
            : base(policyProduct)
        {
            // The extension must be a PolicyProductOLifEExtension. The as cast gives null when the
            // configuration is another type or is flagged absent, so the limits then fall back to
            // 0.
            LimitConfiguration = ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration.HasLimitConfiguration ?
                ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration.LimitConfiguration as IPALimitConfiguration : null;
        }

        private IPALimitConfiguration LimitConfiguration { get; set; }

        /// <summary>
        /// With no configuration, MaxNbTotal and the other limits below all yield 0 through the ??
        /// fallback.
        /// </summary>
        public int MaxNbEntreprise => LimitConfiguration?.MaxNbEntreprise ?? 0;

        public int MaxNbTotal => LimitConfiguration?.MaxNbTotal ?? 0;

        public int MaxNbPreneur => LimitConfiguration?.MaxNbPreneur ?? 0;

        public int MinNbPreneur => (LimitConfiguration?.MinNbPreneur) ?? 0;

        public int MinPrimeModale => LimitConfiguration?.MinPrimeModale ?? 0;

        public int MinPrimeAnnuelle => LimitConfiguration?.MinPrimeAnnuelle ?? 0;

        public int IPAMinMontantOSParAssure => LimitConfiguration?.IPAMinMontantOSParAssure ?? 0;

        public int IPAMaxMontantOSParAssure => LimitConfiguration?.IPAMaxMontantOSParAssure ?? 0;
    }
}
