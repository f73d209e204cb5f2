/*
 * Plain result carrier filled by Hotspot operations and returned to callers.
 */
namespace CaltaVan
{
    public class HotspotInfo
    {

        public string ssid { get; set; }
        public string password { get; set; }
        public string ip { get; set; }
        public string port { get; set; }
        public string status { get; set; }
        public string message { get; set; }
        /// <summary>
        /// 0 means success; otherwise a native fail reason or one of Hotspot's own codes 2, 30 or
        /// 31.
        /// </summary>
        public int error { get; set; }
        public string trace { get; set; }
        public int peersCount { get; set; }
        public string prefix { get; set; }

    }
}
