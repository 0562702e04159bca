// Stand-in for the Ninject.Extensions.Interception package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace Ninject.Extensions.Interception
{
    /// <summary>The intercepted call: its target, method and arguments.</summary>
    public interface IProxyRequest
    {
        object Target { get; }
        MethodInfo Method { get; }
        object[] Arguments { get; }
    }

    /// <summary>One call going through an interceptor.</summary>
    public interface IInvocation
    {
        IProxyRequest Request { get; }
        object ReturnValue { get; set; }

        /// <summary>Runs the rest of the call: the next interceptor, or the method itself.</summary>
        void Proceed();
    }

    public interface IInterceptor
    {
        void Intercept(IInvocation invocation);
    }

    /// <summary>
    /// Runs BeforeInvoke, then the call, then AfterInvoke with what the call gave. For a method
    /// that returns a Task, AfterInvoke runs once the task completes, with the task's result
    /// (null for a plain Task), and the caller awaits both.
    /// </summary>
    public abstract class AsyncInterceptor : IInterceptor
    {
        public void Intercept(IInvocation invocation)
        {
            BeforeInvoke(invocation);
            invocation.Proceed();
            if (invocation.ReturnValue is Task task)
            {
                var returnType = invocation.Request.Method.ReturnType;
                var resultType = returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>)
                    ? returnType.GetGenericArguments()[0]
                    : null;
                var continuation = typeof(AsyncInterceptor).GetMethod(resultType != null ? nameof(AfterTaskWithResult) : nameof(AfterTask), BindingFlags.NonPublic | BindingFlags.Instance);
                if (resultType != null) continuation = continuation.MakeGenericMethod(resultType);
                invocation.ReturnValue = continuation.Invoke(this, new object[] { invocation, task });
                return;
            }
            AfterInvoke(invocation, invocation.ReturnValue);
        }

        private async Task AfterTask(IInvocation invocation, Task task)
        {
            await task;
            AfterInvoke(invocation, null);
        }

        private async Task<T> AfterTaskWithResult<T>(IInvocation invocation, Task task)
        {
            var result = await (Task<T>)task;
            AfterInvoke(invocation, result);
            return result;
        }

        protected virtual void BeforeInvoke(IInvocation invocation)
        {
        }

        protected virtual void AfterInvoke(IInvocation invocation, object response)
        {
        }
    }
}
