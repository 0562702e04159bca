/*
 * Adds the policy's insureds, product lists, effective date and product family to the coverage
 * summary, and derives from them whether an insured may be added to or removed from this coverage.
 * Both derived properties call Count() on InsuredCoveragesIds, and PeutAjouterAssure also on
 * Insureds, so these lists must be set before the branches that use them are reached.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries
{
    public class CoverageQueryInfo : IPA_CoverageInformation
    {
        public List<InsuredMiniInformation> Insureds { get; set; }

        public List<CoverageProductInfo> CoverageProducts { get; set; }
        public List<CoverageProductInfo> ApplicableCoverageProducts { get; set; }


        public System.DateTime? EffectiveDate { get; set; }

        public PolicyProductType Famille { get; set; }

        /// <summary>
        /// True only for the two families handled below, when fewer insureds are covered than exist
        /// on the policy and the lives type's cap is not yet reached; any other family or lives
        /// type falls through to false.
        /// </summary>
        public bool PeutAjouterAssure
        {
            get
            {
                switch (Famille)
                {
                    case PolicyProductType.IPA_ACCIDENTRETAIL:
                        {
                            switch (CoverageLivesType)
                            {
                                case CoverageLivesType.Single:
                                    return false;
                                case CoverageLivesType.JointFirstToDie:
                                    // Joint first-to-die allows at most 5 covered insureds: with 4
                                    // covered and 6 on the policy, 4<6 and 4<5 gives true; once 5
                                    // are covered the result is false.
                                    if (InsuredCoveragesIds.Count() < Insureds.Count() && InsuredCoveragesIds.Count() < 5)
                                        return true;
                                    else
                                        break;
                            }
                            break;
                        }
                   
                    case PolicyProductType.IPA_SIRET:

                        switch (CoverageLivesType)
                        {
                            case CoverageLivesType.Single:
                                return false;
                            case CoverageLivesType.JointFirstToDie:
                                if (InsuredCoveragesIds.Count() < Insureds.Count() && InsuredCoveragesIds.Count() < 5)
                                    return true;
                                else
                                    break;

                            // Delegue and Tiers cap at 2 covered insureds, so with 1 covered and 3
                            // on the policy the result is true, and with 2 covered it is false.
                            case CoverageLivesType.Delegue:
                                if (InsuredCoveragesIds.Count() < Insureds.Count() && InsuredCoveragesIds.Count() < 2)
                                    return true;
                                else
                                    break;
                            case CoverageLivesType.Tiers:
                                if (InsuredCoveragesIds.Count() < Insureds.Count() && InsuredCoveragesIds.Count() < 2)
                                    return true;
                                else
                                    break;
                        }
                        break;
                }
                return false;
            }
            
        }
        public bool PeutRetirerAssure
        {
            get
            {
                // Removal is refused for single-life coverage and otherwise allowed only while
                // more than 2 insureds are covered, whatever the family: 3 covered gives true, 2
                // gives false.
                if (CoverageLivesType == CoverageLivesType.Single)
                    return false;
                else
                    return InsuredCoveragesIds.Count() > 2;
            }
        }
    }
}
