/*
 * Plain record of a hosted-network peer: MAC text, IP address and host name.
 */
namespace CaltaVan
{
    public class Peer
    {
        public string macAddress{get;set;}
        public string iPAddress { get; set; }
        public string hostName { get; set; }
    }
}
