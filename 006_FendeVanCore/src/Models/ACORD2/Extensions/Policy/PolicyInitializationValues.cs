/*
 * Carries lists of insured, coverage, coverage-option and transaction configurations plus a
 * relation section, each created empty by the constructor. Coverage options reuse the
 * CoverageConfiguration type, so an option can hold every coverage setting, child coverages
 * included.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.ACORD2.Extensions;


namespace FendeVan.Core.Models.ACORD2.Extensions.Policy
{
    public class PolicyInitializationValues
    {
        public PolicyInitializationValues()
        {
            InsuredConfigurationList = new List<InsuredConfiguration>();
            CoverageConfigurationList = new List<CoverageConfiguration>();
            CovOptionConfigurationList = new List<CoverageConfiguration>();
            TransactionConfigurationList = new List<TransactionConfiguration>();
            RelationConfigurationSection = new RelationConfigurationSection();
        }

        public List<InsuredConfiguration> InsuredConfigurationList { get; set; }

        public List<CoverageConfiguration> CoverageConfigurationList { get; set; }

        public List<CoverageConfiguration> CovOptionConfigurationList { get; set; }

        public List<TransactionConfiguration> TransactionConfigurationList { get; set; }

        public RelationConfigurationSection RelationConfigurationSection { get; set; }
    }
}
