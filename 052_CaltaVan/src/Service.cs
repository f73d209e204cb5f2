using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace CaltaVan
{
    /// <summary>
    /// WCF contract of the hotspot service: set up, start and stop the Windows hosted network.
    /// </summary>
    [ServiceContract]
    public interface IService
    {
        [OperationContract]
        HotspotInfo Setup(String ssid);

        [OperationContract]
        HotspotInfo Start();

        [OperationContract]
        HotspotInfo Stop();
    }

    /// <summary>
    /// The hotspot service the service host opens as a single instance; it passes every call on to
    /// the process-wide Hotspot and holds the defaults the host reads at start.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Service : IService
    {
        public void SetHotspotDefaultPassword(String password)
        {
            Hotspot.HotspotDefaultPassword = password;
        }

        public void SetHotspotDefaultPort(String port)
        {
            Hotspot.DefaultPort = port;
        }

        public void SetHotspotDefaultSSID(String ssidTemplate)
        {
            Hotspot.DefaultSSID = ssidTemplate;
        }

        public HotspotInfo Setup(String ssid)
        {
            return Hotspot.Setup(ssid);
        }

        public HotspotInfo Start()
        {
            return Hotspot.Start();
        }

        public HotspotInfo Stop()
        {
            return Hotspot.Stop();
        }
    }
}
