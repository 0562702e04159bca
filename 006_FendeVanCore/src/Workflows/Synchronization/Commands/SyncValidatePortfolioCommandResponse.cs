/*
 * Response for the validate-portfolio command; the helper sets the status and messages it
 * inherits.
 */
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
    public class SyncValidatePortfolioCommandResponse : SynchronizationCommandResponse
    {

    }
}
