// Stand-in for the ShortBus package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace ShortBus
{
    /// <summary>
    /// Put on a handler's Handle or HandleAsync method: names the interceptors the mediator runs
    /// around it. An empty list runs none.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public abstract class RequestInterceptAttribute : Attribute
    {
        public abstract Type[] GetInterceptors();
    }

    /// <summary>
    /// Runs before and after a handler; the mediator resolves it through the dependency resolver
    /// and hands it the attribute that named it.
    /// </summary>
    public abstract class RequestInterceptor
    {
        public RequestInterceptAttribute RequestInterceptAttribute { get; set; }

        public virtual void BeforeInvoke(MethodInfo requestHandler, object request, Type requestType)
        {
        }

        public virtual void AfterInvoke(MethodInfo requestHandler, object request, Type requestType, object responseData)
        {
        }

        public virtual Task BeforeInvokeAsync(MethodInfo requestHandler, object request, Type requestType)
        {
            return Task.FromResult(0);
        }

        public virtual Task AfterInvokeAsync(MethodInfo requestHandler, object request, Type requestType, object responseData)
        {
            return Task.FromResult(0);
        }
    }
}
