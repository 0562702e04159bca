/*
 * Decides whether a jurisdiction code passes a list of jurisdiction approvals by matching it
 * against each approval's tc attribute. It is bound under the name "Jurisdiction" so it can be
 * resolved by that name.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;
using System.Linq;
using System.Reflection;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Jurisdictions.Filters
{
    [Bind("Jurisdiction")]
    public class JurisdictionFilter : IJurisdictionApprovalFilter<string>
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Implementation of IJurisdictionApprovalFilter<string>

        public bool IsApplicable(IList<JurisdictionApproval> jurisdictionApprovalList, string jurisdiction)
        {
            // A blank jurisdiction or an empty approval list imposes no restriction, so the filter
            // passes.
            if (string.IsNullOrWhiteSpace(jurisdiction) || !jurisdictionApprovalList.Any())
                return true;

            return jurisdictionApprovalList.Any(ja => jurisdiction.Equals(ja.Jurisdiction.Attributes.tc));
        }

        #endregion
    }
}
