// Stand-in for the ShortBus package, not served by any registry here: only the members the code calls, written from its callers.
using System.Threading.Tasks;

namespace ShortBus
{
    /// <summary>A request answered synchronously by one IRequestHandler.</summary>
    public interface IRequest<TResponseData>
    {
    }

    /// <summary>A request answered asynchronously by one IAsyncRequestHandler.</summary>
    public interface IAsyncRequest<TResponseData>
    {
    }

    public interface IRequestHandler<TRequest, TResponseData>
    {
        TResponseData Handle(TRequest request);
    }

    public interface IAsyncRequestHandler<TRequest, TResponseData>
    {
        Task<TResponseData> HandleAsync(TRequest request);
    }

    public interface INotificationHandler<TNotification>
    {
        void Handle(TNotification notification);
    }

    public interface IAsyncNotificationHandler<TNotification>
    {
        Task HandleAsync(TNotification notification);
    }

    /// <summary>The response data of a request that gives nothing back.</summary>
    public sealed class UnitType
    {
    }
}
