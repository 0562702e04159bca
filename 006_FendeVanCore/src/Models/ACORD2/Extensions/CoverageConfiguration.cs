/*
 * Describes one coverage of a policy product: its product and type codes, optional benefit
 * settings, and a tree of child coverages in which each node is another CoverageConfiguration. The
 * constructor creates every collection and nested object, so a new instance can be walked and
 * added to without null checks. Only the nullable settings and the identifier start empty.
 */
using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    public class CoverageConfiguration
    {
        public CoverageConfiguration()
        {
            CaseTransactions = new List<TransactionConfiguration>();
            ChildCoverages = new List<CoverageConfiguration>();
            DividendOptionConfiguration = new DividendOptionConfiguration();
            this.PremiumOption = new AttributeValueItem();
        }
        
        public string ProductCode { get; set; }
        
        public CoverageType CoverageType { get; set; }

        public CoverageLivesType CoverageLivesType { get; set; }

        public CoverageProductCode CoverageProductCode { get; set; }

        /// <summary>
        /// Nullable, unlike CoverageProductCode above, so it stays null until a value is assigned.
        /// </summary>
        public CoverageProductCode? ParentCoverageProductCode { get; set; }

        #region permitted for public methods

        public MaturityBenefitOption? MaturityDuration { get; set; }

        public PremiumIncrease? DeathBenefitPctInc { get; set; }

        public BenefitPeriod? BenefitPeriod { get; set; }

        public PaymentMode? BenefitMode { get; set; }

        public bool RenewalProtectionBenefit { get; set; }

        public string ShortName { get; set; }

        public int? LevelTermPeriod { get; set; }

        public int? InitialGuaranteedPremiumPeriod { get; set; }
        
        public string COIRateBase { get; set; }

        public AttributeValueItem PremiumOption { get; set; }
        #endregion 

        #region messy code block
        public DividendOptionConfiguration DividendOptionConfiguration { get; set; }        

        public List<TransactionConfiguration> CaseTransactions { get; set; }

        /// <summary>
        /// Children start as an empty list, so a new node is a leaf and any walk down the tree
        /// stops there.
        /// </summary>
        public List<CoverageConfiguration> ChildCoverages { get; set; }

        /// <summary>
        /// Null until assigned; InsuredCoverageConfiguration keeps a non-nullable Guid under the
        /// same name.
        /// </summary>
        public Guid? CoverageConfigurationIdentifier { get; set; }

        #endregion    
        
    }
}
