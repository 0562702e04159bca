/*
 * Groups a policy's insured, coverage, coverage-option and transaction configurations with their
 * relation links, and nests a PolicyInitializationValues that carries the same four lists and a
 * relation section again. The constructor creates every member empty, and the two sets start as
 * separate objects, so an entry added to one does not show in the other.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2.Extensions.Policy
{
    public class PolicyConfigurationSection
    {
        public PolicyConfigurationSection()
        {
            PolicyInitializationValues = new PolicyInitializationValues();
            InsuredConfigurationList = new List<InsuredConfiguration>();
            CoverageConfigurationList = new List<CoverageConfiguration>();
            CovOptionConfigurationList = new List<CoverageConfiguration>();
            TransactionConfigurationList = new List<TransactionConfiguration>();
            RelationConfigurationSection = new RelationConfigurationSection();
        }

        public PolicyInitializationValues PolicyInitializationValues { get; set; }

        public List<InsuredConfiguration> InsuredConfigurationList { get; set; }

        public List<CoverageConfiguration> CoverageConfigurationList { get; set; }

        public List<CoverageConfiguration> CovOptionConfigurationList { get; set; }

        public List<TransactionConfiguration> TransactionConfigurationList { get; set; }

        public RelationConfigurationSection RelationConfigurationSection { get; set; }

    }
}
