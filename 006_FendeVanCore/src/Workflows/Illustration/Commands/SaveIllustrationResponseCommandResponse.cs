/*
 * Holds the result of saving an illustration response; the flag is the save helper's result and
 * stays false on a helper error.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Illustration.Commands
{
    public class SaveIllustrationResponseCommandResponse : CommandResponse
    {
        public bool IsSaveIllustrationSuccessful { get; set; }
    }
}
