/*
 * Holds product-wide default values: fees, ratings, benefit amounts, renewal years, rate-change
 * settings, and dividend and premium-offset settings. The constructor creates every list and
 * nested object, so each reads as empty rather than null on a new instance. The plain defaults are
 * non-nullable ints, decimals and strings, so an unset number reads as 0 and cannot be told apart
 * from a configured 0.
 */
using System;
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    public class DefaultValuesConfiguration
    {
        public DefaultValuesConfiguration()
        {
            CaseTransactionConfigurationList = new List<TransactionConfiguration>();
            InterestRateConfigurationList = new List<RateConfiguration>();
            PremiumOffsetConfiguration = new PremiumOffsetConfiguration();
            DividendOptionConfiguration = new DividendOptionConfiguration();
            DividendOptionConfigurationList = new List<DividendOptionConfiguration>();
            DividendScaleConfiguration = new DividendScaleConfiguration();
        }

        #region permitted for public methods

        public decimal DefaultPolicyFee { get; set; }

        /// <summary>
        /// Non-nullable here, while InsuredConfiguration.PermTableRating is int?, so only the
        /// per-insured value can show that nothing was set.
        /// </summary>
        public int PermTableRating { get; set; }

        public int TempFlatExtraDuration { get; set; }

        //Default values config properties
        public decimal DefaultADBBenefit { get; set; }

        public decimal DefaultBVPBenefit { get; set; }

        public decimal DefaultCTBBenefit { get; set; }

        public decimal DefaultGIBBenefit { get; set; }

        public decimal DefaultTermBenefit { get; set; }

        public string ShortNameTermOption { get; set; }

        public int InitialPremRenewYrs { get; set; }

        public int GuarInitRenewYrs { get; set; }

        public decimal DefaultMTR { get; set; }

        public string ChangeCOIRate { get; set; }

        public int ChangeCOIRateYear { get; set; }

        public int RPUChange { get; set; }

        public DividendScaleConfiguration DividendScaleConfiguration { get; set; }
        #endregion
                #region messy code block


        /// <summary>
        /// Marked Obsolete, so the compiler warns at each use, yet the constructor still creates it
        /// so reads do not meet null.
        /// </summary>
        [Obsolete]
        public List<TransactionConfiguration> CaseTransactionConfigurationList { get; set; }

        [Obsolete]
        public List<RateConfiguration> InterestRateConfigurationList { get; set; }

        public DividendOptionConfiguration DividendOptionConfiguration { get; set; }

        /// <summary>
        /// Kept alongside the single DividendOptionConfiguration above; both are created by the
        /// constructor and nothing here ties one to the other.
        /// </summary>
        public List<DividendOptionConfiguration> DividendOptionConfigurationList { get; set; }

        public PremiumOffsetConfiguration PremiumOffsetConfiguration { get; set; }

        #endregion

    }
}
