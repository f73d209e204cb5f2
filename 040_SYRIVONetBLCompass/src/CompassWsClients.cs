using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference;
using SYRIVO.Net.BL.Compass.Service.CompassCaptureServiceReference;
using SYRIVO.Net.BL.Compass.Service.CompassSearchServiceReference;
using SYRIVO.Net.BL.Compass.Service.CompassTransferServiceReference;

namespace SYRIVO.Net.BL.Compass
{
    /// <summary>
    /// Client of one Compass web service: each call runs on its own proxy of the factory.
    /// Disposing the client disposes the factory.
    /// </summary>
    public abstract class CompassWsClient<TChannel> : IDisposable where TChannel : ICommunicationObject
    {
        private readonly IProxyFactory<TChannel> proxyFactory;

        protected CompassWsClient(IProxyFactory<TChannel> proxyFactory)
        {
            this.proxyFactory = proxyFactory;
        }

        public ClientCredentials ClientCredentials
        {
            get { return proxyFactory.ClientCredentials; }
        }

        protected TResult Execute<TResult>(Func<TChannel, TResult> operation)
        {
            using (IClientProxy<TChannel> proxy = proxyFactory.GetProxy())
            {
                return proxy.Execute(operation);
            }
        }

        public void Dispose()
        {
            IDisposable disposable = proxyFactory as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }
    }

    /// <summary>
    /// Client of the Compass assess service.
    /// </summary>
    public class CompassAssessWsClient : CompassWsClient<AssessChannel>
    {
        public CompassAssessWsClient(IProxyFactory<AssessChannel> proxyFactory) : base(proxyFactory)
        {
        }

        public assessCaseResponse assess(assessCaseRequest request)
        {
            return Execute(channel => channel.assessCase(request));
        }
    }

    /// <summary>
    /// Client of the Compass capture service.
    /// </summary>
    public class CompassCaptureWsClient : CompassWsClient<CaptureChannel>
    {
        public CompassCaptureWsClient(IProxyFactory<CaptureChannel> proxyFactory) : base(proxyFactory)
        {
        }

        public startSessionResponse startSession(startSessionRequest request)
        {
            return Execute(channel => channel.startSession(request));
        }

        public stopSessionResponse stopSession(stopSessionRequest request)
        {
            return Execute(channel => channel.stopSession(request));
        }

        public startCaptureResponse startCapture(startCaptureRequest request)
        {
            return Execute(channel => channel.startCapture(request));
        }

        public userActionResponse userAction(userActionRequest request)
        {
            return Execute(channel => channel.userAction(request));
        }
    }

    /// <summary>
    /// Client of the Compass search service.
    /// </summary>
    public class CompassSearchWsClient : CompassWsClient<SearchChannel>
    {
        public CompassSearchWsClient(IProxyFactory<SearchChannel> proxyFactory) : base(proxyFactory)
        {
        }

        public searchApplicationResponse searchApplication(searchApplicationRequest request)
        {
            return Execute(channel => channel.searchApplication(request));
        }
    }

    /// <summary>
    /// Client of the Compass transfer service.
    /// </summary>
    public class CompassTransferWsClient : CompassWsClient<TransferChannel>
    {
        public CompassTransferWsClient(IProxyFactory<TransferChannel> proxyFactory) : base(proxyFactory)
        {
        }

        public transferCaseResponse transferCase(transferCaseRequest request)
        {
            return Execute(channel => channel.transferCase(request));
        }
    }
}
