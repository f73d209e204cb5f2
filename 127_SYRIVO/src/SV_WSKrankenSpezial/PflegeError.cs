/*
 * Error payload the Pflegekosten REST operation may return instead of a PflegeAppResponse.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace SV_WSKrankenSpezial
{
    [DataContract()]
    public class PflegeError
    {
        [DataMember()]
        public bool IsPretty { get; set; }

        [DataMember()]
        public string Err { get; set; }
    }
}
