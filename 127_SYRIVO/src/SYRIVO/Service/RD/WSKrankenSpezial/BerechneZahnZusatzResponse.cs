/*
 * Typed reply of BerechneZahnZusatz; Resp travels as a message header, and all other fields go in
 * the body.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace SYRIVO.Service.RD.WSKrankenSpezial
{
    [MessageContract]
    public class BerechneZahnZusatzResponse
    {

        [DataMember()]
        [MessageHeader()]
        public string Resp;

        /// <summary>
        /// The four contribution amounts are nullable decimals and stay null unless the service
        /// sets them.
        /// </summary>
        [DataMember()]
        [MessageBodyMember()]
        public Decimal? Gesamtbeitrag;

        [DataMember()]
        [MessageBodyMember()]
        public Decimal? BeitragZEP80;

        [DataMember()]
        [MessageBodyMember()]
        public Decimal? BeitragZV;

        [DataMember()]
        [MessageBodyMember()]
        public Decimal? BeitragZR;

        [DataMember()]
        [MessageBodyMember()]
        public DateTime Versicherungsbeginn;

        [DataMember()]
        [MessageBodyMember()]
        public string Meldung;

        /// <summary>
        /// When it is never assigned, this field holds 0, which is MeldungsArt.OK.
        /// </summary>
        [DataMember()]
        [MessageBodyMember()]
        public MeldungsArt MeldungsArt;
    }
}
