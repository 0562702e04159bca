/*
 * Gathers everything configured for one policy product: product codes and market, default values,
 * limits, a single insured and coverage, rate, scenario and allocation options, transaction lists,
 * and both a PolicyConfiguration and a PolicyConfigurationSection. The constructor builds every
 * nested object and list, so none reads as null on a new instance. Presence therefore cannot be
 * judged by a null check; the Has flags start false and are kept apart from the objects they name.
 */
using FendeVan.Core.Models.ACORD2.Extensions.Policy;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Queries;
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    public class PolicyProductConfiguration
    {
        public PolicyProductConfiguration()
        {
            InsuredConfiguration = new InsuredConfiguration();
            InitializeInsuredsList = new List<InsuredConfiguration>();
            CoverageConfiguration = new CoverageConfiguration();
            LimitConfiguration = new LimitConfiguration();
            DefaultValuesConfiguration = new DefaultValuesConfiguration();
            InterestRateTypes = new List<InterestRateTypeItem>();
            EconomicScenarioTypes = new List<EconomicScenarioTypeItem>();
            AssetAllocationTypes = new List<AssetAllocationTypeItem>();
            TransactionConfigurationList = new List<TransactionConfiguration>();
            CaseTransactionConfigurationList = new List<CaseTransactionConfiguration>();
            PaymentModeMethProducts = new List<PaymentModeMethProduct>();
            RateConfigurationList = new List<RateConfiguration>();
            PolicyConfiguration = new PolicyConfiguration();
            CoverageConfigurationEntitiesList = new List<CoverageConfiguration>();

            //New Configuration
            PolicyConfigurationSection = new PolicyConfigurationSection();
        }

        #region permitted for public methods
        /// <summary>
        /// An int, whereas CoverageConfiguration.BenefitMode uses the PaymentMode enum; inside this
        /// class the property name matches that enum type.
        /// </summary>
        public int PaymentMode { get; set; }

        public PolicyProductGroupCode PolicyProductGroupCode { get; set; }

        public PolicyProductType PolicyProductType { get; set; }

        public BaseCoveragesQueryType BaseCoveragesQueryType { get; set; }


        public DefaultValuesConfiguration DefaultValuesConfiguration { get; set; }

        public LimitConfiguration LimitConfiguration { get; set; }

        public InsuredConfiguration InsuredConfiguration { get; set; }

        public CoverageConfiguration CoverageConfiguration { get; set; }

        public MarketType MarketType { get; set; }

        /// <summary>
        /// Each of these flags names an object or list this class creates, except
        /// HasAnnuityConfiguration, which has no annuity member here.
        /// </summary>
        public bool HasDefaultValuesConfiguration { get; set; } = false;
        public bool HasLimitConfiguration { get; set; } = false;
        public bool HasInsuredConfiguration { get; set; } = false;
        public bool HasCoverageConfiguration { get; set; } = false;
        public bool HasAnnuityConfiguration { get; set; } = false;
        public bool HasTransactionConfiguration { get; set; } = false;
        public bool HasCaseTransactionConfiguration { get; set; } = false;
        public bool HasRateConfiguration { get; set; } = false;

        public int MaturityAge { get; set; }

        public decimal DefaultMarginalTaxRate { get; set; }

        public string IllustrationServerFileId { get; set; }

        public decimal PrimaryRateProductInfoDefault { get; set; }
        #endregion

        #region messy code block     

        public List<PaymentModeMethProduct> PaymentModeMethProducts { get; set; }

        /// <summary>
        /// A list of insureds next to the single InsuredConfiguration above; both start empty and
        /// nothing here keeps them in step.
        /// </summary>
        public List<InsuredConfiguration> InitializeInsuredsList { get; set; }

        public List<InterestRateTypeItem> InterestRateTypes { get; set; }

        public List<EconomicScenarioTypeItem> EconomicScenarioTypes { get; set; }

        public List<AssetAllocationTypeItem> AssetAllocationTypes { get; set; }

        public List<TransactionConfiguration> TransactionConfigurationList { get; set; }

        /// <summary>
        /// Typed CaseTransactionConfiguration, unlike the obsolete list of the same name in
        /// DefaultValuesConfiguration, which holds TransactionConfiguration.
        /// </summary>
        public List<CaseTransactionConfiguration> CaseTransactionConfigurationList { get; set; }

        public List<RateConfiguration> RateConfigurationList { get; set; }

        /// <summary>
        /// Another coverage list, separate from the single CoverageConfiguration above and from the
        /// lists inside PolicyConfigurationSection.
        /// </summary>
        public List<CoverageConfiguration> CoverageConfigurationEntitiesList { get; set; }

        public PolicyConfiguration PolicyConfiguration { get; set; }

        //New Configuration
        public PolicyConfigurationSection PolicyConfigurationSection { get; set; }

        #endregion

    }
}
