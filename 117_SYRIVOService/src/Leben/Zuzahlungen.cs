/*
 * One extra payment: a nullable amount and a date kept as free text, so no date format is
 * enforced; each instance gets a new Guid.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Service.Leben
{
    [DataContract]
    public class Zuzahlungen
    {
        public Zuzahlungen()
        {
            this._id = System.Guid.NewGuid();
        }

        [DataMember]
        public System.Guid _id { get; set; }
        [DataMember]
        public decimal? ZuzahlungsWert { get; set; }
        [DataMember]
        public string ZuzahlungsTermin { get; set; }
    }
}
