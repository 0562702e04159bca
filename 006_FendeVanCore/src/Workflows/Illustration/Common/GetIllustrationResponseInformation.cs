/*
 * Adds nothing to IllustrationResponseInformation and reuses its policy, response key and level.
 */
using FendeVan.Core.Workflows.Illustration.Common;

namespace FendeVan.Core.Workflows.Illustration.Common
{
    public class GetIllustrationResponseInformation : IllustrationResponseInformation
    {
    }
}
