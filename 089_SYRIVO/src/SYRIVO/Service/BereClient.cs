using System.Collections.Generic;
using System.ServiceModel;

namespace SYRIVO.Service
{
    /// <summary>
    /// Client of the rights service (Berechtigung/Service_Berechtigung.svc, contract IOuterBereSV)
    /// at the given address, over the default HTTP binding of a .svc endpoint.
    /// </summary>
    public class BereClient : ClientBase<IOuterBereSV>, IOuterBereSV
    {
        public BereClient(EndpointAddress remoteAddress)
            : base(new BasicHttpBinding() { MaxReceivedMessageSize = int.MaxValue }, remoteAddress)
        {
        }

        public List<string> getTarifeRechte(string kenn)
        {
            return Channel.getTarifeRechte(kenn);
        }

        public string HoleRolle(string kenn)
        {
            return Channel.HoleRolle(kenn);
        }
    }
}
