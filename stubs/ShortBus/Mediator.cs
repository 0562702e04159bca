// Stand-in for the ShortBus package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace ShortBus
{
    public interface IMediator
    {
        Response<TResponseData> Request<TResponseData>(IRequest<TResponseData> request);
        Task<Response<TResponseData>> RequestAsync<TResponseData>(IAsyncRequest<TResponseData> request);
        Response Notify<TNotification>(TNotification notification);
        Task<Response> NotifyAsync<TNotification>(TNotification notification);
    }

    /// <summary>
    /// Sends a request to the one handler the dependency resolver gives for its type, and a
    /// notification to every handler of it. Nothing is thrown: a failure comes back in the
    /// Response's Exception.
    /// </summary>
    public class Mediator : IMediator
    {
        private readonly IDependencyResolver _dependencyResolver;

        public Mediator(IDependencyResolver dependencyResolver)
        {
            _dependencyResolver = dependencyResolver;
        }

        public virtual Response<TResponseData> Request<TResponseData>(IRequest<TResponseData> request)
        {
            var response = new Response<TResponseData>();
            try
            {
                var handlerType = typeof(IRequestHandler<,>).MakeGenericType(request.GetType(), typeof(TResponseData));
                var handler = GetHandler(handlerType);
                var method = handlerType.GetMethod(nameof(IRequestHandler<object, object>.Handle));
                var implementation = ImplementationOf(handler, handlerType, method);
                var interceptors = GetInterceptors(implementation);
                foreach (var interceptor in interceptors)
                {
                    interceptor.BeforeInvoke(implementation, request, request.GetType());
                }
                response.Data = (TResponseData)Invoke(method, handler, request);
                foreach (var interceptor in interceptors)
                {
                    interceptor.AfterInvoke(implementation, request, request.GetType(), response.Data);
                }
            }
            catch (Exception e)
            {
                response.Exception = e;
            }
            return response;
        }

        public virtual async Task<Response<TResponseData>> RequestAsync<TResponseData>(IAsyncRequest<TResponseData> request)
        {
            var response = new Response<TResponseData>();
            try
            {
                var handlerType = typeof(IAsyncRequestHandler<,>).MakeGenericType(request.GetType(), typeof(TResponseData));
                var handler = GetHandler(handlerType);
                var method = handlerType.GetMethod(nameof(IAsyncRequestHandler<object, object>.HandleAsync));
                var implementation = ImplementationOf(handler, handlerType, method);
                var interceptors = GetInterceptors(implementation);
                foreach (var interceptor in interceptors)
                {
                    await interceptor.BeforeInvokeAsync(implementation, request, request.GetType());
                }
                response.Data = await (Task<TResponseData>)Invoke(method, handler, request);
                foreach (var interceptor in interceptors)
                {
                    await interceptor.AfterInvokeAsync(implementation, request, request.GetType(), response.Data);
                }
            }
            catch (Exception e)
            {
                response.Exception = e;
            }
            return response;
        }

        public virtual Response Notify<TNotification>(TNotification notification)
        {
            var response = new Response();
            var exceptions = new List<Exception>();
            try
            {
                foreach (var handler in _dependencyResolver.GetInstances<INotificationHandler<TNotification>>().ToList())
                {
                    try
                    {
                        handler.Handle(notification);
                    }
                    catch (Exception e)
                    {
                        exceptions.Add(e);
                    }
                }
            }
            catch (Exception e)
            {
                exceptions.Add(e);
            }
            response.Exception = Combine(exceptions);
            return response;
        }

        public virtual async Task<Response> NotifyAsync<TNotification>(TNotification notification)
        {
            var response = new Response();
            var exceptions = new List<Exception>();
            try
            {
                foreach (var handler in _dependencyResolver.GetInstances<IAsyncNotificationHandler<TNotification>>().ToList())
                {
                    try
                    {
                        await handler.HandleAsync(notification);
                    }
                    catch (Exception e)
                    {
                        exceptions.Add(e);
                    }
                }
            }
            catch (Exception e)
            {
                exceptions.Add(e);
            }
            response.Exception = Combine(exceptions);
            return response;
        }

        /// <summary>One failing handler gives its own exception; several give an AggregateException of them.</summary>
        private static Exception Combine(List<Exception> exceptions)
        {
            if (exceptions.Count == 0) return null;
            return exceptions.Count == 1 ? exceptions[0] : new AggregateException(exceptions);
        }

        private object GetHandler(Type handlerType)
        {
            var handler = _dependencyResolver.GetInstance(handlerType);
            if (handler == null)
            {
                throw new InvalidOperationException($"No handler is registered for {handlerType}.");
            }
            return handler;
        }

        /// <summary>The handler class's own method, which carries the interceptor attributes.</summary>
        private static MethodInfo ImplementationOf(object handler, Type handlerType, MethodInfo interfaceMethod)
        {
            var map = handler.GetType().GetInterfaceMap(handlerType);
            var index = Array.IndexOf(map.InterfaceMethods, interfaceMethod);
            return index >= 0 ? map.TargetMethods[index] : interfaceMethod;
        }

        private List<RequestInterceptor> GetInterceptors(MethodInfo method)
        {
            var interceptors = new List<RequestInterceptor>();
            foreach (RequestInterceptAttribute attribute in method.GetCustomAttributes(typeof(RequestInterceptAttribute), true))
            {
                foreach (var interceptorType in attribute.GetInterceptors())
                {
                    var interceptor = (RequestInterceptor)_dependencyResolver.GetInstance(interceptorType);
                    interceptor.RequestInterceptAttribute = attribute;
                    interceptors.Add(interceptor);
                }
            }
            return interceptors;
        }

        private static object Invoke(MethodInfo method, object handler, object request)
        {
            try
            {
                return method.Invoke(handler, new[] { request });
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
