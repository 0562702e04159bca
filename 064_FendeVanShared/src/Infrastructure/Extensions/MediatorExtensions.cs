using System.Threading.Tasks;
using ShortBus;

namespace FendeVan.Shared.Infrastructure.Extensions
{
    /// <summary>
    /// Sends a request and hands back its data, throwing the exception the handler raised instead
    /// of returning it inside the response.
    /// </summary>
    public static class MediatorExtensions
    {
        public static TResponseData RequestThrow<TResponseData>(this IMediator mediator, IRequest<TResponseData> request)
        {
            var response = mediator.Request(request);
            response.ThrowIfException();
            return response.Data;
        }

        public static async Task<TResponseData> RequestThrowAsync<TResponseData>(this IMediator mediator, IAsyncRequest<TResponseData> request)
        {
            var response = await mediator.RequestAsync(request);
            response.ThrowIfException();
            return response.Data;
        }
    }
}
