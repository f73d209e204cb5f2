/*
 * Input of the Pflegekosten REST call, exposed as public data member fields rather than
 * properties.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace SYRIVO.Service.RD.WSKrankenSpezial
{
    [DataContract()]
    public class PflegeAppRequest
    {
        [DataMember()]
        public bool IstZulagenOptimiert;

        [DataMember()]
        public string Bundesland;

        [DataMember()]
        public DateTime Geburtsdatum;

        /// <summary>
        /// Ptf1 to Ptf3 and Pts are ints and stay 0 when the request omits them.
        /// </summary>
        [DataMember()]
        public int Ptf1;

        [DataMember()]
        public int Ptf2;

        [DataMember()]
        public int Ptf3;

        [DataMember()]
        public int Pts;
    }
}
