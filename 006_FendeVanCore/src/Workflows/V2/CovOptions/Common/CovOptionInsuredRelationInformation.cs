/*
 * Describes one insured linked to a cov option and the type of that link.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.Common;

namespace FendeVan.Core.Workflows.V2.CovOptions.Common
{
    public class CovOptionInsuredRelationInformation : ExtendedProperties
    {
        public int InsuredId { get; set; }

        public InsuredType InsuredType { get; set; }
    }
}
