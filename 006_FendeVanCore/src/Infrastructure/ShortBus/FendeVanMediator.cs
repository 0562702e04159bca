/*
 * A ShortBus mediator that can defer notifications and can throw on failed responses. When the
 * notification repository's StackNotifications flag is set, Notify and NotifyAsync store each
 * notification instead of sending it. NotifyAllAsync later sends every stored notification and
 * merges their errors. The repository is resolved through the layered kernel on each call, so the
 * flag and the stored items persist only if the kernel returns the same instance each time.
 * ThrowOnException makes request and notify results throw instead of carrying the error.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Types;
using log4net;
using ShortBus;

namespace FendeVan.Core.Infrastructure.ShortBus
{
    /// <summary>
    /// Mediator implementation on top of ShortBus with support for Ninject layered context based on Product Context
    /// </summary>
    public class FendeVanMediator : Mediator, IFendeVanMediator
    {
        #region Private Fields

        private readonly IDependencyResolver _dependencyResolver;

        private readonly IFendeVanKernel _kernel;

        /// <summary>
        /// Considers exceptions to be an error. Throws an exception for handling or logging.
        /// </summary>
        /// <value>
        /// Whether we should throw the exception.
        /// </value>
        public bool ThrowOnException { get; set; }

        private readonly ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the Mediator class.
        /// </summary>
        /// <param name="dependencyResolver">The dependency resolver to use to resolve handlers.</param>
        /// <param name="kernel"></param>
        public FendeVanMediator(IDependencyResolver dependencyResolver, IFendeVanKernel kernel) : base(dependencyResolver)
        {
            _dependencyResolver = dependencyResolver;
            _kernel = kernel;
            // A missing or unparseable "Mediator:ThrowOnException" setting leaves ThrowOnException
            // at false.
            bool throwOnException;
            if (bool.TryParse(ConfigurationManager.AppSettings["Mediator:ThrowOnException"], out throwOnException))
            {
                ThrowOnException = throwOnException;
            }
        }
        #endregion

        #region Notify/NotifyAsync

        public async Task<Response> NotifyAsync<TNotification>(TNotification notification)
        {
            // Stacking skips the handlers and returns an empty Response, so ThrowOnException does
            // not apply to stored notifications.
            if (_kernel.Get<INotificationRepository>().StackNotifications)
            {
                // The notification must implement INotification, or this cast throws
                // InvalidCastException.
                StackNotification((INotification)notification);
                return new Response();
            }
            var response = await base.NotifyAsync<TNotification>(notification);
            if (ThrowOnException)
            {
                response.ThrowIfException();
            }
            return response;
        }

        public Response Notify<TNotification>(TNotification notification)
        {
            // Uses the same stacking rule as NotifyAsync, but dispatches synchronously when
            // stacking is off.
            if (_kernel.Get<INotificationRepository>().StackNotifications)
            {
                StackNotification((INotification)notification);
                return new Response();
            }
            var response = base.Notify(notification);
            if (ThrowOnException)
            {
                response.ThrowIfException();
            }
            return response;
        }

        public async Task<Response> NotifyAllAsync()
        {
            var notificationTasks = new List<Task<Response>>();
            foreach (var notification in _kernel.Get<INotificationRepository>().GetAll())
            {
                // The dynamic cast binds TNotification to each notification's runtime type, so the
                // base mediator looks up handlers for the concrete type and not for object.
                notificationTasks.Add(BaseNotifyAsync((dynamic)notification));
            }
            // All stored notifications run concurrently. Every non-null response Exception is
            // gathered into one AggregateException, and with none the result is an empty Response.
            var response = await Task.WhenAll(notificationTasks).ContinueWith(task =>
            {
                var exceptions = task.Result.Where(x => x.Exception != null).Select(x => x.Exception);
                var aggregatedResponse = new Response();
                if (exceptions.Any())
                {
                    aggregatedResponse.Exception = new AggregateException(exceptions);
                }
                return aggregatedResponse;
            });
            if (ThrowOnException)
            {
                response.ThrowIfException();
            }
            return response;
        }
        #endregion

        #region Request/RequestAsync

        /// <summary>
        /// Overrides the base Request so that ThrowOnException also applies to synchronous
        /// requests.
        /// </summary>
        public override Response<TResponseData> Request<TResponseData>(IRequest<TResponseData> request)
        {
            var response = base.Request<TResponseData>(request);
            if (ThrowOnException)
            {
                response.ThrowIfException();
            }
            return response;
        }

        public async Task<Response<TResponseData>> RequestAsync<TResponseData>(IAsyncRequest<TResponseData> request)
        {
            var response = await base.RequestAsync<TResponseData>(request);
            if (ThrowOnException)
            {
                response.ThrowIfException();
            }
            return response;
        }
        #endregion

        #region Set notifications or not
        public void StackNotifications(bool stackNotifications)
        {
            // The flag is set on the repository and not on the mediator, so other code that
            // resolves the same repository sees the same setting.
            _kernel.Get<INotificationRepository>().StackNotifications = stackNotifications;
        }

        private void StackNotification(INotification notification)
        {
            var notificationRepository = _kernel.Get<INotificationRepository>();
            notificationRepository.Add(notification);
        }
        #endregion

        #region Handle async notification
        private async Task<Exception> NotifyAsync<TNotification>(IAsyncNotificationHandler<TNotification> asyncCommandHandler, TNotification message)
        {
            try
            {
                await asyncCommandHandler.HandleAsync(message);
            }
            catch (Exception e)
            {
                return e;
            }
            return null;
        }
        #endregion

        #region Relay commands to base class

        /// <summary>
        /// Notifies the specified notification handlers asynchronously.
        /// </summary>
        /// <typeparam name="TNotification">The notification.</typeparam>
        /// <param name="notification">The messages to notify.</param>
        public async Task<Response> BaseNotifyAsync<TNotification>(TNotification notification)
        {
            // Calls the base mediator directly, skipping the stacking check, so NotifyAllAsync
            // sends stored notifications instead of stacking them again.
            return await base.NotifyAsync(notification);
        }
        #endregion

    }
}
