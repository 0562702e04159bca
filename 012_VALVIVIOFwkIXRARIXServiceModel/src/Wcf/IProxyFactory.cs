/*
 * Declares a disposable factory for channels of reference type TChannel: a plain creator, variants
 * for delegated, act-as, on-behalf-of or logged-in-user tokens, plus Abort and Close.
 */
using System;
using System.IdentityModel.Tokens;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Wcf
{
    public interface IProxyFactory<TChannel> : IDisposable where TChannel : class
    {
        TChannel CreateChannel();
        TChannel CreateChannelWithDelegatedToken();
        TChannel CreateChannelActAs(SecurityToken actAsToken);
        TChannel CreateChannelActAsLoggedInUser();
        TChannel CreateChannelOnBehalfOf(SecurityToken onBehalfOfToken);

        void Abort();
        void Close();
    }
}
