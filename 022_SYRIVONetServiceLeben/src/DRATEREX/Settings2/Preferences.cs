using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace DRATEREX.Settings2
{
    [DataContract(Name = "DXD")]
    public class Preferences
    {
        /// <summary>
        /// DataContractJsonSerializer does not run this constructor, so these defaults apply only
        /// to objects built in code.
        /// </summary>
        public Preferences()
        {
            Secure = false;
        }

        /// <summary>
        /// JSON keys are the short contract names DU, MS and SC, not the property names, so
        /// renaming a property leaves the wire format unchanged.
        /// </summary>
        [DataMember(Name = "DU")]
        public string Endpoint { get; set; }
        [DataMember(Name = "MS")]
        public string Hostname { get; set; }
        [DataMember(Name = "SC")]
        public bool Secure { get; set; }

        public static Preferences fromString(string dt)
        {
            // A null argument throws from GetBytes.
            System.IO.MemoryStream stream1 = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(dt));
            return new DataContractJsonSerializer(typeof(Preferences)).ReadObject(stream1) as Preferences;
        }
    }
}
