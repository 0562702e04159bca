using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Infrastructure.ShortBus
{
    /// <summary>
    /// Passing true to StackNotifications holds notifications instead of sending them.
    /// NotifyAllAsync then sends the held ones.
    /// </summary>
    public interface IFendeVanMediator : IMediator
    {
        /// <summary>
        /// Sets the ability to stop notifications
        /// </summary>
        /// <param name="stackNotifications">Stack the notifications</param>
        void StackNotifications(bool stackNotifications);

        /// <summary>
        /// Gets or sets the value, whether to throw exception when fired
        /// </summary>
        bool ThrowOnException { get; set; }

        /// <summary>
        /// Notifies all async
        /// </summary>
        Task<Response> NotifyAllAsync();
    }
}
