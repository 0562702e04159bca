/*
 * Adds no members to CommandResponse, so results travel only through the base type.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Illustration.Commands
{
    public class RunPartialIllustrationCommandResponse : CommandResponse
    {
    }
}
