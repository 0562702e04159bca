/*
 * Synchronous request (IRequest, not IAsyncRequest) carrying one eApp id.
 */
using ShortBus;

namespace FendeVan.Shared.EApp.Commands.UnlockEApp
{
    public class UnlockEAppCommand: IRequest<UnlockEAppCommandResponse>
    {
        public int EAppId { get; set; }
    }
}
