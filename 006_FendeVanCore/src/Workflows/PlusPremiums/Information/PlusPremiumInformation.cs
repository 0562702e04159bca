using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PlusPremiums.Information {

    /// <summary>
    /// Top-up premium settings for one policy. The amounts are decimals so that currency values are
    /// not rounded through floating point.
    /// </summary>
    public class PlusPremiumInformation
    {
        public decimal MinAmount { get; set; }
        public decimal MaxAmount { get; set; }
        public decimal FirstYearAmount { get; set; }
        public bool PlusPremiumEnabled { get; set; }
        public bool PlusPremiumSectionVisible { get; set; }
        /// <summary>
        /// If model does not have a transaction of type x where amount>0 it will be null
        /// </summary>
        public Transaction PlusPremiumTransaction { get; set; }
        /// <summary>
        /// Lists the subtypes and end-unit modes the screen may offer, not the ones currently
        /// chosen.
        /// </summary>
        public List<TransactionSubType> AvailablePlusPremiumTypes { get; set; }
        public List<EndUnitMode> AvailableEndUnitModeTypes { get; set; }
    }

}
