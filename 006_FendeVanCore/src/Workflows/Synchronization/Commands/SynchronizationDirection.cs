/*
 * Defines two enums: one names the synchronization direction between local and remote, the other
 * names where an action takes place.
 */
namespace FendeVan.Core.Workflows.Synchronization.Commands
{
    public enum SynchronizationType
    {
        LocalToRemote,
        RemoteToLocal
    }
    public enum SynchronizationActionLocation
    {
        Local,
        Remote
    }
}
