using System;
using System.Collections.Generic;
using Microsoft.AspNet.SignalR.Hubs;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR
{
    /// <summary>
    /// Connection context whose only working member is Client. Every other target throws
    /// NotImplementedException.
    /// </summary>
    public class HubCallerConnectionContext<T> : IHubCallerConnectionContext<T>
    {
        /// <summary>
        /// One DynamicClient is shared by all connection ids, so calls for different connections
        /// land in the same recording.
        /// </summary>
        private dynamic _Client = new DynamicClient();

        T IHubConnectionContext<T>.All { get { throw new NotImplementedException(); } }
        T IHubCallerConnectionContext<T>.Caller { get { throw new NotImplementedException(); } }
        dynamic IHubCallerConnectionContext<T>.CallerState { get { throw new NotImplementedException(); } }
        T IHubCallerConnectionContext<T>.Others { get { throw new NotImplementedException(); } }

        T IHubConnectionContext<T>.AllExcept(params string[] excludeConnectionIds)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The connectionId is ignored. The dynamic client is converted to T at runtime, so T must
        /// be an interface or type it can be cast to, such as dynamic. Public, as SignalR's own, so
        /// that a handler may call it on the context cast to dynamic.
        /// </summary>
        public T Client(string connectionId)
        {
            return _Client;
        }

        T IHubConnectionContext<T>.Clients(IList<string> connectionIds)
        {
            throw new NotImplementedException();
        }

        T IHubConnectionContext<T>.Group(string groupName, params string[] excludeConnectionIds)
        {
            throw new NotImplementedException();
        }

        T IHubConnectionContext<T>.Groups(IList<string> groupNames, params string[] excludeConnectionIds)
        {
            throw new NotImplementedException();
        }

        T IHubCallerConnectionContext<T>.OthersInGroup(string groupName)
        {
            throw new NotImplementedException();
        }

        T IHubCallerConnectionContext<T>.OthersInGroups(IList<string> groupNames)
        {
            throw new NotImplementedException();
        }

        T IHubConnectionContext<T>.User(string userId)
        {
            throw new NotImplementedException();
        }

        T IHubConnectionContext<T>.Users(IList<string> userIds)
        {
            throw new NotImplementedException();
        }
    }
}
