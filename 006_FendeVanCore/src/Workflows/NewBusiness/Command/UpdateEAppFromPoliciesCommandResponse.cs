/*
 * Result of updating an eApp from policies. Both flags start true, so a handler sets only the one
 * that failed, and EAppId defaults to 0.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class UpdateEAppFromPoliciesCommandResponse : CommandResponse
    {

        public UpdateEAppFromPoliciesCommandResponse()
        {
            IsIllustrationValid = true;
            IsEAppUnlocked = true;
        }
        public int EAppId { get; set; }

        public bool IsIllustrationValid { get; set; }

        public bool IsEAppUnlocked { get; set; }
    }
}
