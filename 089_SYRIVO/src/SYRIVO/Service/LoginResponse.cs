using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SYRIVO.Service
{
    /// <summary>
    /// Answer of Login and getNaviAndMenu: the user's rights (each with its parameter, e.g. the
    /// restriction name), the account the service runs under, and the navigation and menu XML
    /// (UTF-8 bytes) built from the rights by helper.
    /// </summary>
    [DataContract]
    public class LoginResponse
    {
        [DataMember]
        public List<Tuple<sec_Rights, string>> rights { get; set; }

        [DataMember]
        public string AccountName { get; set; }

        [DataMember]
        public byte[] NaviData { get; set; }

        [DataMember]
        public byte[] XMenuData { get; set; }
    }
}
