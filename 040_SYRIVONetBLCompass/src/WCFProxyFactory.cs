using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace SYRIVO.Net.BL.Compass
{
    /// <summary>
    /// Creates channels to a Compass web service. The address is the base address of the
    /// appSetting "CompassServiceUrl" followed by the contract name (Assess, Capture, Search,
    /// Transfer). The credentials are set on the factory before the first proxy is taken.
    /// </summary>
    public class WCFProxyFactory<TChannel> : IProxyFactory<TChannel>, IDisposable where TChannel : ICommunicationObject
    {
        /// <summary>
        /// Name of the appSetting holding the base address of the Compass web services.
        /// </summary>
        public const string AdresseEinstellung = "CompassServiceUrl";

        private readonly ChannelFactory<TChannel> channelFactory;

        public WCFProxyFactory()
        {
            string basisAdresse = ConfigurationManager.AppSettings[AdresseEinstellung];
            if (string.IsNullOrEmpty(basisAdresse))
                throw new ConfigurationErrorsException("Die Adresse des Compass-Webservices (appSetting " + AdresseEinstellung + ") ist nicht konfiguriert.");
            Uri adresse = new Uri(basisAdresse.TrimEnd('/') + "/");

            // The token goes in as user name credential: as WS-Security header over https, as
            // HTTP basic authentication over plain http.
            BasicHttpBinding binding = new BasicHttpBinding(adresse.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.TransportWithMessageCredential : BasicHttpSecurityMode.TransportCredentialOnly);
            binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            // Cases and screens come back as one XML string, often beyond the default quotas.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            channelFactory = new ChannelFactory<TChannel>(binding);
            channelFactory.Endpoint.Address = new EndpointAddress(new Uri(adresse, channelFactory.Endpoint.Contract.Name));
        }

        public ClientCredentials ClientCredentials
        {
            get { return channelFactory.Credentials; }
        }

        public IClientProxy<TChannel> GetProxy()
        {
            return new WCFClientProxy(channelFactory.CreateChannel());
        }

        public void Dispose()
        {
            Schliessen(channelFactory);
        }

        /// <summary>
        /// Closes the communication object; a faulted one, or one whose close fails, is aborted.
        /// </summary>
        private static void Schliessen(ICommunicationObject kommunikationsObjekt)
        {
            if (kommunikationsObjekt.State == CommunicationState.Faulted)
            {
                kommunikationsObjekt.Abort();
                return;
            }
            try
            {
                kommunikationsObjekt.Close();
            }
            catch (CommunicationException)
            {
                kommunikationsObjekt.Abort();
            }
            catch (TimeoutException)
            {
                kommunikationsObjekt.Abort();
            }
        }

        /// <summary>
        /// One channel; disposing it closes the channel.
        /// </summary>
        private class WCFClientProxy : IClientProxy<TChannel>
        {
            private readonly TChannel channel;

            public WCFClientProxy(TChannel channel)
            {
                this.channel = channel;
            }

            public TResult Execute<TResult>(Func<TChannel, TResult> operation)
            {
                return operation(channel);
            }

            public void Dispose()
            {
                Schliessen(channel);
            }
        }
    }
}
