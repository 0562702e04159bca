/*
 * Extends the base update command with an integer policy identifier.
 */
using FendeVan.Core.Workflows.Common.Commands;

namespace FendeVan.Core.Workflows.Common.Commands
{
    public class IllustrationBaseUpdateCommand : BaseUpdateCommand
    {
        public int PolicyId { get; set; }
    }
}
