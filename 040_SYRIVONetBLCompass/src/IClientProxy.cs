/*
 * Declares a disposable proxy that runs a caller-supplied function against a WCF channel and
 * returns its result, plus a factory that creates proxies and exposes client credentials.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace SYRIVO.Net.BL.Compass
{
    public interface IClientProxy<TChannel> : IDisposable where TChannel : ICommunicationObject
    {
        /// <summary>
        /// The delegate receives the channel, and whatever it returns comes back to the caller as
        /// TResult.
        /// </summary>
        TResult Execute<TResult>(Func<TChannel, TResult> operation);
    }
    public interface IProxyFactory<TChannel> where TChannel : ICommunicationObject
    {
        IClientProxy<TChannel> GetProxy();
        ClientCredentials ClientCredentials { get; }
    }
}
