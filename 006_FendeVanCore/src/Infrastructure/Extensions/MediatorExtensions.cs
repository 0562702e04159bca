using System.Threading.Tasks;
using ShortBus;

namespace FendeVan.Core.Infrastructure.Extensions
{
    /// <summary>
    /// The form of the mediator calls that the client layer and the web use: the request is sent, the exception its handler raised
    /// is thrown, and the response itself is handed back (callers read its Data).
    /// </summary>
    public static class MediatorExtensions
    {
        public static Response<TResponseData> RequestThrow<TResponseData>(this IMediator mediator, IRequest<TResponseData> request)
        {
            var response = mediator.Request(request);
            response.ThrowIfException();
            return response;
        }

        public static async Task<Response<TResponseData>> RequestThrowAsync<TResponseData>(this IMediator mediator, IAsyncRequest<TResponseData> request)
        {
            var response = await mediator.RequestAsync(request);
            response.ThrowIfException();
            return response;
        }
    }
}
