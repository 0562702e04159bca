/*
 * Async request carrying the id of the eApp to lock.
 */
using ShortBus;

namespace FendeVan.EApp.Core.Commands.LockEApp
{
    public class LockEAppCommand : IAsyncRequest<LockEAppCommandResponse>
    {
        public int EAppId { get; set; }
    }
}
