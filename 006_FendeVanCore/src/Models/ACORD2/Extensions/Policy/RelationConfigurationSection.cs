/*
 * Holds two lists of Guid links, insured-to-coverage and insured-to-insured, which tie
 * configuration entries together by identifier rather than by object reference; both start empty.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2.Extensions.Policy
{
    public class RelationConfigurationSection
    {
        public RelationConfigurationSection()
        {
            InsuredCoverageConfigurationList = new List<InsuredCoverageConfiguration>();
            InsuredRelationConfigurationList = new List<InsuredRelationConfiguration>();
        }

        public List<InsuredCoverageConfiguration> InsuredCoverageConfigurationList { get; set; }

        public List<InsuredRelationConfiguration> InsuredRelationConfigurationList { get; set; }
    }
}
