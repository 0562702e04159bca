/*
 * Response for the set-sync-date command; it adds nothing to SynchronizationCommandResponse.
 */
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
    public class SyncSetSyncDateCommandResponse : SynchronizationCommandResponse
    {

    }
}
