/*
 * Combined result of the create-or-update flow; both flags start true, so a branch that leaves one
 * unset reports it as valid or unlocked.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class CreateOrUpdateEAppFromPoliciesCommandResponse : CommandResponse
    {
        public CreateOrUpdateEAppFromPoliciesCommandResponse()
        {
            IsIllustrationValid = true;
            IsEAppUnlocked = true;
        }
        public int EAppId { get; set; }
        public bool IsIllustrationValid { get; set; }
        public bool IsEAppUnlocked { get; set; }
    }
}
